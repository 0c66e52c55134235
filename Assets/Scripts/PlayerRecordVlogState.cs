/*
 * Plays the vlog animation. While it runs with PA_RecordVlog, a non-friend's youtuber is moved to
 * Recording if that is its next action. Any other action returns the player to Idle.
 */
using UnityEngine;

public class PlayerRecordVlogState : BasePlayerState
{
	public PlayerRecordVlogState(PlayerStateManager m) : base(m){}

	public override void OnEnterState()
	{
		base.OnEnterState();
		manager.AnimatorSetTrigger("vlog");
	}

	public override void OnExitState ()
	{
		base.OnExitState ();
	}

	public override void OnUpdate ()
	{
		base.OnUpdate ();

		// Both the action check and the exit to Idle wait until "record_vlog" is fully entered.
		// Until then the state never leaves.
		if(manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("record_vlog") && !manager.root_animator_player.IsInTransition(0))
		{
			if(manager.currentAction == EPlayerActions.PA_RecordVlog)	
			{
                if (manager.isFriend)
                {
                    return;
                }

                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
				{
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
				}
			}
			else
			{
				manager.ChangeState(EPlayerStates.PS_Idle);
			}
		}

	}
}
