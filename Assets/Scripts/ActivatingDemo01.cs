/*
 * Spins this object about its up axis every physics step, then after _time seconds activates
 * nextObj if it is set and deactivates itself.
 */
using UnityEngine;

public class ActivatingDemo01 : MonoBehaviour {
    public GameObject nextObj;
	public float _time = 8.0f;
	// Use this for initialization
	void Start () {
        Invoke("ShowNext", _time);
	}
    void ShowNext()
    {
        if (nextObj != null)
        {
            nextObj.SetActive(true);
        }
        gameObject.SetActive(false);
    }
    void FixedUpdate()
    {

        transform.Rotate(Vector3.up * 1.0f);
    }
}
