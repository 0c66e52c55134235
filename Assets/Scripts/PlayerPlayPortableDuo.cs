/*
 * Runs a two-player portable-console session for a player and the partner in manager.targetPlayer.
 * On entry the player joins the object's use queue and looks for another user outside the pair,
 * either on this object or on a console in use in the same group. Depending on who that user is,
 * it backs off, yields to an automatic session, or pauses the other user. Each update moves the
 * player to its spot and keeps ordering the partner into the same duo as the passive player. When
 * both are turned and ready, the shared animation starts on both. Exit releases the object and
 * clears the partner's action.
 */
using UnityEngine;

public class PlayerPlayPortableDuo : BasePlayerState
{
	private TObject tObject;
	bool IAmActive = true;
	bool onceGenericCameraChange;
	bool started;
    private PlayerStateManager targetPlayer;

    private int cont;

	public PlayerPlayPortableDuo(PlayerStateManager m) : base(m)
	{
		
	}

	/// <summary>
	/// Builds an order for the partner that wants this same state on the same object, with the
	/// partner passive and this player as its target. The partner's currentAction is then set to
	/// the exact value this state's OnUpdate requires to stay entered.
	/// </summary>
	void DoItWithMe()
	{
		OrderQueue oq = new OrderQueue(EOrderActions.OA_None,targetPlayer,tObject);
		oq.wantedState = EPlayerStates.PS_PlayPortableDuo;
		oq.playerIsActive = false;
		oq.targetPlayer = manager;
		
		targetPlayer.playerIsActive = false;
		targetPlayer.targetPlayer = manager;
		targetPlayer.currentOrderQueue = oq;

		targetPlayer.currentAction = EPlayerActions.PA_PlayPortableDuo;
	}

	public override void OnEnterState()
	{
		started = false;
		onceGenericCameraChange = false;
		tObject = manager.currentOrderQueue.targetObject;

		manager.currentObject = tObject;

		targetPlayer = manager.targetPlayer;

		// Joining the queue first means NextUser below can return this player itself, and the
		// conflict check treats that as no conflict.
		tObject.AddToUseQueue(manager);
		PlayerStateManager playerWhoInteracts = null;
		if(manager.currentOrderQueue!=null && tObject!=null)
		{
			playerWhoInteracts = tObject.NextUser();
            // If nobody is queued on this object, the next user of a console already in use in the
            // same group counts as the occupant instead.
            if (playerWhoInteracts == null)
            {
                TObject obj = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject);
                if (obj != null)
                {
                    playerWhoInteracts = obj.NextUser();
                }
            }
		}

		// A third user holds the console. A friend backs off. An automatic session (a state name
		// containing "Auto") wins and shows a popup. Otherwise a non-collaborator pauses that
		// user, and a collaborator cancels its own action.
		if(playerWhoInteracts!=null && playerWhoInteracts!=targetPlayer && playerWhoInteracts!=manager	)
		{
			if(manager.isFriend)
			{
				manager.CancelCurrentAction();
				return;
			}
			else if (playerWhoInteracts.currentStateEnum.ToString().Contains("Auto"))
            {
                UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working_youtuber_title"), LocaleManager.getLiteral("_computer_working_youtuber_des"), Narrativa.GetOldMeController(), delegate (bool ok) { });
                // A non-friend's video-creation order is paused rather than cancelled; any other
                // order is cancelled.
                if (manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && !manager.isFriend)
                {
                    manager.PauseCurrentAction();
                }
                else
                {
                    manager.CancelCurrentAction();
                }
                manager.ChangeState(EPlayerStates.PS_Idle);
                return;
            }
			else
			{
                if (!manager.isCollaborator)
                {
                    playerWhoInteracts.PauseCurrentAction();
                }
                else
                {
                    manager.CancelCurrentAction();
                    return;
                }
				
			}
		}

		manager.root_animator_player.SetBool("isActive", manager.playerIsActive);
		tObject.isBeingUsed = true;
		// Read once on entry. It picks the active spot (trStart) or the passive spot
		// (trDuoPassive) for the whole session.
		IAmActive = manager.playerIsActive;
	}


	public override void OnExitState()
	{
		tObject.isBeingUsed = false;

		tObject.RemoveFromQueue(manager);

		if(targetPlayer!=null && !manager.isFriend)
		{
			targetPlayer.currentAction = EPlayerActions.PA_None;
		}
	}

	public override void OnUpdate()
	{
		//Quieres playear
		//Has de interactuar con tu target X

		
		Vector3 trStart = IAmActive ? ((tObject as TGenericConsole).trStart.position) : ((tObject as TGenericConsole).trDuoPassive.position);
		
		// Eases toward the spot with t = deltaTime × 10. At 60 fps, t is about 0.17, so each frame
		// covers roughly a sixth of the remaining distance.
		manager.transform.position = Vector3.Lerp(manager.transform.position, trStart,Time.deltaTime * 10f);
		

		// Until the duo starts, a non-friend re-issues the partner's order every frame unless the
		// partner's action is PA_PlayConsoleDuo.
		if(!started && !manager.isFriend)
		{
            if (targetPlayer.currentAction != EPlayerActions.PA_PlayConsoleDuo)
            {
                DoItWithMe();
            }
		}

		AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		
		Quaternion targetR = Quaternion.LookRotation(IAmActive ? ((tObject as TActionObject).trStart.forward) : ((tObject as TGenericConsole).trDuoPassive.forward));

		// Starts only after this player faces the spot and both players report ReadyToStartDuo.
		// The same trigger then goes to both so their animations begin together.
		if (!started && RotateUpdate(targetR) && ReadyToStartDuo() && targetPlayer.currentState.ReadyToStartDuo())
		{
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
            manager.AnimatorSetTrigger("play_portable_duo");
			targetPlayer.AnimatorSetTrigger("play_portable_duo");
			started = true;
		}

		if(animatorStateInfo.IsTag("playing_portable_duo") && started)
		{
			// The trigger is cleared once the duo animation plays, so it cannot fire again.
			manager.AnimatorResetTrigger("play_portable_duo");
			if (!manager.isFriend)
				if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
				{
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
				}
		}

		// Exit is driven from outside: any change of currentAction sends the player back to Idle.
		if(manager.currentAction!=EPlayerActions.PA_PlayPortableDuo)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}
}
