/*
 * Runs both sides of a paired Gangnam-style dance. The constructor fills in the base interaction
 * state's trigger names and animation tag, and entry records a successful dance for the main
 * youtuber. Each update starts matching animations on this character and its partner, and turns
 * the character toward the partner once the dance is playing. While the dance plays it also adds
 * relation and social gains, and it returns to idle when the animation ends or the action changes.
 */
using UnityEngine;
public class PlayerDanceGangnamState : BasePlayerInteractionState
{
    public PlayerDanceGangnamState(PlayerStateManager m) : base(m)
    {
		associatedState=EPlayerStates.PS_DanceGangnam;
		associatedAction=EPlayerActions.PA_DanceGangnam_Interaction;
		associateFriendAction=FriendData.EFriendActions.Dance;
		trigger_yes_active="gangnamstyle_yes";
		trigger_yes_passive="gangnamstyle_yes";
		trigger_no_active="gangnamstyle_no_active";
		trigger_no_passive="gangnamstyle_no_passive";
		animationTag="gangnamstyle";
    }

	public override void OnEnterState()
	{
		base.OnEnterState();

		// Friends, Mom and Xaxa skip this. Only a successful dance by the main youtuber is logged
		// as a relation action and reported as a dance with the partner's youtuber ID.
		if(!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
		{
			Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.Dance);
			PlayerStateManager.OnEvent_event_DancedWith(targetPlayer.youtuber.GetID());
		}
	}

	void StartAnimation(PlayerStateManager player)
	{
		if(player.playerIsActive)
			player.AnimatorSetTrigger(success?trigger_yes_active:trigger_no_active);
		else
			player.AnimatorSetTrigger(success?trigger_yes_passive:trigger_no_passive);
		
		player.AnimatorSetTrigger("toGangnam");
	}

	public override void OnUpdate()
	{
		var info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		// Animations start only before the dance tag has been seen. Both sides must report ready,
		// and the partner must be in this same state.
		if(manager.currentOrderQueue!=null && !didEnter)
		if(ReadyToStartAnimation())
		if(targetPlayer.currentStateEnum==manager.currentStateEnum)
		if(targetPlayer.currentState.ReadyToStartAnimation())
		{

			// A friend takes its outcome from the partner's state, so both sides play the same yes
			// or no branch.
			if(manager.isFriend)
				success=(targetPlayer.currentState as BasePlayerInteractionState).GetSuccess();

			StartAnimation(manager);
			StartAnimation(targetPlayer);
		}

		// didEnter latches once the animator settles in a state tagged with animationTag. From
		// then on the character eases its yaw toward the partner, with y zeroed so the body never
		// tilts.
		if(!manager.root_animator_player.IsInTransition(0))
			if(info.IsTag(animationTag))
			{
				didEnter=true;

				if(targetPlayer!=null)
				{
					Vector3 forward=targetPlayer.transform.position-manager.transform.position;
					forward.y=0.0f;
					Quaternion rot=Quaternion.LookRotation(forward.normalized);
					manager.transform.rotation=Quaternion.Lerp(manager.transform.rotation,rot,Time.deltaTime*10);
				}
			}

		if(didEnter)
		{
			if(!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
			{
				if(Game.instance.GetEngine().youtuber.currentFriendInteraction!=null && Game.instance.GetEngine().youtuber.currentNPCResponse!=null)
				{
					// Relation grows by Inc_relation per second, scaled by frame time. For
					// example, Inc_relation 2 over 0.5 seconds of dancing adds 1.
					Game.instance.GetEngine().youtuber.IncreaseFriendLevelRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction,Time.deltaTime * ((DAOData.Npc_response_action)Game.instance.GetEngine().youtuber.currentNPCResponse).Inc_relation ,false);
				
					Game.instance.GetEngine().youtuber.social_speed[YoutuberController.YoutuberAction.Interaction] = ((DAOData.Npc_response_action)Game.instance.GetEngine().youtuber.currentNPCResponse).Inc_social_life;
				}
			}

			if(info.IsTag("idle"))
				if(!manager.root_animator_player.IsInTransition(0))
				{
					manager.currentAction=EPlayerActions.PA_None;
					manager.ChangeState(EPlayerStates.PS_Idle);
				}
		}

		// If currentAction leaves the dance action at any point, the state goes straight to idle.
		if(manager.currentAction!=associatedAction)
		{
			manager.currentAction=EPlayerActions.PA_None;
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}

}
