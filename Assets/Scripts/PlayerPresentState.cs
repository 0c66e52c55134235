/*
 * Plays a "present" animation between the mom character and the son (Game.instance.player[0])
 * facing each other. The mom's entry forces player[0] into this state aimed at her. The mom's exit
 * returns player[0] to Idle. The animation starts once both players are idle and not in
 * transition. Each player turns toward the other while it plays, and only the mom ends the state,
 * once she is back in idle.
 */
using UnityEngine;

public class PlayerPresentState : BasePlayerState
{

	private PlayerStateManager targetPlayer;
	bool didEnter;

	public PlayerPresentState(PlayerStateManager m) : base(m)
	{
		
	}


	public override void OnEnterState()
	{
		didEnter = false;
		targetPlayer = manager.targetPlayer;

		// The mom drives the son into the same state, targeting her, so the son needs no separate
		// order.
		if (this.manager.isMom) {
			Game.instance.player[0].targetPlayer = this.manager;
			Game.instance.player[0].ChangeState(EPlayerStates.PS_Present);
		}
	}
	
	public override void OnExitState()
	{
		if (this.manager.isMom) {
			Game.instance.player[0].ChangeState(EPlayerStates.PS_Idle);
		}
	}

	public override void OnUpdate()
	{
		AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		//If is son
		if(!manager.isMom && animatorStateInfo.IsTag("walk") && !manager.root_animator_player.IsInTransition(0))
		{
			
			manager.AnimatorSetTrigger("idle");
		}

		// Both players must be in this state and idle with no transition. The start check re-runs
		// each frame until didEnter is set by reaching "present".
		if(!didEnter && ReadyToStartAnimation() && targetPlayer.currentState is PlayerPresentState && (targetPlayer.currentState as PlayerPresentState).ReadyToStartAnimation())
		{
			if(manager.isMom)
			{
				manager.AnimatorSetTrigger("present");
			}
			else
			{
				manager.AnimatorSetTrigger("present");
			}
		}

		if (!manager.root_animator_player.IsInTransition(0) && animatorStateInfo.IsTag("present")) {
			didEnter = true;
			manager.AnimatorResetTrigger("idle");

            if (targetPlayer != null)
            {
			    Vector3 targetPosition = targetPlayer.transform.position - this.manager.transform.position;
			    targetPosition.y = 0; //Cancel Y delta position
			    Quaternion targetR = Quaternion.LookRotation(targetPosition.normalized);
			    // Quaternion.Lerp clamps t to 1, so with delta_time × 500 any frame longer than
			    // 0.002 s snaps straight to the target rotation.
			    manager.transform.rotation =  Quaternion.Lerp(manager.transform.rotation, targetR, Game.instance.GetEngine().delta_time * 500f);
            }
		}

		// The mom's return to idle after presenting ends the state, and her OnExitState releases
		// the son.
		if(didEnter && manager.isMom && animatorStateInfo.IsTag("idle") && !manager.root_animator_player.IsInTransition(0) )
		{
			Debug.Log("end presnet");
			manager.currentAction = EPlayerActions.PA_None;
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}

	public bool ReadyToStartAnimation()
	{
		return manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("idle") && !manager.root_animator_player.IsInTransition(0);
	}

	public bool IsInAnimation()
	{
		return manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("present");
	}
}
