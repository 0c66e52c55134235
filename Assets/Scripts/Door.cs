using UnityEngine;

/// <summary>
/// Main door of the house: it opens when someone comes in or goes out and closes by itself after
/// timeOpen.
/// </summary>
public class Door : MonoBehaviour
{
	public Animator animator;
	public float timeOpen = 2f;

	public bool isOpen = false;

	public void OpenDoor()
	{
		isOpen = true;
		animator.SetBool("open", true);
		// If it was already open, the count starts again from now.
		CancelInvoke("CloseDoor");
		Invoke("CloseDoor", timeOpen);
	}

	void CloseDoor()
	{
		isOpen = false;
		animator.SetBool("open", false);
	}
}
