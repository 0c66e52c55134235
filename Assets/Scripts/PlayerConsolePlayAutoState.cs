/*
 * Records a video automatically at a console. Entry claims the ordered console and reads the
 * automatic recording time from the youtuber's current video. Each frame the player waits to be
 * first in the console's queue and for no other-platform console to be in use in the group. It
 * then moves into place, starts playing once rotated, and counts the time down in the
 * playing_console state. When the time runs out, the video advances and the engine is notified.
 */
using UnityEngine;

public class PlayerConsolePlayAutoState : BasePlayerState
{
    TObject tObject;
    bool started;
    float timeToWait;
    VideoMaker vm;

    public PlayerConsolePlayAutoState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        base.OnEnterState();
        started = false;
        //precondiciones
        tObject = manager.currentOrderQueue.targetObject;
        tObject.isBeingUsed = true;
        manager.currentObject = tObject;
        vm = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
        // Recording time left, counted down in OnUpdate by the engine's delta_time.
        timeToWait = vm.GetTimeRecordingAutomatic();

        tObject.AddToUseQueue(this.manager);
    }

    public override void OnExitState()
    {
        base.OnExitState();
        tObject.isBeingUsed = false;

        manager.chrMoveto.MakeAgent();
        tObject.RemoveFromQueue(this.manager);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (tObject != null && !tObject.IsNextUser(manager))
        {
            return;
        }

        TGenericConsole consoleUsed = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject);
        if (consoleUsed != null && (tObject as TGenericConsole).platform != consoleUsed.platform)
        {
            return;
        }

        //movimiento a posicion
        Vector3 t_dest = (tObject as TActionObject).trStart.position;
        manager.transform.position = Vector3.Lerp(manager.transform.position, t_dest, Time.deltaTime * 10);



        AnimatorStateInfo currentAnimatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        Quaternion t_rot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        // started makes the console placement and the playin trigger happen once, when
        // RotateUpdate returns true.
        if (!started && RotateUpdate(t_rot))
        {
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
            manager.AnimatorSetTrigger("playin");
            started = true;
        }
        if (currentAnimatorState.IsTag("playing_console") && started)
        {
            manager.AnimatorResetTrigger("playin");
            timeToWait -= Engine.Get().delta_time;
            if(timeToWait < 0)
            {

                vm.NextStep();
                Engine.Get().OnVideoStateChanged(manager.youtuber.GetID());


            }

        }

        if (manager.currentAction != EPlayerActions.PA_ConsolePlayAuto)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }

}
