/*
 * Puts the player in a neutral pose with no action and asks the game to set up the party. The
 * player then returns to Idle unless its action is PA_PreparePartyInvite.
 */
using UnityEngine;

public class PlayerPreparePartyState : BasePlayerState
{
	public PlayerPreparePartyState(PlayerStateManager m) : base(m)
	{
		
	}

	public override void OnEnterState()
	{
		manager.AnimatorSetTrigger("idle");

		manager.currentAction = EPlayerActions.PA_None;
		Game.instance.SetUpParty();
	}
	
	public override void OnExitState()
	{
		
	}

	public override void OnUpdate()
	{


		// Entry cleared currentAction, so the state returns to Idle on its first update unless the
		// action is PA_PreparePartyInvite by then.
		if(manager.currentAction!=EPlayerActions.PA_PreparePartyInvite)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}
}
