/*
 * Handles clicks on another character by building a radial menu of context actions and routing the
 * chosen entry to the engine. ClickedObject chooses the source of the entries. Clicking the
 * selected youtuber can offer a vlog in photocall and fair scenes. Any other character gets seller
 * options if it sells things, otherwise friend options drawn from the npc_cross_actions table plus
 * fixed numeric ids. The menu callback maps those fixed ids to dedicated flows and casts any other
 * id to a FriendData.EFriendActions. RecordInterview and RecordVLog each register a VideoMaker
 * with the engine, drop any queued or running video-creation order of the first player, and
 * enqueue a new one.
 */
using UnityEngine;
using System.Collections.Generic;
using DAO;

public class TPlayer : TActionObject
{
	/// <summary>
	/// Character this clickable stands for; its youtuber id, floor, flags and webcam rigs drive
	/// most menu decisions below.
	/// </summary>
	public PlayerStateManager targetPlayer;
	/// <summary>
	/// Friendship record for targetPlayer, fetched again on each click on a non-selected character
	/// and passed to the npc.PerformAction calls from the menu; it may be null, and then the seller
	/// or empty menu path is taken.
	/// </summary>
	private Friend_data friend;
	/// <summary>
	/// Entries for the current click, rebuilt on each ClickedObject and filled by the Create*Menu
	/// helpers before they reach UISpawner.
	/// </summary>
	private List<UICircularMenu.MenuData> items;

	/// <summary>
	/// Picks one of targetPlayer's webcam rigs from the type of the video that the engine's active
	/// youtuber is making, not the target's video. Vlog and Game_Unboxing have their own rigs and
	/// any other type uses the interview rig. Returns null when there is no target or no working
	/// video.
	/// </summary>
	public override CameraWebCamRealtimeRT GetCameraWebcamController()
	{
        if (targetPlayer == null)
        {
            return null;
        }
		VideoMaker maker = Engine.Get().GetCurrentWorkingVideo(Engine.Get().youtuber.GetID());
		if (maker == null)
		{
			return null;
		}
		if (maker.videoType == VideoMaker.VideoType.Vlog)
		{
			return targetPlayer.cameraWebVlog;
		}
		else if (maker.videoType == VideoMaker.VideoType.Game_Unboxing)
		{
			return targetPlayer.cameraWebUnboxing;
		}
		else
		{
			return targetPlayer.cameraWebInterview;
		}
	}

	public override void ClickedObject (Vector3 world)
	{
        // The click is ignored when the selected youtuber can't act, when the target is above the
        // active floor, when it is a technician, or while it carries an AI_Talk component.
        if (!Engine.Get().IsSelectedYoutuberInteractable())
        {
            return;
        }
        if (targetPlayer.currentFloor > Game.instance.currentActiveFloor)
        {
            return;
        }
        if (targetPlayer.isTechnician)
        {
            return;
        }

        if (targetPlayer != null && targetPlayer.GetComponent<AI_Talk>() != null)
        {
            return;
        }

		// Base handling runs only after every guard, so a rejected click never reaches it.
		base.ClickedObject (world);

		items = new List<UICircularMenu.MenuData> ();
		items.Clear ();

		// Clicking the selected youtuber offers actions on itself; anyone else gets the seller or
		// friend menu.
		if (targetPlayer.youtuberID == Engine.Get ().youtuberSelected) {
            if (Loader.ActualScene == Loader.Escenario.Photocall_Cine ||
                Loader.ActualScene == Loader.Escenario.Photocall_Present ||
                Loader.ActualScene == Loader.Escenario.Feria1 ||
                Loader.ActualScene == Loader.Escenario.Feria2 ||
                Loader.ActualScene == Loader.Escenario.Feria3)
            {
				// The vlog entry needs a photocall or fair scene and the unlocked Vlog progress
				// element. It appears at most once per character, because RecordVLog sets
				// hasDoneVlog.
				bool can_record_vlog = Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.Vlog);
				if ( can_record_vlog )
                {
                    if (targetPlayer.hasDoneVlog == false)
                    {
					    items.Add (new UICircularMenu.MenuData (LocaleManager.getLiteral ("_record_vlog"), 0));
                    }
				}
			} else if (Loader.IsInHouse()){
			}

			// No menu opens when nothing applies, for example once the vlog is already done here.
			if( items.Count > 0 ){
				UISpawner.CreateMenu (world, items.ToArray (), new UICircularMenu.OnItemClicked (ClickedPlayerChar), this);
			}

		} else {
			Debug.Log ("ispro = " + targetPlayer.youtuber.data.Is_professional);
			// A friend interaction still in progress is saved before friend is fetched again and a
			// new menu can start another one.
			if (Game.instance.GetEngine().youtuber.currentFriendInteraction != null)
			{
				Game.instance.GetEngine().youtuber.currentFriendInteraction.Save();
			}

			friend = FriendData.GetByYoutuber (targetPlayer.youtuberID);

			// Selling takes precedence over friendship. A character with no friend record goes to
			// CreateMyselfMenu, which adds no entries.
			if ( targetPlayer.sellsStuff ) {
				CreateSellerMenu ();
			} else if (friend != null) {
				CreateNormalYoutuberMenu ();
			} else {
				CreateMyselfMenu ();
			}

			// Decodes menu ids. The fixed numbers match the ones added by CreateSellerMenu and
			// CreateNormalYoutuberMenu. NotClickedObject runs first, so the selection is released
			// whatever the choice.
			UISpawner.CreateMenu (world, items.ToArray (), (index) => {
				NotClickedObject ();

				if (index == 995) { //Hacer entrevista a NPC
					RecordInterview ();
				} else if (index == 906) { //Check video and publish
					Engine.Get().tutorial.CompleteObjective( TutorialState.EObjective.SeleccionarColaborador );
					// Opens the result of the target's working video, the one
					// canCheckPendingVideoToPublish found pending.
					VideoMaker vm = Engine.Get().GetCurrentWorkingVideo( targetPlayer.youtuber.GetID() );
					UIController.instance.ShowVideoResult( vm );
				} else if (index == 999) { //getout
					// Sets exitNow on the character's AI_Base; a character without one is left
					// alone.
					AI_Base ap = targetPlayer.gameObject.GetComponent<AI_Base> ();
					if (ap != null) {
						ap.exitNow = true;
					}
				} else if (index == 998) { //Ask about the game's presentation
					// Ids 998, 997, 900 and 901 all start a Talk action, and only the talk subject
					// differs: game presentation, general market, retro console or retro game.
					Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.GamePresentation); 
				} else if (index == 997) { //Buy something from market
					Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.BlackMarket); 
				} else if (index == 900) { //Buy something from market: retro machine type
					Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.BlackMarketConsole);  
				} else if (index == 901) { //Buy something from market: retro game type
					Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.BlackMarketGame);  
				} else if (index == 800) { //record colaborative
					// Collaborative recording does nothing if the target is already leaving the
					// house.
					if (targetPlayer.currentAction != EPlayerActions.PA_ExitHouse)  { 
						Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.Multiplayer);  
					}
				} else if (index == 801) { //record colaborative, select as preferred for next time
					// Clears the pending multiplayer flag. It then queues a collection order for
					// the first player on the first TCollectionGames in the scene, carrying the
					// collaborator's id.
					UIGamesCollection.MultiplayerGamePending = false;
					Game.instance.player[0].EnqueueAction (new OrderQueue (EOrderActions.OA_Collection, Game.instance.player[0], Game.instance.tObjects.Find ((o) => {
						return o is TCollectionGames;
					}), targetPlayer.youtuber.GetID ()));
					Engine.Get().tutorial.CompleteObjective( TutorialState.EObjective.SeleccionarColaborador );					
				} else if (index == 802) {
				} else if (index == 803) { //fire
					// Firing first fetches the collaborator's photo for a confirmation popup, and
					// StopColaboration runs only when the player answers OK.
					Game.instance.youtubeGen.GetPhoto (targetPlayer.youtuber, (s, data) => {
						UIController.instance.ShowGenericPopupBi (LocaleManager.getLiteral (targetPlayer.youtuber.name), 
							LocaleManager.getLiteral ("_are_you_firing_me"), 
							s, (ok) => {
								if (ok) {
									Engine.Get().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.StopColaboration, this, friend, PlayerTalkState.ETalkSubject.None);
								}
						});
					}, null);
				} else if (index == 804) { //coursing
					// Only one course per youtuber: if one is active a notice is shown. Otherwise
					// the target is stored in courses.youtuberCourse before the Courses screen
					// opens.
					if (Engine.Get().courses.GetIsCourseActive (targetPlayer.youtuberID)) {
						UIController.instance.ShowGenericPopupHomoYoutuber (LocaleManager.getLiteral ("_already_coursing"), 
							LocaleManager.getLiteral ("_already_coursing_desc"), 
							Narrativa.GetOldMeController(), (ok) => {
							});
					} else {
						Engine.Get ().courses.youtuberCourse = targetPlayer.youtuberID;
						UIController.instance.ShowScreen (UIController.EPopup.Courses);
					}
				} else if (index == 805) { //accept coursing
					UIController.instance.ShowScreen (UIController.EPopup.CourseResults);
				} else if (index == 1111){ //see profile
					((UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats]).SetYoutuber(targetPlayer.youtuber);
					UIController.instance.ShowScreen(UIController.EPopup.Stats);
				} else { //talk
					// Any other id is the numeric value of a FriendData.EFriendActions, as added
					// from the cross_actions rows.
					FriendData.EFriendActions action = (FriendData.EFriendActions)index;
					if (Game.instance.GetEngine().eventController != null && action == FriendData.EFriendActions.Talk)
					{
						// At parties a Talk picks a random subject. A rnd up to 0.4 gives Game, up
						// to 0.7 gives Platform, and above that gives Channel, about 40/30/30
						// percent; for example rnd 0.55 gives Platform. The early return skips the
						// talk counter below.
						if (Game.instance.isPartyOutside || Game.instance.isParty){
							float rnd = UnityEngine.Random.Range(0f, 1f);
							if (rnd <= 0.4f){
								Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.Game);
							} else if (rnd <= 0.7f) {
								Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.Platform);
							} else {
								Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, FriendData.EFriendActions.Talk, this, friend, PlayerTalkState.ETalkSubject.Channel);
							}
							 
							return;
						}
					}

					
					
					if (action == FriendData.EFriendActions.Talk)
					{
						// Outside parties a Talk has no subject. dictTalks counts talks per
						// youtuber id: the first talk stores 0 and each later one adds 1, so the
						// third talk leaves 2.
						Game.instance.player[0].talkSubject = PlayerTalkState.ETalkSubject.None;
						//Add npc and level 0 if not introduced already to talk
						if (Game.instance.GetEngine().eventController != null) {
							if (!Game.instance.GetEngine().eventController.dictTalks.ContainsKey(targetPlayer.youtuber.GetID())){
								Game.instance.GetEngine().eventController.dictTalks.Add(targetPlayer.youtuber.GetID(), 0);
							} else {
								Game.instance.GetEngine().eventController.dictTalks[targetPlayer.youtuber.GetID()] = Game.instance.GetEngine().eventController.dictTalks[targetPlayer.youtuber.GetID()] + 1;
							}
						}
					}
					
					// AskColaboration opens the target's profile screen instead of running an
					// action; every other action goes through npc.PerformAction.
					if (action == FriendData.EFriendActions.AskColaboration){
						((UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats]).SetYoutuber(targetPlayer.youtuber);
						UIController.instance.ShowScreen(UIController.EPopup.Stats);
					} else {
						Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], targetPlayer, action, this, friend, PlayerTalkState.ETalkSubject.None);
					}
				}
			}, this);
		}
	}

	void OnDestroy ()
	{
		// Closes the open radial menu only if this object created it, so a destroyed character
		// leaves no menu bound to it. Menus owned by other objects stay open.
		UICircularMenu menu = UISpawner.GetActiveMenu ();
		if (menu == null) {
			return;
		}
		if (menu.queEs == this) {
			UISpawner.RemoveMenu (-1);
		}
	}

	/// <summary>
	/// Sets up an interview on the Gaming channel for the active youtuber with the target as
	/// interviewee. It makes this the pending maker, registers it and advances it to recording
	/// before the order is queued.
	/// </summary>
	private void RecordInterview(){
		VideoMaker maker = new VideoMaker (VideoMaker.VideoType.Interview, (int)ChannelDAO.getChannel (ChannelDAO.ChannelType.Gaming).Id, (long)Engine.Get ().youtuber.GetID ());
		maker.CreateVideo (1f, 1, 1, 1, 0);
		Engine.Get ().pendingWorkingVideoMaker = maker;
		Game.instance.GetEngine ().videoMaker.Add (maker);
		maker.NextStep(); //record
		maker.collaborator = targetPlayer.youtuber;
		maker.data.Id_interviewed = targetPlayer.youtuber.GetID ();

		// Only one video-creation order is kept. A queued one is cancelled by its id, a running
		// one through -1, and then a fresh order aimed at the interviewee is queued with
		// playerIsActive set.
		OrderQueue existing = Game.instance.player [0].actionQueue.Find ((a) => {
			return a.order == EOrderActions.OA_CreateVideo;
		});

		if (existing != null) {
			Game.instance.player [0].CancelCurrentAction (existing.id);
		}

		if (Game.instance.player [0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_CreateVideo) {
			Game.instance.player [0].CancelCurrentAction (-1);
		}

		OrderQueue oq = new OrderQueue (EOrderActions.OA_CreateVideo, targetPlayer, this);
		oq.playerIsActive = true;
		Game.instance.player [0].EnqueueAction (oq);
	}

	/// <summary>
	/// Works like RecordInterview but for a vlog with no collaborator, and the new order targets
	/// the first player itself. hasDoneVlog is set first so the entry disappears from later menus.
	/// </summary>
	private void RecordVLog ()
	{
		targetPlayer.hasDoneVlog = true;
		VideoMaker maker = new VideoMaker (VideoMaker.VideoType.Vlog, (int)ChannelDAO.getChannel (ChannelDAO.ChannelType.Gaming).Id, (long)Engine.Get().youtuber.GetID ());
		Engine.Get().pendingWorkingVideoMaker = maker;
		maker.CreateVideo (1f, 1, 1, 1, 0);
		Game.instance.GetEngine ().videoMaker.Add (maker);
		maker.NextStep(); //record

		OrderQueue existing = Game.instance.player [0].actionQueue.Find ((a) => {
			return a.order == EOrderActions.OA_CreateVideo;
		});

		if (existing != null) {
			Game.instance.player [0].CancelCurrentAction (existing.id);
		}
		
		if (Game.instance.player [0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_CreateVideo) {
			Game.instance.player [0].CancelCurrentAction (-1);
		}
		Game.instance.player [0].EnqueueAction( new OrderQueue(EOrderActions.OA_CreateVideo, Game.instance.player[0], this ) );
	}

	/// <summary>
	/// Callback for the selected youtuber's own menu; only index 0, the vlog entry, does anything.
	/// </summary>
	private void ClickedPlayerChar(int index){
		NotClickedObject ();
		if (index == 0)
		{
			RecordVLog ();
		}
	}
	
	private void CreateSellerMenu(){
        // sellType 1 to 3 sells retro items: 1 and 3 can offer the console (900), and 2 and 3
        // offer a game for it (901). Any other sellType shows only the general market entry 997.
        if (targetPlayer.sellType >= 1 && targetPlayer.sellType <= 3)
        {
            // While the seller has no event minigame, its offers are listed directly. The console
            // entry appears only while GetRetroNotOwned still lists that console.
            if (targetPlayer.eventMinigameController.Count == 0)
            {
                string strGame = GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(targetPlayer.consoleForSell.Id));
                if (targetPlayer.sellType == 1 || targetPlayer.sellType == 3)
                {
                    List<DAO.Gaming_platform> lRetrosNotOwned = GamingPlatformDAO.GetRetroNotOwned();
                    DAO.Gaming_platform notOwned = lRetrosNotOwned.Find(r => r.Id == targetPlayer.consoleForSell.Id);
                    if (notOwned != null)
                    {
                        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_comprar_consola_name", "name", strGame), 900));
                    }
                }
                if (targetPlayer.sellType == 2 || targetPlayer.sellType == 3)
                {
                    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_comprar_juego_para", "name", strGame), 901));
                }
            }
            else
            {
                // Once a minigame exists, a single entry is shown with the id that matches the
                // first minigame's subject, defaulting to 997. It is labelled as reclaim when
                // HasCompletedMarketMiniMissions is true and as talk otherwise.
                EventMiniGameController emgc = targetPlayer.eventMinigameController[0];
                int menu_option_id = 997;
                if (emgc.subject == PlayerTalkState.ETalkSubject.BlackMarketConsole)
                {
                    menu_option_id = 900;
                }
                else if (emgc.subject == PlayerTalkState.ETalkSubject.BlackMarketGame)
                {
                    menu_option_id = 901;
                }

                if (targetPlayer.HasCompletedMarketMiniMissions() )
                {
                    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_disco_context_reclaim"), menu_option_id));
                }
                else
                {
                    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral(EOrderActions.OA_Talk.ToString()), menu_option_id));
                }
            }
        }
		else
		{
            if (targetPlayer.HasCompletedMarketMiniMissions())
            {
                items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_disco_context_reclaim"), 997));
            }
            else
            {
                items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral(EOrderActions.OA_Talk.ToString()), 997));
            }
		}
    }

    private void CreateNormalYoutuberMenu()
    {
        List<VideoMaker> lMakers = Engine.Get().videoMaker;
        bool playerIsWorking = false;
        // Inside the house the menu stays empty while any video of the active youtuber, or any
        // non-automatic video, is editing, recording or pending.
        foreach(VideoMaker vm in lMakers)
        {
            if (vm.data.Id_youtuber == Engine.Get().youtuber.GetID() || vm.data.Automatic == 0)
            {
                if (vm.status == VideoMaker.EState.Editing ||
                    vm.status == VideoMaker.EState.Recording ||
                    vm.status == VideoMaker.EState.Pending)
                {
                    playerIsWorking = true;
                    break;
                }
            }
        }
        if (playerIsWorking && Loader.IsInHouse())
        {
            return;
        }
        DAO.Npc_cross_actionss cross_actions = new DAO.Npc_cross_actionss();
        VideoMaker currentVideoNPC = Engine.Get().GetCurrentWorkingVideo(targetPlayer.youtuber.GetID());
        VideoMaker currentVideoPlayer = Engine.Get().GetCurrentWorkingVideo(Engine.Get().youtuber.GetID());
        // True when the target is making a video in the house that is past the point where a new
        // one can start and is not set to publish at once. It hides the relation actions,
        // collaborative recording and the collaborator options.
        bool videoReadyToPublishInvitingToOtherSceneLocation =
            currentVideoNPC != null &&
            Loader.IsInHouse() && targetPlayer.currentOrderQueue != null &&
            targetPlayer.currentOrderQueue.order == EOrderActions.OA_CreateVideo &&
            currentVideoNPC.data.Publish_asap == 0 &&
            !VideoMaker.CanCreateNewVideo(currentVideoNPC.status);

        // True when the target's own video is pending in the house and not set to publish at once;
        // it enables the 906 check-and-publish entry.
        bool canCheckPendingVideoToPublish =
            Loader.IsInHouse() &&
            currentVideoNPC != null &&
            currentVideoNPC.data.Id_youtuber == targetPlayer.youtuber.GetID() &&
            currentVideoNPC.status == VideoMaker.EState.Pending &&
            currentVideoNPC.data.Publish_asap == 0;

        if (!videoReadyToPublishInvitingToOtherSceneLocation)
        {
            // Relation actions come from npc_cross_actions rows for this relation with a non-zero
            // via. Via 1 rows are dropped during either party, via 2 rows are dropped outside
            // parties, and other via values pass both checks.
            cross_actions.GetBySqlStatement("select * from npc_cross_actions where via!=0 and relation={0}", (int)friend.Relation);
            for (int i = 0; i < cross_actions.Count; ++i)
            {
                //Comprobamos si se puede hablar
                if (Game.instance.isParty || Game.instance.isPartyOutside)
                {
                    if (cross_actions[i].Via == 1)
                        continue;
                }
                if (!Game.instance.isParty && !Game.instance.isPartyOutside)
                {
                    if (cross_actions[i].Via == 2)
                        continue;
                }

                //Ask party only from house (not disco, after party event)
                if ((EOrderActions)cross_actions[i].Action == EOrderActions.OA_AskParty)
                    if ((!Loader.IsInHouse() || !Game.instance.isParty) && 
                        ((Loader.ActualScene != Loader.Escenario.Barco && Loader.ActualScene != Loader.Escenario.Disco) || !Game.instance.isPartyOutside))
                        continue;

                // A negative level is clamped to 0 and written back to the record before the
                // threshold check.
                if (friend.Level < 0)
                {
                    friend.Level = 0;
                }
                // Available is a threshold on friend.Level relative to the next level, times 100.
                // A positive value is a minimum; a negative value is a maximum given by its
                // absolute value.
                if (cross_actions[i].Available >= 0)
                {
                    if (friend.Level / FriendData.GetNextLevel(friend) * 100 < cross_actions[i].Available)
                        continue;
                }
                else
                {
                    if (friend.Level / FriendData.GetNextLevel(friend) * 100 > Mathf.Abs(cross_actions[i].Available))
                        continue;
                }

                // Rows whose action has no order mapping, or maps to breaking a collaboration, are
                // dropped. In the cinema only Talk remains, and collaboration requests need
                // current_house of at least 2.
                EOrderActions orderAction = GetOrderForFriendAction((FriendData.EFriendActions)(int)cross_actions[i].Action);

                //No puede preguntar sobre colaborar cuando está en el cine
                if (Game.instance.place != null && Game.instance.place is Cine && orderAction != EOrderActions.OA_Talk)
                    continue;

                if (orderAction == EOrderActions.OA_BreakCol)
                    continue;

                if (orderAction == EOrderActions.OA_None)
                    continue;

                //No se puede pedir colaboraciones si aún no ha comprado una casa
                if (orderAction == EOrderActions.OA_AskCollaboration && Engine.Get().current_house < 2)
                    continue;

                // ColabYourNewPack is still listed when money is below 2, but its entry is marked
                // as not affordable.
                bool canAfford = true;
                if (cross_actions[i].Action == (long)FriendData.EFriendActions.ColabYourNewPack){
                    if (Game.instance.GetEngine().Money < 2f){
                        canAfford = false;
                    }
                }

                items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral(orderAction.ToString()), (int)cross_actions[i].Action, canAfford));
            }
        }

        if (canCheckPendingVideoToPublish && Loader.IsInHouse())
        {
            items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_player_pending_video_to_publish"), 906));
        }

        // Interviews are offered in photocall and fair scenes once unlocked, unless the target is
        // already in the convention interview state.
        bool can_record_interview = Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.VideoInterview);
        if (Loader.ActualScene == Loader.Escenario.Photocall_Cine ||
            Loader.ActualScene == Loader.Escenario.Photocall_Present ||
            Loader.ActualScene == Loader.Escenario.Feria1 ||
            Loader.ActualScene == Loader.Escenario.Feria2 ||
            Loader.ActualScene == Loader.Escenario.Feria3)
        {
            if (can_record_interview && targetPlayer.currentStateEnum != EPlayerStates.PS_InterviewConvention)
            {
                items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_record_interview"), 995));
            }
        }

        // Collaborative recording (800) needs the house, no working video of the player, the
        // LiveGamingFriend talent, the collaborator-selection tutorial step not active, and a
        // target that isn't leaving.
        if (!videoReadyToPublishInvitingToOtherSceneLocation && currentVideoPlayer == null && Loader.IsInHouse() && Engine.Get().talentController.gamingTalents.GetUnlockedValue
                    (TalentTreeGaming.TalentType.LiveGamingFriend) && !Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.SeleccionarColaborador) && targetPlayer.currentAction != EPlayerActions.PA_ExitHouse)
        {
            items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_record_colaborative"), 800));
        }

        // Collaborator options appear in the house for someone in the players list who isn't the
        // active youtuber, with neither video flag set. Course (804) and fire (803) are held back
        // during the collaborator-selection tutorial step.
        if (!canCheckPendingVideoToPublish && !videoReadyToPublishInvitingToOtherSceneLocation && Loader.IsInHouse() && Game.instance.IsInPlayers(targetPlayer.youtuberID) && targetPlayer.youtuberID != Engine.Get ().youtuber.GetID () &&
		    friend != null && (int)friend.Relation == (int)FriendData.EFriendRelation.Colaborator) {
			// Options only for colaborators
			items.Add (new UICircularMenu.MenuData (LocaleManager.getLiteral ("_select_youtuber_click"), 801));
			if ( !Engine.Get ().tutorial.IsActiveObjective( TutorialState.EObjective.SeleccionarColaborador ) ) {
                if (!Engine.Get().courses.GetIsCoursePending(targetPlayer.youtuberID))
                {
                    // A new course is offered only when no collaborator is coursing or has an
                    // active course, so at most one course runs across the team.
                    List<YoutuberController> lClbas = Engine.Get().collaborators.Get();
                    bool coursing = false;
                    foreach (YoutuberController yc in lClbas)
                    {
                        coursing |= yc.action == YoutuberController.YoutuberAction.Coursing;
                        coursing |= Engine.Get().courses.GetIsCourseActive(yc.GetID());
                    }

                    if (!coursing)
                    {
                        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_select_youtuber_course"), 804));
                    }
                }
                items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_fire_youtuber"), 803));
			}
		}

        // Course results (805) appear once this collaborator's course is pending, regardless of
        // the video flags above.
        if (Engine.Get().courses.GetIsCoursePending(targetPlayer.youtuberID) && Game.instance.IsInPlayers(targetPlayer.youtuberID) && targetPlayer.youtuberID != Engine.Get().youtuber.GetID() &&
            friend != null && (int)friend.Relation == (int)FriendData.EFriendRelation.Colaborator && !Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.SeleccionarColaborador))
        {
            items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_youtuber_course_ready"), 805));
        }

		bool playerIsUsingVideo = false;
		// Tracks whether the target's own video is busy, which hides the get-out entry.
		if ( currentVideoNPC != null && !VideoMaker.CanCreateNewVideo (currentVideoNPC.status)) {
			playerIsUsingVideo = true;
		}

        if (targetPlayer.hasGamePresentation && targetPlayer.timesTalkedInCurrentAppearence >= 3)
        {
            items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_special_action_ask_game"), 998));
        }

		if (Game.instance.isPartyOutside == false) {
			if ( Game.instance.place == null) {
				// Get out (999) is offered only outside places and outside parties. The target
				// must not be the current companion or lover, not married, not busy with a video,
				// not in the players list and not carrying AI_Talk.
				bool invitingToLocation = Game.instance.companionReference == targetPlayer || Game.instance.loverReference == targetPlayer;
                if (invitingToLocation == false && friend.Relation != (long)FriendData.EFriendRelation.Married && playerIsUsingVideo == false)
                {
                    if (Game.instance.IsInPlayers(targetPlayer.youtuberID) == false && targetPlayer.gameObject.GetComponent<AI_Talk>() == null)
                    {
                        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_get_out"), 999));
                    }
				}
			}
		}

		// Profile (1111) is always added, so the friend menu has at least one entry unless the
		// working check returned early.
		items.Add (new UICircularMenu.MenuData (LocaleManager.getLiteral("_ver_perfil"), 1111));
	}

	public void CreateMyselfMenu(){
	}

	/// <summary>
	/// Maps a friend action to the order whose name becomes the menu label key. Unmapped actions
	/// return OA_None, and the friend menu drops them.
	/// </summary>
	private EOrderActions GetOrderForFriendAction (FriendData.EFriendActions action)
	{
		if (action == FriendData.EFriendActions.AskDate) {
			return EOrderActions.OA_AskDate;
		} else if (action == FriendData.EFriendActions.AskEngage) {
			return EOrderActions.OA_AskEngage;
		} else if (action == FriendData.EFriendActions.AskSeriousRelation) {
			return EOrderActions.OA_AskRelation;
		} else if (action == FriendData.EFriendActions.Flirt) {
			return EOrderActions.OA_Flirt;
		} else if (action == FriendData.EFriendActions.Gift) {
			return EOrderActions.OA_Gift;
		} else if (action == FriendData.EFriendActions.Hug) {
			return EOrderActions.OA_Hug;
		} else if (action == FriendData.EFriendActions.Kiss) {
			return EOrderActions.OA_Kiss;
		} else if (action == FriendData.EFriendActions.StopColaboration) {
			return EOrderActions.OA_BreakCol;
		} else if (action == FriendData.EFriendActions.StopRelation) {
			return EOrderActions.OA_BreakRel;
		} else if (action == FriendData.EFriendActions.SuperKiss) {
			return EOrderActions.OA_SuperKiss;
		} else if (action == FriendData.EFriendActions.Talk) {
			return EOrderActions.OA_Talk;
        } else if (action == FriendData.EFriendActions.Dance)
        {
            return EOrderActions.OA_Dance;
        } else if (action == FriendData.EFriendActions.AskColaboration)
        {
            return EOrderActions.OA_AskCollaboration;
        }
		return EOrderActions.OA_None;
	}
}
