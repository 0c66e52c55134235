/*
 * Kiss interaction, set up through the interaction base with its state, action, friend action,
 * four yes/no trigger names and the kiss animation tag.
 */
using UnityEngine;

public class PlayerKissState : BasePlayerInteractionState {

	public PlayerKissState(PlayerStateManager m) : base(m){
		associatedState = EPlayerStates.PS_Kiss;
		associatedAction = EPlayerActions.PA_Kiss_Interaction;
		associateFriendAction = FriendData.EFriendActions.Kiss;
		trigger_yes_active = "kiss_yes_active";
		trigger_yes_passive = "kiss_yes_passive";
		trigger_no_active = "kiss_no_active";
		trigger_no_passive = "kiss_no_passive";
		animationTag = "kiss";
	}
	public override void OnEnterState(){
		base.OnEnterState();

		// A successful kiss records a relation action only when isFriend, isMom and isXaxa are all
		// false.
		if(!manager.isFriend && !manager.isMom && !manager.isXaxa && success){
			Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.Kiss);
		}
	}
	public override void OnExitState(){
		base.OnExitState();
	}
}
