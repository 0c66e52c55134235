/*
 * Gift box that, while the delivery system state is 0, opens a menu with an open entry and, for a
 * game delivery with the unboxing talent unlocked, an unboxing video entry. Entries carry their
 * own ids, 1 for open and 0 for unboxing, and OnActionClicked branches on them. Unboxing builds a
 * game-unboxing video and swaps any create-video order of the first player for a new one that
 * targets this box. The box also supplies its own webcam controller for that recording.
 */
using UnityEngine;
using System.Collections.Generic;

public class TBoxGift : TActionObject
{
	public BoxPresent box;
	public CameraWebCamRealtimeRT cameraWebUnboxing;
	List<EOrderActions> actions;

	public override void Start()
	{
		base.Start();
		literalName = LocaleManager.getLiteral("regalo");
	}
	
	public override void ClickedObject(Vector3 world)
	{
		base.ClickedObject(world);

		// In any other delivery state the click only clears the menu.
		if (Game.instance.GetEngine().deliverySystem.state == 0)
		{
            List<bool> interactable = new List<bool>();
            List<UICircularMenu.MenuData> myBools = new List<UICircularMenu.MenuData>();
            myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_BoxOpen"), 1));

            //Unboxing
            if (Game.instance.GetEngine().deliverySystem.currentItem != null && 
                Game.instance.GetEngine().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.GAME && 
                Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.Unboxing))
            {
                VideoMaker work = Engine.Get().GetMyYoutuberWorkingVideo();
                // Unboxing is offered when no video is in progress, or when the current one's
                // status allows a new video.
                if (work == null || VideoMaker.CanCreateNewVideo(work.status))
                {
                    myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("video_type_game_unboxing"), 0));
                }
            }

            UISpawner.CreateMenu(world, myBools.ToArray(), OnActionClicked, this);
        }
	}

	void OnActionClicked(int index)
	{
		NotClickedObject();

        if (index == -1)
            return;

		if (index == 0)
		{
			int gameRef = Game.instance.GetEngine().deliverySystem.currentItem.referenceDataGame;
			DAO.Gaming_game game = GamingGameLibraryDAO.GetGameForID (gameRef);
			VideoMaker newVideo = new VideoMaker(VideoMaker.VideoType.Game_Unboxing, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, Engine.Get().youtuber.GetID(), game);
			Game.instance.GetEngine().videoMaker.Add(newVideo);
			// The new video is advanced one step right after it is added to the engine's video
			// list.
			newVideo.NextStep();
			// Both a queued and a running create-video order are cancelled before the new one is
			// enqueued, so the unboxing video gets the player's only video order.
			OrderQueue order = Game.instance.player[0].actionQueue.Find(a => a.order == EOrderActions.OA_CreateVideo);
			if (order != null)
				Game.instance.player[0].CancelCurrentAction(order.id);
            if (Game.instance.player[0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_CreateVideo)
                Game.instance.player[0].CancelCurrentAction(-1);
			
			OrderQueue newAction = new OrderQueue(EOrderActions.OA_CreateVideo, Game.instance.player[0], this);
			newAction.playerIsActive = true;
			Game.instance.player[0].EnqueueAction(newAction);
		}

		if (index == 1)
		{
			Game.instance.box.Open();
		}
	}

	public override CameraWebCamRealtimeRT GetCameraWebcamController()
	{
		return cameraWebUnboxing;
	}
}
