/*
 * Edits the current video automatically at a computer. On entry it checks the computer group,
 * claims the computer, resets thinking and joins its use queue. Each frame it waits while the
 * computer is busy or another user is ahead. It then sits down and counts down the editing time,
 * advances the video, and marks it ready to publish once it is pending. It goes idle when the
 * action changes and stops the work if the computer's tech health drops too low.
 */
using UnityEngine;

public class PlayerComputerUseAutoState : BasePlayerState
{
    TObject tObject;

    bool started;
    float timeToWait;
    VideoMaker vm;

    public PlayerComputerUseAutoState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        base.OnEnterState();
        started = false;
        tObject = manager.currentOrderQueue.targetObject;
        // currentObject is set before the group check, so it stays pointed at this computer even
        // when the action is cancelled.
        manager.currentObject = tObject;

        if (!Game.instance.IsPCGroupComplete(manager.currentOrderQueue.targetObject.GetGroup()))
        {
            manager.CancelCurrentAction(-1);
            return;
        }

        manager.chrMoveto.Disable();
        tObject.isBeingUsed = true;

        tObject.initHealthStatus();

        // IDLE PC SIT
        manager.AnimatorSetBool("think",false);

        vm = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
        // The countdown is the video's automatic editing time.
        timeToWait = vm.GetTimeEditionAutomatic();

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
        // As in the playing state, these returns stop movement, the countdown and the health check
        // while the computer is rendering or uploading or someone else is first in its queue.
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
        // The sit trigger fires once, after the turn completes, and started guards it.
        if (!started && RotateUpdate(wanted))
        {
            manager.AnimatorSetTrigger("sit");

            started = true;
        }

        // Time is only counted while the animator is in a sit_idle-tagged state, so the walk and
        // sit-down clips do not use up editing time.
        if (animatorState.IsTag("sit_idle") && started)
        {
            manager.AnimatorResetTrigger("sit");
            timeToWait -= Engine.Get().delta_time;



            if (timeToWait < 0.0f)
            {
                vm.NextStep();
                Engine.Get().OnVideoStateChanged(manager.youtuber.GetID());
                // A video that reaches Pending is handed off for publishing, and the action and
                // order are cleared. The currentAction check below then sends the character to
                // idle in this same update.
                if (vm.status == VideoMaker.EState.Pending)
                {
                    vm.readyToPublish();
                    manager.currentAction = EPlayerActions.PA_None;
                    manager.currentOrderQueue = null;
                }
            }
        }

        if (manager.currentAction != EPlayerActions.PA_ComputerUseAuto)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }

        // The health check runs after the idle check, so a state already leaving this frame can
        // still cancel or pause the action.
        if (CheckTechHealth())
        {
            return;
        }

    }

    /// <summary>
    /// Looks up this computer's tech health by its unique ID. At 3.0 or below it stops the work and
    /// returns true; a computer with no entry or health above 3.0 returns false.
    /// </summary>
    bool CheckTechHealth()
    {
        if (Game.instance.GetEngine().techHealth.objects.ContainsKey(tObject.GetUniqueID()))
        {
            float techHealth = Game.instance.GetEngine().techHealth.objects[tObject.GetUniqueID()];
            if (techHealth <= 3.0f)
            {
                // Friends always cancel. Others pause only while their order is OA_CreateVideo, so
                // the video work can resume, and cancel in any other case.
                if (manager.isFriend)
                {
                    manager.CancelCurrentAction(-1);
                }
                else
                {
                    if (manager.currentOrderQueue != null && manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
                    {
                        manager.PauseCurrentAction(-1);
                    }
                    else
                    {
                        manager.CancelCurrentAction(-1);
                    }
                }
                
                return true;

            }
        }
        return false;
    }
}
