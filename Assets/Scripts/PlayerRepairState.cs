using UnityEngine;

/// <summary>
/// Plays the technician repair at a computer. The player is eased to the computer's repair spot and
/// rotation every frame. The repair is applied when the repair animation has played and the player
/// is back in idle. The state then clears the action and goes Idle.
/// </summary>
public class PlayerRepairState : BasePlayerState
{
	private TObject tObject;
	bool didEnter;
	public PlayerRepairState(PlayerStateManager m) : base(m){}

	public override void OnEnterState()
	{
		manager.chrMoveto.Disable();
		tObject = manager.currentOrderQueue.targetObject;
		didEnter = false;
		// The trigger fires only when coming from Idle or Walk; from other states the animation is
		// not started here.
		if(manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
		{
			manager.AnimatorSetTrigger("repair");
		}
	}
	
	public override void OnExitState()
	{
		// Exit always completes the Reparar3 tutorial objective.
		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Reparar3);
		manager.chrMoveto.MakeStatic();
	}
	
	public override void OnUpdate()
	{
		// Both position and rotation ease with t = deltaTime × 10, about a sixth of the gap per
		// frame at 60 fps.
		Vector3 trStart = ((tObject as TComputer).trStartRepair.position);
		manager.transform.position = Vector3.Lerp(manager.transform.position, trStart,Time.deltaTime * 10f);
		Quaternion targetR = Quaternion.LookRotation(((tObject as TComputer).trStartRepair.forward));
		manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, targetR,Time.deltaTime * 10f);
		

		
		AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		// Seeing the repair animation once is what lets the later return to idle count as
		// finished.
		if(animatorStateInfo.IsName("anim_technician_repair") && !didEnter)
		{
			didEnter = true;
		}

		if(didEnter && animatorStateInfo.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
		{

			(tObject as TComputer).Repair();
			manager.currentAction = EPlayerActions.PA_None;
			manager.ChangeState(EPlayerStates.PS_Idle);
		}


	}
}
