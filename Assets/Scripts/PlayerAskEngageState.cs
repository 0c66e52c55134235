/*
 * Runs the ask-engage interaction on the shared interaction base. On a successful entry for a
 * plain character (not friend, mom or Xaxa), it logs the engage relation action. On later updates
 * it can raise a Dating relation one step once its level reaches the required next level.
 */
using UnityEngine;

public class PlayerAskEngageState : BasePlayerInteractionState
{
    public PlayerAskEngageState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_AskEngage;
        associatedAction = EPlayerActions.PA_AskEngage_Interaction;
        associateFriendAction = FriendData.EFriendActions.AskEngage;

        trigger_yes_active = "ask_engage_yes_active";
        trigger_yes_passive = "ask_engage_yes_passive";
        trigger_no_active = "ask_engage_no_active";
        trigger_no_passive = "ask_engage_no_passive";

        animationTag = "askengage";
    }
    public override void OnEnterState()
    {
        base.OnEnterState();

        // Friends, mom and Xaxa skip the relation-action log, even when the answer is yes.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa)
        {
            if (success)
            {
                Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.AskEngage);
            }
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (success)
        {
            if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
            {
                // This mirrors the ask-date rule one relation higher: only Dating, not Friend, is
                // raised here, and only when Level is at least GetNextLevel.
                if (Game.instance.GetEngine().youtuber.currentFriendInteraction.Relation == (long)FriendData.EFriendRelation.Dating &&
                    Game.instance.GetEngine().youtuber.currentFriendInteraction.Level >= FriendData.GetNextLevel(Game.instance.GetEngine().youtuber.currentFriendInteraction))
                {
                    FriendData.IncreaseRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction, true);
                }
            }
        }
    }
}
