/*
 * Handles a serious-relationship request. The constructor binds it to its state, action and friend
 * action. On entry, a successful request by an ordinary character is logged with the event
 * controller, and each update may raise the current friend interaction's relation. The interaction
 * base runs first in every override and sets success.
 */
using UnityEngine;

/// <summary>
/// Serious relationship request. It reuses the date animation triggers and tag, so changing those
/// affects both states.
/// </summary>
public class PlayerAskRelationState : BasePlayerInteractionState {
    public PlayerAskRelationState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_AskRelation;
        associatedAction = EPlayerActions.PA_AskRelation_Interaction;
        associateFriendAction = FriendData.EFriendActions.AskSeriousRelation;

        trigger_yes_active = "ask_date_yes_active";
        trigger_yes_passive = "ask_date_yes_passive";
        trigger_no_active = "ask_date_no_active";
        trigger_no_passive = "ask_date_no_passive";

        animationTag = "askdate";
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        // Friends, the mother and Xaxa are skipped, so their requests leave no entry in the event
        // log.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa)
        {
            if (success)
            {
                Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.AskSeriousRelation);
            }
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // No once flag is kept here, unlike the break states, so this check repeats every frame
        // while success holds.
        if (success)
        {
            if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
            {
                // Raises only from Friend once Level reaches GetNextLevel; the event logged on
                // entry is AskSeriousRelation.
                if (Game.instance.GetEngine().youtuber.currentFriendInteraction.Relation == (long)FriendData.EFriendRelation.Friend &&
                    Game.instance.GetEngine().youtuber.currentFriendInteraction.Level >= FriendData.GetNextLevel(Game.instance.GetEngine().youtuber.currentFriendInteraction))
                {
                    FriendData.IncreaseRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction, true);
                }
            }
        }
    }
}
