/*
 * Gift version of the paired interaction state, set up with the gift trigger names and tag.
 */
using UnityEngine;
public class PlayerGiftRelationState : BasePlayerInteractionState
{
    public PlayerGiftRelationState(PlayerStateManager m) : base(m)
    {
		associatedState=EPlayerStates.PS_Gift;
		associatedAction=EPlayerActions.PA_Gift_Interaction;
		associateFriendAction=FriendData.EFriendActions.Gift;

		trigger_yes_active="gift_yes_active";
		trigger_yes_passive="gift_yes_passive";
		trigger_no_active="gift_no_active";
		trigger_no_passive="gift_no_passive";

		animationTag="gift";
    }

	public override void OnEnterState()
	{
		base.OnEnterState();

		// A successful gift by the main youtuber, not by a friend, Mom or Xaxa, is logged as a
		// relation action.
		if(!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
		{
			Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.Gift);
		}
	}

	public override void OnExitState()
	{
		base.OnExitState();

		
		// Every exit rechecks the obj_besos life objective, whatever the outcome.
		Game.instance.GetEngine().lifeObjectives.CheckObjective("obj_besos");
	}
}
