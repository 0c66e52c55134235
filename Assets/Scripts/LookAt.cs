/*
 * Billboards this object. Each LateUpdate turns its forward axis to the opposite of the active
 * camera's forward, skipping frames with no game, no camera or a load in progress.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
	void LateUpdate () 
	{
		if(Game.instance == null)
			return;
		if(Game.instance.loading)
			return;
		Camera camera = Game.instance.cameras.GetActiveCamera();
		if(camera == null)
			return;
		this.gameObject.transform.LookAt(this.transform.position - camera.transform.forward);
	}
}
