/*
 * Reports a player leaving the upper or lower trigger of a staircase to its stairs object,
 * choosing the side by isUp.
 */
using UnityEngine;

public class StairsTrigger : MonoBehaviour
{
	public bool isUp;

	public TStairs stairs;

	void OnTriggerExit(Collider c)
	{
		TPlayer player = c.gameObject.GetComponent<TPlayer> ();

		if (player != null && player.targetPlayer != null) {
			if (isUp == true) {
				stairs.OnPlayerExitedTriggerUp (player.targetPlayer);
			}

			if (isUp == false) {
				stairs.OnPlayerExitedTriggerDown (player.targetPlayer);
			}
		}
	}
}
