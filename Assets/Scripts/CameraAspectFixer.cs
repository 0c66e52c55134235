/*
 * Sets the camera's field of view every frame, including in the editor, by matching the screen
 * aspect to 4:3 or 16:10 within 0.05, otherwise using the 16:9 value.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class CameraAspectFixer : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
		cam = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	private void Update ()
	{
		float aspect = (float)Screen.width / (float)Screen.height;
		// For example, 1024x768 gives 1.333, which picks fov_4_3, while 1920x1080 gives 1.778 and
		// falls through to fov_16_9.
		if (aspect > 4.0f / 3.0f - 0.05f && aspect < 4.0f / 3.0f + 0.05f)
		{
			cam.fieldOfView = fov_4_3;
		}
		else if (aspect > 16.0f / 10.0f - 0.05f && aspect < 16.0f / 10.0f + 0.05f)
		{
			cam.fieldOfView = fov_16_10;
		}
		else
		{
			cam.fieldOfView = fov_16_9;
		}
	}
	
	public float fov_16_9;
	public float fov_4_3;
	public float fov_16_10;
	private Camera cam;
}
