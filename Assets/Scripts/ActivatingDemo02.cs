/*
 * Same timed hand-off as a demo step: after _time seconds it activates nextObj and deactivates
 * itself. Until then it spins either the whole object or each rendered descendant.
 */
using UnityEngine;

public class ActivatingDemo02 : MonoBehaviour
{
	public GameObject nextObj;
	public float _time = 8.0f;
	private bool Many;
	// Use this for initialization
	void Start()
	{
		Transform[] allChildren0 = this.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes this object's own Transform, so a length of 2 means
		// exactly one descendant; any other count sets Many.
		if(allChildren0.Length==2)
		{
			Many=false;
		}
		else
		{
			Many=true;
		}
		Invoke( "ShowNext", _time );
	}
	void ShowNext()
	{
		if( nextObj != null )
		{
			nextObj.SetActive( true );
		}
		gameObject.SetActive( false );
	}
	void FixedUpdate()
	{
		if(Many)
		{
			Transform[] allChildren = this.GetComponentsInChildren<Transform>();
			foreach(Transform child in allChildren )
			{
				if( ( child.transform.parent != null ) && child.GetComponent<Renderer>() )
				{
					Debug.Log(child.transform.gameObject);
					child.transform.Rotate( Vector3.up * 1.0f );
				}
			}
		}
		else
		{
			transform.Rotate( Vector3.up * 1.0f );
		}
		
	}
}
