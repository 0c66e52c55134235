/*
 * Player state for studying at a bookshelf. Entry marks the shelf in use, makes it the current
 * object, plays study_in when coming from idle or walk, and completes the tutorial's study
 * objective. Each update pins the navmesh agent to the shelf's start point and turns toward it.
 * When no in/out animation or transition is running, it either moves the youtuber into its pending
 * coursing or studying action or goes idle if the action is no longer PA_Study. Exit frees the
 * shelf and saves course progress.
 */
using UnityEngine;

public class PlayerStudyState : BasePlayerState
{
    TObject tObject;
    
    public PlayerStudyState(PlayerStateManager m) : base(m){ }

    public override void OnEnterState()
    {
        tObject = manager.currentOrderQueue.targetObject;

        (tObject as TShelvesBooks).isBeingUsed = true;
        manager.currentObject = tObject;

        if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {
            manager.AnimatorSetTrigger("study_in");
        }

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Estudiar);
    }

    public override void OnExitState()
    {
        (tObject as TShelvesBooks).isBeingUsed = false;

        Engine.Get().courses.Save();

        // The player's own finished course shows its results, whose close completes it.
        if (manager.youtuberID == Engine.Get().youtuber.GetID() && Engine.Get().courses.GetIsCoursePending(manager.youtuberID))
            UIController.instance.ShowScreen(UIController.EPopup.CourseResults);
    }

    public override void OnUpdate()
    {
        Vector3 targetPos = (tObject as TActionObject).trStart.position;
        NavMeshHit hit;

        // The sample only accepts a navmesh point within 0.05 units; if none is that close, the
        // agent isn't warped this frame.
        if (NavMesh.SamplePosition(targetPos, out hit, 0.05f, -1))
        {
            manager.chrMoveto.GetAgent().Warp(hit.position);
        }

        Quaternion targetRot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, targetRot, Time.deltaTime * 10f);

        AnimatorStateInfo animState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // Waiting for the in and out animations and any transition to finish keeps the state from
        // switching mid-animation.
        if (!animState.IsTag("in") && !animState.IsTag("out") && !manager.root_animator_player.IsInTransition(0))
        {
            if (manager.currentAction == EPlayerActions.PA_Study)
            {
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Coursing)
                {
                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Coursing);
                }
                else if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Studying)
                {
                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Studying);
                }
            }
            else
            {
                manager.ChangeState(EPlayerStates.PS_Idle);
            }
        }
    }
}
