/*
 * Drives a character using a mobile object on which a video may be recorded. Entering claims the
 * object and, from idle or walk, starts the in animation. Once the animator has settled, OnUpdate
 * keeps going while the action is still PA_UseMobile and otherwise drops to idle. For a non-friend
 * it swaps to the object's camera once during recording and opens the genre mini-game when
 * recording comes next. OnExitState restores the camera, frees the object and closes any open
 * mini-game.
 */
using UnityEngine;

public class PlayerUseMobileState : BasePlayerState
{
	TObject tObject;
	bool onceGenericCameraChange;

	public PlayerUseMobileState(PlayerStateManager m) : base(m)
	{
	}

	public override void OnEnterState()
	{
		onceGenericCameraChange = false;
		tObject = manager.currentOrderQueue.targetObject;
		tObject.isBeingUsed = true;
		manager.currentObject = tObject;

		if(manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
		{
			manager.AnimatorSetBool("play_mobile", true);
			manager.AnimatorSetTrigger("mobile_in");
		}
	}

	public override void OnExitState()
	{
		// The main camera comes back only if OnUpdate swapped it, as tracked by
		// onceGenericCameraChange.
		if(!manager.isFriend && onceGenericCameraChange)
			Game.instance.cameras.SetMainCamera();

		tObject.isBeingUsed = false;

		// An open mini-game ends the recording step: closing it moves the working video to its
		// next step, and the engine is told unless the order queue exists and is inactive.
		if(!manager.isFriend && MiniGameController.currentMiniGame != null && MiniGameController.currentMiniGame.gameObject.activeSelf)
		{
			MiniGameController.CloseCurrentMinigame();
			Engine.Get().GetCurrentWorkingVideo(manager.youtuberID).NextStep();
			if(manager.isFriend || manager.currentOrderQueue == null || manager.currentOrderQueue.isActive)
				Engine.Get().OnVideoStateChanged(manager.youtuberID);
		}
	}
	
	public override void OnUpdate()
	{
		// Only rotation follows trStart here; the position stays where the walk ended.
		Quaternion r = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
		manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, r, Time.deltaTime * 10f);
		AnimatorStateInfo dinfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		if(!dinfo.IsTag("in") && !dinfo.IsTag("out") && !manager.root_animator_player.IsInTransition(0))
		{
			if(manager.currentAction == EPlayerActions.PA_UseMobile)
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
