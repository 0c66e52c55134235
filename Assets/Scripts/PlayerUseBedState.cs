/*
 * Player state for using a bed. Entry disables character movement and cancels the post-tutorial
 * sleep prompt. An update goes to idle, also setting the engine youtuber idle, as soon as the
 * action stops being PA_UseBed. Otherwise the character eases onto the bed's start point and,
 * within 10 degrees of the target heading, fires gosleep once. After that, when no gosleep or
 * wakeup animation or transition runs, a non-friend youtuber waiting to rest jumps into resting.
 * Exit restores the agent and completes the second sleep objective.
 */
using UnityEngine;

public class PlayerUseBedState : BasePlayerState
{
    bool once;
    TObject tObject;

    public PlayerUseBedState(PlayerStateManager m) : base(m) { }

    public override void OnEnterState()
    {
        once = false;
        tObject = manager.currentOrderQueue.targetObject;
        manager.chrMoveto.Disable();

        Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Dormir);
    }

    public override void OnExitState()
    {
        manager.chrMoveto.MakeAgent();
        // Warping to the current position lines the re-enabled agent up with where the animation
        // left the character.
        manager.chrMoveto.GetAgent().Warp(manager.transform.position);
        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Dormir2);
    }

    public override void OnUpdate()
    {
        if (manager.currentAction != EPlayerActions.PA_UseBed)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
            Game.instance.GetEngine().youtuber.setAction(YoutuberController.YoutuberAction.Idle);
            return;
        }

        Vector3 targetPos = (tObject as TActionObject).trStart.position;
        // At 60 fps the factor is about 5/60 = 0.083, so each frame covers roughly 8% of the
        // remaining distance; rotation uses 10 and closes faster.
        manager.transform.position = Vector3.Lerp(manager.transform.position, targetPos, Time.deltaTime * 5f);
        Quaternion targetRot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, targetRot, Time.deltaTime * 10f);

        // Once once is set, this test fails every frame, so the else branch takes over and watches
        // the animator.
        if (!once && Mathf.Abs(Quaternion.Angle(manager.transform.rotation, targetRot)) <= 10)
        {
            if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
            {
                once = true;
                manager.AnimatorSetTrigger("gosleep");
            }
        }
        else
        {
            AnimatorStateInfo animState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
            if (once && !animState.IsTag("gosleep") && !animState.IsTag("wakeup") && !manager.root_animator_player.IsInTransition(0))
            {
                if(!manager.isFriend && manager.youtuber.nextAction == YoutuberController.YoutuberAction.Resting)
                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Resting);
            }
        }
    }
}
