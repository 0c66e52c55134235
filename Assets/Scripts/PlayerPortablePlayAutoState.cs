/*
 * Plays a portable console on its own for an automatic video. The player waits its turn in the
 * object's use queue and waits while a console of another platform is in use in the same group. It
 * then settles at the start spot and counts down the video's automatic recording time. When the
 * countdown passes zero, the video advances a step and the engine is told the video state changed.
 */
using UnityEngine;

public class PlayerPortablePlayAutoState : BasePlayerState
{
	private TObject tObject;
	bool started = false;
	float timeToWait=0;
	VideoMaker vm;

	public PlayerPortablePlayAutoState(PlayerStateManager m) : base(m){}

	public override void OnEnterState()
	{
		base.OnEnterState();
		started = false;
		tObject = manager.currentOrderQueue.targetObject;
		manager.currentObject = tObject;
		tObject.isBeingUsed = true;
		vm = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
		// The countdown comes from the current working video of this youtuber. For example, a
		// value of 5 ends after 5 seconds of Engine delta_time spent in the idle_portable
		// animation.
		timeToWait = vm.GetTimeRecordingAutomatic();
		tObject.AddToUseQueue(manager);
	}
	public override void OnExitState ()
	{
		base.OnExitState ();
		tObject.isBeingUsed = false;
		manager.chrMoveto.MakeAgent();
		tObject.RemoveFromQueue(manager);
	}

	public override void OnUpdate ()
	{
		base.OnUpdate ();

        // Nothing moves or animates until this player is first in the object's queue.
        if(tObject != null && !tObject.IsNextUser(manager))
        {
            return;
        }

        TGenericConsole console = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject) as TGenericConsole;
        if (console != null)
        {
            // A console already in use in the group on a different platform blocks this one; the
            // same platform does not.
            if (((TGenericConsole)tObject).platform != console.platform)
            {
                return;
            }
        }


        Vector3 trStart = ((tObject as TActionObject).trStart.position);
		manager.transform.position = Vector3.Lerp(manager.transform.position, trStart,Time.deltaTime * 10f);
		
		AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		Quaternion targetR = Quaternion.LookRotation(((tObject as TActionObject).trStart.forward));

		if(!started && RotateUpdate(targetR))
		{
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
            manager.AnimatorSetTrigger("portable_in");
			started = true;
		}
		// Time only counts while the "idle_portable" animation plays, not during the walk-in or
		// rotation.
		if(animatorStateInfo.IsTag("idle_portable") && started)
		{
			manager.AnimatorResetTrigger("portable_in");
			timeToWait-= Engine.Get().delta_time;
			// Strictly below zero, so with 5 s left the step fires on the frame the remainder
			// first goes negative.
			if(timeToWait<0)
			{
				vm.NextStep();
				Engine.Get().OnVideoStateChanged(manager.youtuber.GetID());
			}
		}
		if(manager.currentAction!=EPlayerActions.PA_PortablePlayAuto)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}

}
