using UnityEngine;

/// <summary>
/// Contains no logic.
/// </summary>
public class BackToRoom : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
