/*
 * Each frame, turns rectTransform about z to point from this object's screen position toward the
 * mouse, unless the game is loading or the UI camera is missing or disabled.
 */
using UnityEngine;

public class MenuFletxaFollowCursor : MonoBehaviour 
{
	public RectTransform rectTransform;
	
	// Update is called once per frame
	void Update () 
	{
		if(Game.instance.loading) return;
		Camera cam = UIController.instance.uiCamera;
		
		if (cam == null || !cam.enabled) return;
		Vector3 relativePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z) - cam.WorldToScreenPoint(transform.position);
		relativePos.z = 0f;
		// Vector3.Angle only returns 0 to 180, so the sign of y below picks the half; a cursor
		// straight below gives -90.
		float angle = Vector3.Angle(Vector3.right, relativePos.normalized);
		
		rectTransform.localRotation = Quaternion.Euler(0f,0f, relativePos.y > 0 ? angle : -angle);
	}
}
