/*
 * Runs the ask-date interaction on top of the shared interaction base. When a plain character (not
 * friend, mom or Xaxa) is asked successfully, on entry it records the relation action, checks the
 * dating life objective and raises the asked-date event. Each update it can raise a Friend to the
 * next relation once the level requirement is met.
 */
using UnityEngine;

public class PlayerAskDateState : BasePlayerInteractionState {
    public PlayerAskDateState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_AskDate;
        associatedAction = EPlayerActions.PA_AskDate_Interaction;
        associateFriendAction = FriendData.EFriendActions.AskDate;

        trigger_yes_active = "ask_date_yes_active";
        trigger_yes_passive = "ask_date_yes_passive";
        trigger_no_active = "ask_date_no_active";
        trigger_no_passive = "ask_date_no_passive";

        animationTag = "askdate";
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        // success is read straight after base.OnEnterState, so it must already have been decided
        // during the base entry for these steps to run.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa)
        {
            if (success)
            {
                Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.AskDate);
                Game.instance.GetEngine().lifeObjectives.CheckObjective("obj_citas");

                // The event carries the ID of the asked character's youtuber, taken from the
                // base's targetPlayer.
                PlayerStateManager.OnEvent_AskedDate(targetPlayer.youtuber.GetID());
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
                // Both conditions must hold: the relation is Friend and Level has reached
                // FriendData.GetNextLevel for that same interaction. Below that level a yes leaves
                // the relation unchanged.
                if (Game.instance.GetEngine().youtuber.currentFriendInteraction.Relation == (long)FriendData.EFriendRelation.Friend &&
                    Game.instance.GetEngine().youtuber.currentFriendInteraction.Level >= FriendData.GetNextLevel(Game.instance.GetEngine().youtuber.currentFriendInteraction))
                {
                    FriendData.IncreaseRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction, true);
                }
            }
        }
    }
}
