/*
 * Plays the box-opening action in front of the target object. On entry it fires the character's
 * open triggers and sets the box animator to normal. Each frame it turns toward the object's start
 * facing and can hand the youtuber straight to recording. Once the action is no longer box opening
 * it goes idle, and leaving always cancels the box opening.
 */
using UnityEngine;

public class PlayerBoxOpenState : BasePlayerState
{
    TObject tObject;
    Quaternion wantedRot;

    public PlayerBoxOpenState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        tObject = manager.currentOrderQueue.targetObject;

        wantedRot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        // The finish trigger is cleared before box_open and then set again at once, so a stale
        // finish from an earlier run is dropped and the new sequence gets one fresh finish.
        manager.AnimatorResetTrigger("finish_box_open");

        manager.AnimatorSetTrigger("box_open");
        Game.instance.box.animator.SetTrigger("normal");

        manager.AnimatorSetTrigger("finish_box_open");
    }

    public override void OnExitState()
    {
        Game.instance.box.CancelOpen();
    }

    public override void OnUpdate()
    {
        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wantedRot, Time.deltaTime * 15.0f);

        // While still opening, a pending Recording action for the youtuber is jumped to directly
        // instead of waiting for this state to finish.
        if (manager.currentAction == EPlayerActions.PA_BoxOpen && manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
        {
            manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
        }

        if (animatorState.IsName("anim_box_end") || animatorState.IsName("anim_box_unboxing_loop"))
        {
            if (!manager.root_animator_player.IsInTransition(0) && manager.currentAction != EPlayerActions.PA_BoxOpen && Game.instance.box.DidEnd())
            {
                manager.ChangeState(EPlayerStates.PS_Idle);
            }
        }

        // This check does not look at the animator, so any change of currentAction ends the state
        // at once, even mid-animation.
        if (manager.currentAction != EPlayerActions.PA_BoxOpen)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }
}
