/*
 * Orbits the object about the vertical axis through a fixed pivot while the left button is held,
 * driven by inverted horizontal mouse movement.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour {
    public Transform rotcenter;
    Vector3 center;
    public bool canRotate = true;
    public float rotateSensitivity = 1100f;
	// Use this for initialization
	void Start () {
        // The pivot is captured once here, so later rotcenter moves are ignored.
        center = rotcenter.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0) && canRotate)
        {
            float mousex = -Input.GetAxis("Mouse X");
            transform.RotateAround(center, Vector3.up, mousex* rotateSensitivity * Time.deltaTime);
        }
    }
}
