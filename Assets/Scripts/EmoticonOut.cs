/*
 * Sets an entry or exit flag on an emoticon Animator found among this object's descendants.
 */
using UnityEngine;

public class EmoticonOut : MonoBehaviour {

	Animator anim;

	// Use this for initialization
	void Start () {
		
	}

	void emoticonFuera(){
		if (transform.childCount > 0) {
			// GetComponentsInChildren searches this object first, so [1] is the second Animator
			// found; fewer than two Animators throws even when childCount is above 0.
			anim = GetComponentsInChildren<Animator> () [1];
			Debug.Log (anim);
			anim.SetBool ("emoticonOut", true);
		}
	}

	void emoticonDentro(){
		if (transform.childCount > 0) {
			anim = GetComponentsInChildren<Animator> () [1];
			Debug.Log (anim);
			anim.SetBool ("emoticonIn", true);
		}
	}
}
