/*
 * Player state for automatic video recording on a tablet console. Entry claims the object, joins
 * its use queue and reads the automatic recording time from the youtuber's current video. Updates
 * wait until this player is next in the queue and no console of another platform is in use in the
 * group. The character then eases onto the start point and rotates; the console is set on the
 * table and tablet_in fires. While playing_tablet runs, the timer counts down. Exit releases the
 * object and queue and restores the navmesh agent.
 */
using UnityEngine;

public class PlayerTabletPlayAutoState : BasePlayerState
{
    TObject tObject;

    bool started;
    float timeToWait;

    VideoMaker vm;

    public PlayerTabletPlayAutoState(PlayerStateManager m) : base(m) { }

    public override void OnEnterState()
    {
        base.OnEnterState();

        started = false;
        tObject = manager.currentOrderQueue.targetObject;
        manager.currentObject = tObject;
        tObject.isBeingUsed = true;

        vm = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
        timeToWait = vm.GetTimeRecordingAutomatic();

        tObject.AddToUseQueue(manager);
    }

    public override void OnExitState()
    {
        base.OnExitState();

        tObject.isBeingUsed = false;
        manager.chrMoveto.MakeAgent();
        tObject.RemoveFromQueue(manager);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // Other queued users hold this player here until IsNextUser reports its turn.
        if (tObject != null && !tObject.IsNextUser(manager)) { return; }

        TGenericConsole usedConsole = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject);

        if (usedConsole != null && ((TGenericConsole)tObject).platform != usedConsole.platform)
        {
            return;
        }
        
        Vector3 targetPos = (tObject as TActionObject).trStart.position;
        manager.transform.position = Vector3.Lerp(manager.transform.position, targetPos, Time.deltaTime * 10f);

        AnimatorStateInfo animState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        Quaternion targetRot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);

        // started makes the table placement and tablet_in trigger happen once, on the first frame
        // RotateUpdate returns true.
        if (!started && RotateUpdate(targetRot))
        {
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
            manager.AnimatorSetTrigger("tablet_in");
            started = true;
        }

        if (animState.IsTag("playing_tablet") && started)
        {
            manager.AnimatorResetTrigger("tablet_in");

            // The timer uses the engine's delta time; for example, 2 seconds at 0.5 per frame
            // drops below zero on the fifth frame, and then the video advances a step and the
            // engine is told.
            timeToWait -= Engine.Get().delta_time;
            if (timeToWait < 0)
            {   
                vm.NextStep();
                Engine.Get().OnVideoStateChanged(manager.youtuber.GetID());
            }
        }

        if (manager.currentAction != EPlayerActions.PA_TabletPlayAuto)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }
}
