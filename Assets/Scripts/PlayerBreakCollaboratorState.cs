/*
 * Runs the stop-collaboration interaction on the shared base. It has yes triggers only; the
 * refusal triggers are left empty. After the base update, the first time the current friend
 * interaction's relation is not Friend, it breaks that relation down to Hater.
 */
using UnityEngine;

public class PlayerBreakCollaboratorState : BasePlayerInteractionState
{
    /// <summary>
    /// once makes the break happen a single time per entry; OnEnterState clears it again.
    /// </summary>
    bool once;

    public PlayerBreakCollaboratorState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_BreakPartner;
        associatedAction = EPlayerActions.PA_BreakPartner_Interaction;
        associateFriendAction = FriendData.EFriendActions.StopColaboration;

        trigger_yes_active = "break_collaborator_active";
        trigger_yes_passive = "break_collaborator_passive";
        trigger_no_active = string.Empty;
        trigger_no_passive = string.Empty;

        animationTag = "breakcollaborator";
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        once = false;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if(!once)
        {
            if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
            {
                // The break waits until the relation is something other than Friend. While it is
                // still Friend, nothing happens and the check repeats on the next update.
                if (Game.instance.GetEngine().youtuber.currentFriendInteraction.Relation != (long)FriendData.EFriendRelation.Friend)
                {
                    once = true;

                    FriendData.BreakRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction, FriendData.EFriendRelation.Hater);
                }
            }
        }
    }
}
