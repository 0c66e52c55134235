/*
 * Flirt version of the paired interaction state. The constructor supplies the flirt triggers and
 * animation tag, and entry logs a successful flirt as a relation action for the main youtuber
 * only, never for friends, Mom or Xaxa.
 */
using UnityEngine;
public class PlayerFlirtState : BasePlayerInteractionState
{
    public PlayerFlirtState(PlayerStateManager m) : base(m)
    {
		associatedState=EPlayerStates.PS_Flirt;
		associatedAction=EPlayerActions.PA_Flirt_Interaction;
		associateFriendAction=FriendData.EFriendActions.Flirt;

		trigger_yes_active="flirt_yes_active";
		trigger_yes_passive="flirt_yes_passive";
		trigger_no_active="flirt_no_active";
		trigger_no_passive="flirt_no_passive";

		animationTag="flirt";
    }

	public override void OnEnterState()
	{
		base.OnEnterState();

		if(!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
		{
			Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.Flirt);
		}
	}
}
