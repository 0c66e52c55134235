/*
 * Shared state for two-player interactions; subclasses fill in the associated state, action,
 * friend action, animator trigger names and animation tag. Entering validates the target and
 * recruits it into the same state through ListenToMe. For a non-friend active player, entering
 * also asks the NPC engine whether the target accepts. Each update turns the player toward the
 * target and waits until both are idle, facing each other and in the same state. It then fires the
 * yes or no trigger on both, adds relationship gain every frame once the animation is reached, and
 * drops to idle when currentAction stops matching.
 */
using UnityEngine;
using DAOData;

public class BasePlayerInteractionState : BasePlayerState {
	protected EPlayerStates associatedState;
	/// <summary>
	/// While manager.currentAction equals this, the interaction runs; any other value sends the
	/// player to PS_Idle at the end of OnUpdate.
	/// </summary>
	protected EPlayerActions associatedAction;
    protected FriendData.EFriendActions associateFriendAction;
    /// <summary>
    /// Trigger names are picked by StartAnimation from the animated player's playerIsActive and
    /// this state's success; empty no-triggers are replaced by the yes ones.
    /// </summary>
    protected string trigger_yes_active;
	protected string trigger_yes_passive;
	protected string trigger_no_active;
    protected string trigger_no_passive;
    protected string animationTag;
	protected PlayerStateManager targetPlayer;
	/// <summary>
	/// Becomes true once the animator reaches animationTag or the seated idle, and gates
	/// relationship gain and the return to idle.
	/// </summary>
	protected bool didEnter = false;
	protected bool success = false;

	public BasePlayerInteractionState(PlayerStateManager m) : base(m) {

	}

	/// <summary>
	/// Makes the target passive and points it back at this player. It hands the target an order
	/// queue asking for the same state and action, so both sides run matching interaction states.
	/// Requires manager.targetPlayer to be set.
	/// </summary>
	protected void ListenToMe() {
		PlayerStateManager target = manager.targetPlayer;
		target.targetPlayer = manager;
		TPlayer p = manager.GetComponentInChildren<TPlayer>();
		OrderQueue q = new OrderQueue(EOrderActions.OA_None, manager, p);
		q.wantedState = this.associatedState;
		target.currentOrderQueue = q;
		target.currentAction = this.associatedAction;
		target.playerIsActive = false;
	}
    

    public bool GetSuccess()
    {
        return success;
    }
   
    

    public override void OnEnterState() {
		this.success = false;
		this.didEnter = false;
		this.targetPlayer = manager.targetPlayer;
		manager.AnimatorResetTrigger("exitSubstate");
        // Snaps the navigation agent onto the current transform position so it does not pull the
        // player elsewhere during the interaction.
        manager.chrMoveto.GetAgent().Warp(manager.transform.position);

        // A non-friend approaching a VIP is cancelled whenever the VIP's security call returns
        // true.
        if (targetPlayer != null && !manager.isFriend && targetPlayer.isVIP)
        {
            if (targetPlayer.GetComponent<AI_ProYoutuber>().CallSecurity())
            {
                success = false;
                manager.CancelCurrentAction();
                return;
            }
        }

        if (targetPlayer == null)
        {
            manager.CancelCurrentAction();
            return;
        }

        if (!manager.isFriend && targetPlayer != null && targetPlayer.currentStateEnum == EPlayerStates.PS_InterviewConvention)
        {
                success = false;
                manager.CancelCurrentAction();
                UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_title_occupied"), LocaleManager.getLiteral("_des_occupied"), targetPlayer.youtuber);
                return;
            
        }

        if (targetPlayer != null && targetPlayer.currentAction == EPlayerActions.PA_ExitHouse)
        {
            manager.CancelCurrentAction();
			return;
		}

        // Only the active initiator recruits the target, and only when the target is not already
        // doing this action.
        if (targetPlayer.currentAction != associatedAction && targetPlayer.currentAction != EPlayerActions.PA_ExitHouse && manager.playerIsActive)
        {
            ListenToMe();
        }

        
        // The player's own outgoing interaction: acceptance and the FriendData record are fetched
        // here and used later in OnUpdate and saved in OnExitState.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa && manager.playerIsActive)
        {
            success = Game.instance.GetEngine().npc.WillAcceptAction(associateFriendAction, targetPlayer.youtuberID);
            Game.instance.GetEngine().youtuber.currentFriendInteraction = FriendData.GetByYoutuber(targetPlayer.youtuberID);

            if (success)
            {
                manager.youtuber.setAction(YoutuberController.YoutuberAction.Interaction);
            }
            // Social speed for interactions is zeroed here and is set again in OnUpdate only while
            // an accepted interaction is running.
            Game.instance.GetEngine().youtuber.social_speed[YoutuberController.YoutuberAction.Interaction] = 0;

            Debug.Log(success + " affinity after = " + (Game.instance.GetEngine().youtuber.currentFriendInteraction == null ? string.Empty : Game.instance.GetEngine().youtuber.currentFriendInteraction.Affinity.ToString()));

        }

        else if (!manager.isFriend && !manager.playerIsActive)
        {
            // A passive non-friend always plays the accepting reaction.
            success = true;
        }
		
	}

	public override void OnExitState() {

        // Saves and clears the shared friend interaction and NPC response, and returns the
        // player's youtuber action to Idle.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa)
        {
            if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
            {
                manager.youtuber.setAction(YoutuberController.YoutuberAction.Idle);

                Game.instance.GetEngine().youtuber.currentFriendInteraction.Save();

                Game.instance.GetEngine().youtuber.currentFriendInteraction = null;
                Game.instance.GetEngine().youtuber.currentNPCResponse = null;

                if (targetPlayer != null && targetPlayer.currentAction == associatedAction)
                {
                    targetPlayer.currentAction = EPlayerActions.PA_None;
                }
            }
        }

        // Resetting the target's action makes the target's own interaction state fall to idle on
        // its next update.
        if (!manager.isMom && !manager.isXaxa)
        {
            if (targetPlayer != null && targetPlayer.currentAction == associatedAction)
            {
                targetPlayer.currentAction = EPlayerActions.PA_None;
            }
        }


        // The exit trigger is sent only if the animator is still inside this interaction's tagged
        // animation.
        if (manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag(animationTag)) {
			manager.AnimatorSetTrigger ("exitSubstate");
		}
	}

	/// <summary>
	/// Both players get a trigger chosen with this state's success value, but each by its own
	/// active or passive flag.
	/// </summary>
	private void StartAnimation(PlayerStateManager p) {
		if (p.playerIsActive) {
			p.AnimatorSetTrigger (success ? trigger_yes_active : trigger_no_active);
		} else {
			p.AnimatorSetTrigger (success ? trigger_yes_passive : trigger_no_passive);
		}
	}

	public override void OnUpdate() {
		AnimatorStateInfo info = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		if (targetPlayer != null && targetPlayer.currentAction != associatedAction && targetPlayer.currentAction != EPlayerActions.PA_ExitHouse && targetPlayer.currentAction == associatedAction) {
			ListenToMe();
		}

		// A vanished or leaving target ends the interaction at once.
		if (targetPlayer == null || targetPlayer.currentAction == EPlayerActions.PA_ExitHouse)
        {
			manager.CancelCurrentAction();
			manager.ChangeState(EPlayerStates.PS_Idle);
			return;
		}
        
		// Turns toward the target on the ground plane at a rate of deltaTime times 10; skipped
		// while seated so the seat pose is kept.
		if (targetPlayer != null && !info.IsTag("butaca_idle"))
        {
            Vector3 distToTarget = targetPlayer.transform.position - manager.transform.position;
            distToTarget.y = 0;

			Quaternion npcRotation = Quaternion.LookRotation(distToTarget.normalized);
			manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, npcRotation, Time.deltaTime * 10f);
		}
		// ready to start animation
		if (manager.currentOrderQueue != null && !didEnter && ReadyToStartAnimation(targetPlayer) && 
            targetPlayer.currentStateEnum == manager.currentStateEnum && targetPlayer.currentState.ReadyToStartAnimation(manager)) { 

            // A friend facing the active player copies the decision made in that player's
            // OnEnterState.
            if(manager.isFriend && !manager.targetPlayer.isFriend && manager.targetPlayer.playerIsActive)
            {
                this.success = (targetPlayer.currentState as BasePlayerInteractionState).GetSuccess();
            }
            else if (manager.isFriend && manager.targetPlayer.isFriend)
            {
                success = true;
            }
            else if (manager.isFriend)
            {
                success = true;
            }
            
            //si nao tiver nenhum definido assumimos que é uma interação com respostas simetricas.
            if (trigger_no_active == string.Empty && trigger_no_passive == string.Empty)
            {
                trigger_no_active = trigger_yes_active;
                trigger_no_passive = trigger_yes_passive;
            }

            StartAnimation (manager);
			StartAnimation (targetPlayer);
            
			// When seated and refused, the action is cancelled right after the triggers fire.
			if (info.IsTag("butaca_idle") && !success)
            {
				manager.CancelCurrentAction ();
			}
		}

		if (!manager.root_animator_player.IsInTransition (0) && info.IsTag (animationTag) || info.IsTag("butaca_idle")) {
			didEnter = true;
		}
		// Relationship grows by deltaTime times Inc_relation each frame. For example, two seconds
		// with Inc_relation 0.5 adds about 1. Vendors, friends and the family characters get no
		// gain.
		if (didEnter) {
			if (!targetPlayer.sellsStuff && !manager.isFriend && !manager.isMom && !manager.isXaxa)
            {
				if (success && Game.instance.GetEngine().youtuber.currentFriendInteraction != null && Game.instance.GetEngine().youtuber.currentNPCResponse != null)
                {
					Game.instance.GetEngine().youtuber.IncreaseFriendLevelRelation(Game.instance.GetEngine().youtuber.currentFriendInteraction, Time.deltaTime * Game.instance.GetEngine().youtuber.currentNPCResponse.Inc_relation, false);
					Game.instance.GetEngine().youtuber.social_speed [YoutuberController.YoutuberAction.Interaction] = Game.instance.GetEngine().youtuber.currentNPCResponse.Inc_social_life;
				}
			}

			// Back in an idle pose after the animation, the action is cleared, which triggers the
			// switch to PS_Idle just below.
			if (info.IsTag("idle") || info.IsTag("drinkIdle")) {
				if (!manager.root_animator_player.IsInTransition (0)) {
					manager.currentAction = EPlayerActions.PA_None;
				}
			}
		}

		if (manager.currentAction != associatedAction) {
			manager.ChangeState (EPlayerStates.PS_Idle);
		}
	}
}
