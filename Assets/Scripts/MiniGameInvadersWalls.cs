/*
 * Removes whatever object enters this wall's trigger collider.
 */
using UnityEngine;

public class MiniGameInvadersWalls : MonoBehaviour {
	void Start () {

	}
	
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
