/*
 * Runs a two-player tablet session between a player and its targetPlayer, using the same entry,
 * positioning and start logic as the portable duo. Entry queues the player on the object and
 * resolves a conflicting user on it or on a console in use in the same group. Each update slides
 * the player to its active or passive spot and re-orders the partner into PS_PlayTabletDuo as the
 * passive side. When both are facing their spots and ready, "play_tablet_duo" fires on both. One
 * difference: a collaborator who meets a third user is sent straight to Idle with its action
 * cleared instead of cancelling.
 */
using UnityEngine;

public class PlayerPlayTabletDuo : BasePlayerState
{
	private TObject tObject;
	bool IAmActive = true;
	bool onceGenericCameraChange;
	bool started;
	private PlayerStateManager targetPlayer;

	public PlayerPlayTabletDuo(PlayerStateManager m) : base(m)
	{
		
	}

	/// <summary>
	/// Gives the partner an order that wants PS_PlayTabletDuo on the same object with this player
	/// as target. It also sets the partner's action to PA_PlayTabletDuo, the value OnUpdate checks
	/// before falling back to Idle.
	/// </summary>
	void DoItWithMe()
	{
		OrderQueue oq = new OrderQueue(EOrderActions.OA_None,targetPlayer,tObject);
		oq.wantedState = EPlayerStates.PS_PlayTabletDuo;
		oq.playerIsActive = false;
		oq.targetPlayer = manager;
		
		targetPlayer.playerIsActive = false;
		targetPlayer.targetPlayer = manager;
		targetPlayer.currentOrderQueue = oq;
		
		targetPlayer.currentAction = EPlayerActions.PA_PlayTabletDuo;
	}

	public override void OnEnterState()
	{
		started = false;
		onceGenericCameraChange = false;
		tObject = manager.currentOrderQueue.targetObject;

		manager.currentObject = tObject;

		targetPlayer = manager.targetPlayer;

		// Queued before NextUser is read, so finding this player as next user is not a conflict.
		tObject.AddToUseQueue(manager);

		PlayerStateManager playerWhoInteracts = null;
		if(manager.currentOrderQueue!=null && manager.currentOrderQueue.targetObject!=null)
		{
			playerWhoInteracts = tObject.NextUser();
            if (playerWhoInteracts == null)
            {
                TObject obj = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject);
                if (obj != null)
                {
                    playerWhoInteracts = obj.NextUser();
                }
            }
		}
		
		// A user other than this pair holds the console. A friend cancels. An "Auto" state wins
		// with a popup. A non-collaborator pauses that user.
		if(playerWhoInteracts!=null && playerWhoInteracts!=targetPlayer && playerWhoInteracts!=manager	)
		{
			if(manager.isFriend)
			{
				manager.CancelCurrentAction();
				return;
			}
			else if(playerWhoInteracts.currentStateEnum.ToString().Contains("Auto"))
			{
				UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working_youtuber_title"),LocaleManager.getLiteral("_computer_working_youtuber_des"),Narrativa.GetOldMeController(),delegate(bool ok){});
				// Only a non-friend's OA_CreateVideo order is paused; anything else is cancelled
				// before going Idle.
				if(manager.currentOrderQueue.order==EOrderActions.OA_CreateVideo && !manager.isFriend)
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
                    // Unlike the portable duo, the action is cleared directly and Idle entered
                    // without CancelCurrentAction.
                    manager.currentAction = EPlayerActions.PA_None;
                    manager.ChangeState(EPlayerStates.PS_Idle);
                    return;
                }

				
			}
		}

		manager.root_animator_player.SetBool("isActive", manager.playerIsActive);
		tObject.isBeingUsed = true;
		// Fixes for this session whether the player uses trStart or trDuoPassive.
		IAmActive = manager.playerIsActive;
	}


	public override void OnExitState()
	{
		
		tObject.isBeingUsed = false;
            
	    tObject.RemoveFromQueue(manager);

		// A non-friend resets the partner's action, so the partner no longer matches the tablet
		// duo.
		if(targetPlayer!=null && !manager.isFriend)
		{
			targetPlayer.currentAction = EPlayerActions.PA_None;
		}
	}

	public override void OnUpdate()
	{

		//Quieres playear
		//Has de interactuar con tu target X
		
		Vector3 trStartPos = IAmActive ? ((tObject as TGenericConsole).trStart.position) : ((tObject as TGenericConsole).trDuoPassive.position);
		
		// Eases toward the spot: each frame moves deltaTime × 10 of the remaining gap. At 30 fps
		// that is about a third.
		manager.transform.position = Vector3.Lerp(manager.transform.position, trStartPos,Time.deltaTime * 10f);
		
		// Before start, a non-friend keeps re-ordering the partner each frame unless its action is
		// PA_PlayConsoleDuo.
		if(!started && !manager.isFriend)
		{
            if (targetPlayer.currentAction != EPlayerActions.PA_PlayConsoleDuo)
            {
                DoItWithMe();
            }
		}

		AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		Quaternion targetR = Quaternion.LookRotation(IAmActive ? 
		                                             ((tObject as TActionObject).trStart.forward) : 
		                                             ((tObject as TGenericConsole).trDuoPassive.forward));

		// All four checks are needed. The duo starts only once, after the rotation finishes and
		// both sides are ready.
		if(!started && 
		   RotateUpdate(targetR) && 
		   ReadyToStartDuo() && 
		   targetPlayer.currentState.ReadyToStartDuo())
		{
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
            manager.AnimatorSetTrigger("play_tablet_duo");
			targetPlayer.AnimatorSetTrigger("play_tablet_duo");
			started = true;
		}

		if(animatorStateInfo.IsTag("playing_tablet_duo") && started)
		{
			// Clearing the trigger once "playing_tablet_duo" is reached stops it firing again. A
			// non-friend youtuber then jumps to Recording if that is next.
			manager.AnimatorResetTrigger("play_tablet_duo");
			if(!manager.isFriend)
				if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
				{
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
				}
		}

		if(manager.currentAction!=EPlayerActions.PA_PlayTabletDuo)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}
}
