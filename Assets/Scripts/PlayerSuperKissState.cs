/*
 * Sets up the shared interaction state for the passionate kiss, supplying its action ids, the
 * yes/no active/passive animator triggers and the animation tag that the base class uses.
 */
using UnityEngine;

public class PlayerSuperKissState : BasePlayerInteractionState {

    public PlayerSuperKissState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_SuperKiss;
        associatedAction = EPlayerActions.PA_SuperKiss_Interaction;
        associateFriendAction = FriendData.EFriendActions.SuperKiss;
        trigger_yes_active = "kiss_passionate_yes_active";
        trigger_yes_passive = "kiss_passionate_yes_passive";
        trigger_no_active = "kiss_passionate_no_active";
        trigger_no_passive = "kiss_passionate_no_passive";
        animationTag = "kisspassion";
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        // Only a successful kiss is recorded as a relation action, and only when none of isFriend,
        // isMom or isXaxa is set.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
        {
            Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.SuperKiss);
        }
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }
}
