using UnityEngine;

/// <summary>
/// Puerta principal de la casa: se abre cuando alguien entra o sale y se cierra sola pasado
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
		// Si ya estaba abierta, vuelve a contar desde ahora.
		CancelInvoke("CloseDoor");
		Invoke("CloseDoor", timeOpen);
	}

	void CloseDoor()
	{
		isOpen = false;
		animator.SetBool("open", false);
	}
}
