/*
 * Plays the hand-over-monitor animation at the target object's start point. It returns to idle
 * once that animation has played and the character is idle again.
 */
using UnityEngine;
public class PlayerGiveMonitorState : BasePlayerState
{

	TObject tObject;
	bool didEnter;
	TMonitor activeMonitor;

    public PlayerGiveMonitorState(PlayerStateManager m) : base(m)
    {
    }

	/// <summary>
	/// Returns the TMonitor component taken from monitorToGive on entry.
	/// </summary>
	public TMonitor GetOriginalMonitor()
	{
		return activeMonitor;
	}

	public override void OnEnterState()
	{
		// The mover is disabled so the update can place the character directly; exit rebuilds the
		// agent.
		manager.chrMoveto.Disable();

		tObject=manager.currentOrderQueue.targetObject;
		didEnter=false;

		activeMonitor=manager.monitorToGive.GetComponent<TMonitor>();
		// If the object has no TMonitor, the state aborts to idle.
		if(activeMonitor==null)
		{

			manager.currentAction=EPlayerActions.PA_None;
			manager.ChangeState(EPlayerStates.PS_Idle);
			return;
		}

		// The trigger fires only when arriving from idle or walking.
		if(manager.previousStateEnum==EPlayerStates.PS_Idle || manager.previousStateEnum==EPlayerStates.PS_Walk)
			manager.AnimatorSetTrigger("give_monitor");
	}

	public override void OnExitState()
	{
		manager.chrMoveto.MakeAgent();
	}

	public override void OnUpdate()
	{

		Vector3 pos=(tObject as TActionObject ).trStart.position;
		manager.transform.position=Vector3.Lerp(manager.transform.position,pos,Time.deltaTime*10.0f);

		Quaternion rot=Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
		manager.transform.rotation=Quaternion.Lerp(manager.transform.rotation,rot,Time.deltaTime*10);

		AnimatorStateInfo info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		
		// didEnter latches when the giveMonitor tag is first seen, so the idle check below cannot
		// end the state before the animation has started.
		if(info.IsTag("giveMonitor"))
		if(!didEnter)
			didEnter=true;

		if(didEnter)
			if(info.IsTag("idle"))
				if(!manager.root_animator_player.IsInTransition(0))
				{
					manager.currentAction=EPlayerActions.PA_None;
					manager.ChangeState(EPlayerStates.PS_Idle);
				}
	}
}
