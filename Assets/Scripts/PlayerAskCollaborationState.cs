/*
 * Runs the ask-collaboration interaction. The constructor only fills the shared interaction base
 * with this interaction's state, action, friend action, the four answer triggers and the animation
 * tag. The base handles the exchange, and this class only adds a relation step after a successful
 * answer.
 */
using UnityEngine;

public class PlayerAskCollaborationState : BasePlayerInteractionState
{
    public PlayerAskCollaborationState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_AskCollaboration;
        associatedAction = EPlayerActions.PA_AskCollaboration_Interaction;
        associateFriendAction = FriendData.EFriendActions.AskColaboration;

        trigger_yes_active = "ask_col_yes_active";
        trigger_yes_passive = "ask_col_yes_passive";
        trigger_no_active = "ask_col_active_no";
        trigger_no_passive = "ask_col_passive_no";

        animationTag = "askcol";
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // Only a successful ask on the current friend interaction, while its relation is exactly
        // Friend, calls IncreaseRelation with false.
        if (success)
        {
            if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
            {
                if (Game.instance.GetEngine().youtuber.currentFriendInteraction.Relation == (long)FriendData.EFriendRelation.Friend)
                {
                    FriendData.IncreaseRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction, false);
                }
            }
        }
    }
}
