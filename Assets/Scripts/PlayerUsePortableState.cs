/*
 * Drives a character using a portable console shared through a use queue. Entering queues the
 * character and asks the object, or a used console in its group, for the next user. When someone
 * else holds it, a friend gives up, a holder in an Auto state keeps it while the newcomer gets a
 * popup, and otherwise the newcomer takes over unless it is a collaborator. Once the idle_portable
 * clip is playing, OnUpdate handles the recording camera and mini-game. OnExitState leaves the
 * queue and closes any open mini-game.
 */
using UnityEngine;

public class PlayerUsePortableState : BasePlayerState
{
	TObject tObject;
	bool onceGenericCameraChange;
	bool started;

	public PlayerUsePortableState(PlayerStateManager m) : base(m)
	{
	}

	/// <summary>
	/// A no-op callback, so the popup's answer is ignored.
	/// </summary>
	static UIGenericPopup.delegate_Result adt = delegate (bool ok) {
	};

	public override void OnEnterState()
	{
		onceGenericCameraChange = false;
		started = false;
		tObject = manager.currentOrderQueue.targetObject;
		manager.currentObject = tObject;
		tObject.AddToUseQueue(manager);

		PlayerStateManager manager_use = null;
		if(manager.currentOrderQueue != null)
		{
			// The console's own queue is asked first; a used console in the same group decides
			// only when that queue gives no user.
			manager_use = tObject.NextUser();
			
			if(manager_use == null)
			{
				TObject group_object = Game.instance.GetUsedConsoleInGroup(manager, (tObject as TGenericConsole));
				if(group_object != null)
					manager_use = group_object.NextUser();
			}
		}
		if(manager_use != null && manager_use != manager)
		{
			if(manager.isFriend)
			{
				manager.CancelCurrentAction();
				return;
			}
			else if(manager_use.currentStateEnum.ToString().Contains("Auto"))
			{
				UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working_youtuber_title"),
				                                       LocaleManager.getLiteral("_computer_working_youtuber_des"),
				                                       Narrativa.GetOldMeController(), adt);
				
				// The player's own create-video order is paused rather than cancelled; friends,
				// collaborators and any other order are cancelled.
				if(manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && !manager.isFriend && !manager.isCollaborator)
					manager.PauseCurrentAction();
				else
					manager.CancelCurrentAction();
				manager.ChangeState(EPlayerStates.PS_Idle);
				return;
			}
			else
			{
				// A regular character takes the console by cancelling the holder's action, while a
				// collaborator yields and goes idle.
				if(!manager.isCollaborator)
					manager_use.CancelCurrentAction();
				else
				{
					manager.currentAction = EPlayerActions.PA_None;
					manager.ChangeState(EPlayerStates.PS_Idle);
					return;
				}
			}
		}
		
		// The early returns above skip this, so isBeingUsed stays false and OnUpdate never places
		// the console for that entry.
		manager.AnimatorSetTrigger("portable_in");
		tObject.isBeingUsed = true;
	}

	public override void OnExitState()
	{
		if(onceGenericCameraChange)
			Game.instance.cameras.SetMainCamera();

		tObject.isBeingUsed = false;
		tObject.RemoveFromQueue(manager);

		if(!manager.isFriend && MiniGameController.currentMiniGame != null && MiniGameController.currentMiniGame.gameObject.activeSelf)
		{
			MiniGameController.CloseCurrentMinigame();
			Game.instance.GetEngine().GetCurrentWorkingVideo(manager.youtuberID).NextStep();
			if(manager.isFriend || manager.currentOrderQueue == null || manager.currentOrderQueue.isActive)
				Game.instance.GetEngine().OnVideoStateChanged(manager.youtuberID);
		}
	}
	
	public override void OnUpdate()
	{
		// Places the console once per entry, after OnEnterState has marked the object used.
		if(!started && tObject.isBeingUsed)
		{
			Game.instance.SetConsoleOntheTable((tObject as TGenericConsole));
			started = true;
		}

		Vector3 v = (tObject as TActionObject).trStart.position;
		manager.transform.position = Vector3.Lerp(manager.transform.position, v, Time.deltaTime * 10f);
		Quaternion r = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
		manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, r, Time.deltaTime * 10f);

		AnimatorStateInfo dinfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		// Camera and mini-game work waits until the idle_portable clip plays without a transition.
		if(dinfo.IsTag("idle_portable") && !manager.root_animator_player.IsInTransition(0))
		{
			if(manager.currentAction == EPlayerActions.PA_UsePortable)
			{
				if(manager.isFriend)
					return;

				if(!onceGenericCameraChange && tObject is TActionObject && (tObject as TActionObject).goCameraWhenUsed
					&& manager.youtuber.action == YoutuberController.YoutuberAction.Recording)
				{
					onceGenericCameraChange = true;
					Game.instance.cameras.SetCamera((tObject as TActionObject).goCameraWhenUsed.GetComponent<Camera>());
				}
				
				if(manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
				{
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
					// The device's game is recorded as the mini-game of its genre; its end moves the video on.
					MiniGameController.ShowMiniGame(MiniGameController.GetMiniGameByGenre((GamingGameLibraryDAO.GamingGameGenre)Game.instance.GetEngine().GetCurrentWorkingVideo(manager.youtuberID).game.Id_genre));
				}
			}
			else
			{
				manager.ChangeState(EPlayerStates.PS_Idle);
			}
		}
	}
}
