/*
 * Hug version of the paired interaction state. It only sets the hug triggers, animation tag,
 * state, action and friend action, and takes all its behavior from the base class.
 */
using UnityEngine;
public class PlayerHugState : BasePlayerInteractionState
{
    public PlayerHugState(PlayerStateManager m) : base(m)
    {
		associatedState=EPlayerStates.PS_Hug;
		associatedAction=EPlayerActions.PA_Hug_Interaction;
		associateFriendAction=FriendData.EFriendActions.Hug;

		trigger_yes_active="hug_yes_active";
		trigger_yes_passive="hug_yes_passive";
		trigger_no_active="hug_no_active";
		trigger_no_passive="hug_no_passive";

		animationTag="hug";
    }
}
