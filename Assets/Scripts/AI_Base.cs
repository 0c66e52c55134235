using UnityEngine;

/// @ingroup IA
/// <summary>
/// Base of the AIs of the characters the player does not control: each sits on the same object as
/// its PlayerStateManager and drives it with orders. Init is called when it is added or when the
/// character is initialized.
/// </summary>
public class AI_Base : MonoBehaviour
{
	public PlayerStateManager manager;

	/// <summary>
	/// The player has asked it to leave (the character's menu, "leave").
	/// </summary>
	public bool exitNow = false;

	/// <summary>
	/// With autoExit, the AI leaves the house when its time there (Engine time) reaches
	/// timeExit.
	/// </summary>
	public bool autoExit = false;
	public float timeExit;

	public virtual void Init()
	{
		manager = GetComponent<PlayerStateManager>();
		exitNow = false;
	}
}
