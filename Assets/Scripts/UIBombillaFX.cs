/*
 * Deactivates its own GameObject whenever OnFinishAnim is invoked.
 */
using UnityEngine;

public class UIBombillaFX : MonoBehaviour {

	public void OnFinishAnim()
	{
		gameObject.SetActive(false);
	}
}
