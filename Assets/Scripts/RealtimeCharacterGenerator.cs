/*
 * Produces live render textures of customised characters, one per request. It is a scene
 * singleton: GetRT numbers each request, clones the inactive prefab instance 10 units further
 * along x, runs the clone's setup and hands the clone's texture and id to the callback. Release
 * and SetTrigger find a clone by that id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DAO;

public class RealtimeCharacterGenerator : MonoBehaviour
{
	public enum eAnimTrigger {
		Hint,
		Gameover
	}

	public RealtimeCharacterInstance prefabInstance;
	List<RealtimeCharacterInstance> instances;
	Vector3 startingPos;
	int id;


	#region singleton	
	private static RealtimeCharacterGenerator _instance = null;

	public static RealtimeCharacterGenerator Instance
	{
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RealtimeCharacterGenerator>();
                if (_instance != null)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
	}

	void Awake()
	{
		if(_instance == null)
		{
			_instance = this;
			// DontDestroyOnLoad is applied only when this object is a root.
			if(transform.root.Equals(transform))
			{
				DontDestroyOnLoad(this);
			}
		}
		else if (this != _instance)
		{
			Destroy(this.gameObject);
		}
	}

	#endregion singleton	

	// Use this for initialization
	public void Start ()
	{
		// Calling Start again releases and forgets every existing clone.
		if(instances != null)
		{
			for(int i = 0; i < instances.Count; i++)
			{
				instances[i].Release();
			}
			instances.Clear();
		}
		instances = new List<RealtimeCharacterInstance>();

		// The prefab is a template kept inactive in the scene; each clone is activated on its own.
		prefabInstance.gameObject.SetActive (false);

		id = 0;
		startingPos = transform.position;
	}

	public void Release(int _id)
	{
		RealtimeCharacterInstance instance = instances.Find(i => i.id == _id);
		if(instance != null)
		{
			instances.Remove(instance);
			instance.Release();
		}
	}

	public delegate void OnComplete(RenderTexture rt, int id);

	public void GetRT(YoutuberController _youtuber, OnComplete _callback)
	{
		
		// The id is bumped before the coroutine starts, and the coroutine passes it to cSetup
		// before its first yield, so requests get 1, 2, 3 and so on.
		id++;
		StartCoroutine(cGetRT(_youtuber, _callback));
	}
	public void SetTrigger(eAnimTrigger _trigger, int _id)
	{
		RealtimeCharacterInstance instance = instances.Find(i => i.id == _id);
		if(instance != null)
		{
			instance.SetTrigger(_trigger);
		}
	}

	IEnumerator cGetRT(YoutuberController _youtuber, OnComplete _callback)
	{
		GameObject newInstance = Instantiate(prefabInstance.gameObject, startingPos, Quaternion.identity);
		newInstance.transform.SetParent(transform);
		newInstance.SetActive(true);

		// Each clone sits 10 units from the previous one along x, e.g. x, x+10, x+20.
		startingPos.x += 10.0f;

		RealtimeCharacterInstance rtInstance = newInstance.GetComponent<RealtimeCharacterInstance>();
		instances.Add(rtInstance);

		yield return StartCoroutine(rtInstance.cSetup(_youtuber, id, _callback));

		yield return null;

		if(_callback != null)
		{
			// The same callback is also handed to the instance, which calls it again whenever it
			// recreates its texture.
			_callback(rtInstance.GetRT(), rtInstance.id);
		}

		yield break;
	}
}
