/*
 * Starts the speech animation on entry; the state never changes on its own, so another call must
 * move the player out.
 */
using UnityEngine;

public class PlayerSpeechState : BasePlayerState
{
	public PlayerSpeechState(PlayerStateManager m) : base(m){}

	public override void OnEnterState()
	{
		manager.AnimatorSetTrigger("speech");
	}
	
	public override void OnExitState()
	{
		

	}

	
	public override void OnUpdate()
	{

		if(manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("speech") && !manager.root_animator_player.IsInTransition(0))
		{
		}

	}
}
