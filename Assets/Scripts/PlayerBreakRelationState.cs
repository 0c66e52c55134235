/*
 * Runs the stop-relation interaction on the shared base, with yes triggers only. After each base
 * update it lowers the current friend interaction's relation one time per entry, as soon as that
 * relation is not plain Friend.
 */
using UnityEngine;

public class PlayerBreakRelationState : BasePlayerInteractionState
{
    bool once;

    public PlayerBreakRelationState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_BreakRelation;
        associatedAction = EPlayerActions.PA_BreakRelation_Interaction;
        associateFriendAction = FriendData.EFriendActions.StopRelation;

        trigger_yes_active = "break_relation_active";
        trigger_yes_passive = "break_relation_passive";
        trigger_no_active = string.Empty;
        trigger_no_passive = string.Empty;

        animationTag = "break";
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        once = false;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // once is cleared on entry and set just before DecreaseRelation, so a relation that stays
        // above Friend is lowered only once per visit.
        if (!once)
        {
            if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
            {
                if (Game.instance.GetEngine().youtuber.currentFriendInteraction.Relation != (long)FriendData.EFriendRelation.Friend)
                {
                    once = true;

                    FriendData.DecreaseRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction);
                }
            }
        }
    }
}
