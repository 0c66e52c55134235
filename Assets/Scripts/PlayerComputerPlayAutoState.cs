/*
 * Plays games on a computer automatically as one timed step of the current video. On entry it
 * checks that the computer's group is complete, claims the computer and joins its use queue. Each
 * frame it waits while the computer is rendering or uploading, or while another user is ahead. It
 * then eases into place, turns and starts playing, and counts down the recording time. Exit frees
 * the computer, saves its health and leaves the queue.
 */
using UnityEngine;

public class PlayerComputerPlayAutoState : BasePlayerState
{
    TObject tObject;

    bool started;
    float timeToWait;
    VideoMaker vm;

    public PlayerComputerPlayAutoState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        base.OnEnterState();
        started = false;
        tObject = manager.currentOrderQueue.targetObject;

        // If the computer group is incomplete, the action is cancelled before anything is claimed,
        // so isBeingUsed, the queue and the timer are left untouched.
        if (!Game.instance.IsPCGroupComplete(manager.currentOrderQueue.targetObject.GetGroup()))
        {
            manager.CancelCurrentAction(-1);
            return;
        }

        manager.currentObject = tObject;
        manager.chrMoveto.Disable();
        tObject.isBeingUsed = true;

        tObject.initHealthStatus();
        vm = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
        // The countdown comes from the youtuber's current working video as its automatic recording
        // time.
        timeToWait = vm.GetTimeRecordingAutomatic();

        tObject.AddToUseQueue(manager);
    }

    public override void OnExitState()
    {
        base.OnExitState();

        tObject.isBeingUsed = false;
        manager.chrMoveto.MakeAgent();

        tObject.saveNewHealthStatus();
        tObject.RemoveFromQueue(manager);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // These two early returns freeze both movement and the countdown until the computer is
        // free and this manager is next in its queue.
        if (IsComputerRenderingOrUploading(tObject as TComputer))
        {
            return;
        }
        if (!tObject.IsNextUser(manager))
        {
            return;
        }

        Vector3 target = (tObject as TActionObject).trStart.position;

        manager.transform.position = Vector3.Lerp(manager.transform.position, target, Time.deltaTime * 10.0f);

        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        Quaternion wanted = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        // The play trigger fires once, after RotateUpdate reports the turn is done; started stops
        // it from firing again.
        if (!started && RotateUpdate(wanted))
        {
            
             manager.AnimatorSetTrigger("play_pc");
            

            started = true;
        }
            

        if (animatorState.IsTag("playing_pc") && started)
        {
            // The trigger is cleared once the playing_pc clip is running so it cannot restart the
            // animation later.
            manager.AnimatorResetTrigger("play_pc");
            timeToWait -= Engine.Get().delta_time;



            // The video only advances after the remaining time goes below zero. Example: with 2
            // seconds left and delta_time 0.5, this happens on the fifth counted frame.
            if (timeToWait < 0.0f)
            {
                vm.NextStep();
                Engine.Get().OnVideoStateChanged(manager.youtuber.GetID());
            }
        }

        if (manager.currentAction != EPlayerActions.PA_ComputerPlayAuto)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }
}
