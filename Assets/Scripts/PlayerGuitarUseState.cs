/*
 * Keeps the character facing a guitar object while it plays and marks the object as in use until
 * exit. Once no in or out animation is running, it hands off to recording or back to idle.
 */
using UnityEngine;
public class PlayerGuitarUseState : BasePlayerState
{

	TObject tObject;
    public PlayerGuitarUseState(PlayerStateManager m) : base(m)
    {
    }

	public override void OnEnterState()
	{
		tObject=manager.currentOrderQueue.targetObject;
		manager.currentObject=tObject;
		tObject.isBeingUsed=true;

		if(manager.previousStateEnum==EPlayerStates.PS_Idle || manager.previousStateEnum==EPlayerStates.PS_Walk)
			manager.AnimatorSetTrigger("play_guitar");
	}

	public override void OnExitState()
	{
		tObject.isBeingUsed=false;
	}

	public override void OnUpdate()
	{

		
		Quaternion rot=Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
		manager.transform.rotation=Quaternion.Lerp(manager.transform.rotation,rot,Time.deltaTime*10);

		AnimatorStateInfo info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		
		// Outside in and out animations and transitions, a queued Recording action moves the
		// youtuber into recording while the action is still PA_UseGuitar. If the action has
		// changed, the state ends in idle.
		if(!info.IsTag("in") && !info.IsTag("out"))
		if(!manager.root_animator_player.IsInTransition(0))
		{
			if(manager.currentAction==EPlayerActions.PA_UseGuitar)
			{
				if(manager.youtuber.nextAction==YoutuberController.YoutuberAction.Recording)
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
			}
			else
				manager.ChangeState(EPlayerStates.PS_Idle);
		}

	}

}
