using UnityEngine;

/// <summary>
/// The game's only AudioListener: it outlives scene changes and follows the main camera. The
/// scenes bring their own listener on the camera; CleanOtherListeners removes them.
/// </summary>
public class AudioListenerFollower : MonoBehaviour
{
	private static AudioListenerFollower _instance = null;

	public static AudioListenerFollower instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("AudioListenerFollower");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<AudioListenerFollower>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		if (GetComponent<AudioListener>() == null)
			gameObject.AddComponent<AudioListener>();
	}

	public void CleanOtherListeners()
	{
		foreach (AudioListener a in FindObjectsOfType<AudioListener>())
		{
			if (a.gameObject != gameObject)
				Destroy(a);
		}
	}

	void LateUpdate()
	{
		Camera cam = Camera.main;
		if (cam != null)
		{
			transform.position = cam.transform.position;
			transform.rotation = cam.transform.rotation;
		}
	}
}
