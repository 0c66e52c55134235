using UnityEngine;

/// <summary>
/// Animation events call Disable by name; renaming breaks them.
/// </summary>
public class AnimationEventListener : MonoBehaviour
{
	//An Animation event listener that controls when an object is disabled

	public void Disable(){
		// This also stops the Animator, so later events never fire.
		gameObject.SetActive (false);
	}
}
