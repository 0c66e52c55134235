/*
 * Forwards in, out and disabled requests to Animator triggers, and passes hide completion on to
 * the linked UIBubble.
 */
using UnityEngine;

public class EmoticonInOut : MonoBehaviour {

	public Animator animator; 
	public UIBubble uibubble;

	public void OnCompleteHide(){
		uibubble.CompleteHide ();
	}

	public void emoticonOut(){
		animator.SetTrigger ("out");
	}

	public void emoticonIn(){
		animator.SetTrigger ("in");
	}

	public void emoticonDisabled(){
		animator.SetTrigger ("disabled");
	}
}
