using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	// Making a video, the recording mini-game, the channel and networks, through the project's
	// classes and the video screens as the interface holds them (Scenes.VideoScreens).
	public class VideoTests
	{
		// The interface's controller with the video screens, filled as a scene is.
		static UIController Interface()
		{
			if (UnityEngine.EventSystems.EventSystem.current == null) TestWorld.Make<UnityEngine.EventSystems.EventSystem>();
			UIController ui = TestWorld.Make<UIController>();
			// Built and filled before its scripts wake, as a scene is; the game's top bar and
			// cards (which read the house's running game) stay out.
			ui.gameObject.SetActive(false);
			Scenes.VideoScreens(ui);
			// The mini-games' controller stays the house's: a second one waking would make its
			// games (gone with this copy) the ones that the arcade machine shows.
			Object.DestroyImmediate(ui.GetComponentInChildren<MiniGameController>(true).gameObject);
			EngineHost.FillSerializedFields(ui.gameObject);
			ui.uiGame.gameObject.SetActive(false);
			ui.gameObject.SetActive(true);
			return ui;
		}

		// The player as the house holds it (kept still: only who it is is read).
		static PlayerStateManager Player(Engine engine)
		{
			PlayerStateManager player = TestWorld.Make<PlayerStateManager>();
			player.gameObject.SetActive(false);
			player.youtuber = engine.youtuber;
			player.youtuberID = (int)engine.youtuber.GetID();
			Game.instance.player = new[] { player };
			return player;
		}

		// What the tests set on the game (the house's players, objects, portraits, loading, the
		// interface), to
		// leave it as it was.
		static object[] Keep()
		{
			Game g = Game.instance;
			return new object[] { g.player, g.tObjects, g.youtubeGen, g.loading, UIController.instance };
		}

		static void Restore(object[] kept)
		{
			Game g = Game.instance;
			g.player = (PlayerStateManager[])kept[0];
			g.tObjects = (List<TObject>)kept[1];
			g.youtubeGen = (GenerateYoutubers)kept[2];
			g.loading = (bool)kept[3];
			UIController.instance = (UIController)kept[4];
			// A screen the game opened meanwhile (the pause that a minute without input shows,
			// in the puzzle's long rounds) closes, so that the house takes clicks again.
			if (UIController.instance != null) UIController.instance.HideActiveScreen();
			TestWorld.EndGame();
		}

		static string PathOf(Transform t)
		{
			return t.parent == null ? "/" + t.name : PathOf(t.parent) + "/" + t.name;
		}

		// A published video renders and uploads; its comments come on their screen, and it
		// gathers views with the days (VideoRouteTests plays the result screen up to the upload).
		[Fact]
		public void APublishedVideoRendersUploadsAndGathersViews()
		{
			Engine engine = TestWorld.NewGame();
			object[] kept = Keep();
			try
			{
				UIController ui = Interface();
				// As the house's start (Engine.InitEngine) does.
				ChannelDAO.Init();
				engine.narrativa.Init();
				engine.talentController.loadGamingTalents();
				Player(engine);
				TComputer computer = TestWorld.Make<TComputer>();
				computer.gameObject.SetActive(false);
				Game.instance.tObjects = new List<TObject> { computer };
				DAO.Gaming_games games = new DAO.Gaming_games();
				games.GetBySqlStatement("select * from gaming_game where id_savegame={0}", engine.savegameData.Id);
				VideoMaker video = new VideoMaker(VideoMaker.VideoType.Gameplay, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, engine.youtuber.GetID(), games[0]);
				engine.videoMaker.Add(video);
				video.NextStep();
				// As the planning screen's start does, with the name typed in it.
				video.data.Title = "First video";
				video.CreateVideo(1f, computer.GetGroup(), 1, 1, 1);
				video.NextStep();
				video.NextStep();
				Assert.Equal(VideoMaker.EState.Editing, video.status);
				DAO.Action_card card = CardsDAO.getRandomOwnedCard(CardsDAO.CardSection.Start, engine.savegameData.Id, video.channelType, 1, new List<long>());
				video.addClip(new VideoMaker.ClipData(card, null, 0, true, 1, 1));

				// Edited: the clip on the timeline, then published from the editor (its copy's button
				// keeps the template's call, so the copy is called as its button would) and from the
				// result as its button does; then it renders.
				engine.currentWorkingVideoMaker = video;
				UIVideoEditor editor = Object.Instantiate(ui.prefabUiEditor).GetComponent<UIVideoEditor>();
				editor.transform.SetParent(ui.transform, false);
				editor.gameObject.SetActive(true);
				editor.CustomFillData();
				editor.editor.SlotDrop(editor.clipsContainer.GetComponentInChildren<ClipMaker>(), Vector2.zero);
				editor.OnPublishButton();
				Assert.True(video.getAbsoluteScore() > 0);
				video.NextStep();
				Assert.Equal(VideoMaker.EState.Pending, video.status);
				video.finishPublish(engine.current_day);
				for (int i = 0; i < 200 && video.status != VideoMaker.EState.Comments; i++)
					video.UpdateCurrentState(engine.current_day += 0.05f, 0.05f);
				Assert.Equal(VideoMaker.EState.Comments, video.status);
				// Its comments, on their screen (with the commenters' photos that the house makes);
				// the box of the video ends their phase.
				Game.instance.youtubeGen = TestWorld.Make<GenerateYoutubers>();
				TestWorld.Play("wait");
				ui.ShowVideoComments(video.data);
				Assert.True(ui.videoComments.commentRows[0].gameObject.activeSelf);
				video.NextStep();
				Assert.Equal(VideoMaker.EState.Published, video.status);
				long views = video.data.Views;
				for (int i = 0; i < 40; i++)
					video.UpdateCurrentState(engine.current_day += 0.05f, 0.05f);
				Assert.True(video.data.Views > views);
				// With no talent, its likes are those of its views at its like ratio alone.
				float liked = Mathf.Pow(video.data.Like_ratio, 0.2f);
				Assert.True(video.data.Likes > 0);
				Assert.Equal((int)((Mathf.Abs(liked - 0.5f) * 2 * 0.5f + 0.5f) * video.data.Like_ratio * video.data.Views * 0.01f), video.data.Likes);
			}
			finally { Restore(kept); }
		}

		// A published video gathers views as the engine's hours pass (it is stepped with an
		// hour's time; stepped with each frame's share, every step's whole views were 0).
		[Fact]
		public void APublishedVideoGathersViewsWithTheEnginesHours()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			VideoMaker video = NewVideo(engine);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.NextStep();
			video.NextStep();
			video.addClip(new VideoMaker.ClipData(CardsDAO.getRandomOwnedCard(CardsDAO.CardSection.Start, engine.savegameData.Id, video.channelType, 1, new List<long>()), null, 0, true, 1, 1));
			// Edited (the editor scores the clip dropped on its timeline), then uploaded and out of
			// its comments.
			engine.currentWorkingVideoMaker = video;
			UIVideoEditor editor = Object.Instantiate(UIController.instance.prefabUiEditor).GetComponent<UIVideoEditor>();
			editor.transform.SetParent(UIController.instance.transform, false);
			editor.gameObject.SetActive(true);
			editor.CustomFillData();
			editor.editor.SlotDrop(editor.clipsContainer.GetComponentInChildren<ClipMaker>(), Vector2.zero);
			Object.DestroyImmediate(editor.gameObject);
			video.data.Upload_time = 0.001f;
			video.status = VideoMaker.EState.Uploading;
			Assert.True(EngineHost.RunUntil(() => video.status == VideoMaker.EState.Comments, 100), "never uploaded");
			video.NextStep();
			Assert.Equal(VideoMaker.EState.Published, video.status);
			// Three game hours, the clock ten times faster.
			engine.speed_factor = 10f;
			TestWorld.Play("wait 230");
			Assert.True(video.data.Views > 0);
		}

		// The card game records a video: situations in a row, cards dealt to the hand; a card
		// played (clicked) becomes the video's clip for its situation and costs its energy. With
		// no energy for any card, the cards stay disabled and a click plays none; only Next is
		// left, which moves the video on to editing.
		[Fact]
		public void TheCardGameRecordsAClipFromAPlayedCardAndRefusesWithoutEnergy()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			UIController ui = UIController.instance;
			VideoMaker video = NewVideo(engine);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.NextStep();
			engine.currentWorkingVideoMaker = video;
			UIVideoCardsGame game = ui.GetComponentInChildren<UIVideoCardsGame>(true);
			game.In();
			TestWorld.Play("wait 60");
			// The energy the screen shows as the card game opens (the player's, as it is then).
			long energy = long.Parse(game.energyText.text);
			Assert.Equal(video.GetMaxClips(), game.situationsContainer.childCount);
			UICardBox card = game.cardsContainer.GetComponentInChildren<UICardBox>();
			Assert.True(card.GetComponent<Button>().interactable);
			TestWorld.Play("click " + PathOf(card.transform), "wait 200");
			// The played card is recorded as a clip, and the shown energy has run down by its cost.
			Assert.Single(video.clips);
			Assert.Equal((energy - video.clips[0].card.Energy_cost).ToString(), game.energyText.text);

			// Tired: no card costs little enough.
			game.Out();
			video.clips.Clear();
			video.data.Energy_points = 0;
			engine.currentWorkingVideoMaker = video;
			game.In();
			TestWorld.Play("wait 60");
			card = game.cardsContainer.GetComponentInChildren<UICardBox>();
			Assert.False(card.GetComponent<Button>().interactable);
			TestWorld.Play("click " + PathOf(card.transform), "wait 60");
			Assert.Empty(video.clips);
			Assert.True(game.nextButton.interactable);
			TestWorld.Play("click " + PathOf(game.nextButton.transform));
			Assert.Equal(VideoMaker.EState.Editing, video.status);
		}

		// Editing orders the clips: each clip dragged onto the timeline takes the place of its
		// drop point (one clip's width a place), one dropped off the timeline goes back to the
		// recorded clips.
		[Fact]
		public void TheEditorOrdersTheClipsByTheirDropPoints()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			VideoMaker video = NewVideo(engine);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.NextStep();
			video.NextStep();
			List<long> owned = new List<long>();
			for (int i = 0; i < 2; i++)
			{
				DAO.Action_card card = CardsDAO.getRandomOwnedCard(CardsDAO.CardSection.MidVideo, engine.savegameData.Id, video.channelType, 1, owned);
				owned.Add(card.Id);
				video.addClip(new VideoMaker.ClipData(card, null, 0, true, 1, 1));
			}
			// As the computer's monitor opens it.
			engine.currentWorkingVideoMaker = video;
			UIVideoEditor editor = Object.Instantiate(UIController.instance.prefabUiEditor).GetComponent<UIVideoEditor>();
			editor.transform.SetParent(UIController.instance.transform, false);
			editor.gameObject.SetActive(true);
			editor.CustomFillData();
			ClipMaker[] clips = editor.clipsContainer.GetComponentsInChildren<ClipMaker>();
			string timeline = PathOf(editor.editor.transform);
			TestWorld.Play("wait", "drag " + PathOf(clips[0].transform) + " " + timeline, "drag " + PathOf(clips[1].transform) + " " + timeline + " 0");
			Assert.True(Order(editor.editor).SequenceEqual(new[] { clips[1], clips[0] }));
			TestWorld.Play("drag " + PathOf(clips[1].transform) + " " + timeline + " 150");
			Assert.True(Order(editor.editor).SequenceEqual(new[] { clips[0], clips[1] }));
			TestWorld.Play("drag " + PathOf(clips[0].transform) + " " + PathOf(editor.clipsContainer));
			Assert.Same(editor.clipsContainer, clips[0].transform.parent);
			Assert.Equal(1, editor.editor.GetClipCount());
			Object.Destroy(editor.gameObject);
		}

		// The clips on the timeline, in order.
		static ClipMaker[] Order(VideoEditManager timeline)
		{
			return timeline.transform.Cast<Transform>().Select(t => t.GetComponent<ClipMaker>()).Where(c => c != null).ToArray();
		}

		// The recording mini-game (the puzzle) plays its rounds from clicks on its tiles and
		// ends with the boards solved as its score.
		[Fact]
		public void ThePuzzlePlaysItsRoundsToAScoreFromClicks()
		{
			Engine engine = TestWorld.NewGame();
			object[] kept = Keep();
			try
			{
				UIController ui = Interface();
				Player(engine);
				// The house has loaded.
				Game.instance.loading = false;
				UIVideoMiniGame mini = ui.GetComponentInChildren<UIVideoMiniGame>(true);
				mini.miniGames.RemoveAll(g => !(g is MiniGamePuzzle));
				mini.gameObject.SetActive(true);
				TestWorld.Play("click " + PathOf(mini.startGameTelon.transform) + "/buttonStart");
				MiniGameAbstract game = UIVideoMiniGame.GetActualGame();
				Assert.True(game.HasStarted());
				int solved = 0;
				for (int round = 1; round <= 3; round++)
				{
					TestWorld.Play("wait 100");
					Assert.Equal(round, game.GetRound());
					// One board solved in the round, tile by tile.
					foreach (int tile in Solve(game.transform.Find("board")))
						TestWorld.Play("click " + PathOf(game.transform.Find("board/" + tile)));
					solved++;
					Assert.Equal(solved.ToString(), game.GetPoints());
					TestWorld.Play("wait 900");
				}
				Assert.True(mini.endGameTelon.activeSelf);
			}
			finally { Restore(kept); }
		}

		// The tiles to click, in order, to put the board's tiles back in order (read from where
		// the tiles stand).
		static List<int> Solve(Transform board)
		{
			int[] cells = new int[9];
			foreach (Transform tile in board)
			{
				if (!tile.gameObject.activeSelf) continue;
				int col = Mathf.RoundToInt(tile.localPosition.x / 0.4f) + 1, row = 1 - Mathf.RoundToInt(tile.localPosition.y / 0.4f);
				cells[row * 3 + col] = int.Parse(tile.name);
			}
			string start = string.Concat(cells), goal = "123456780";
			Dictionary<string, string> from = new Dictionary<string, string> { { start, null } };
			Queue<string> todo = new Queue<string>(new[] { start });
			while (!from.ContainsKey(goal))
			{
				string s = todo.Dequeue();
				int gap = s.IndexOf('0');
				foreach (int n in new[] { gap - 3, gap + 3, gap % 3 > 0 ? gap - 1 : -1, gap % 3 < 2 ? gap + 1 : -1 })
				{
					if (n < 0 || n > 8) continue;
					char[] next = s.ToCharArray();
					next[gap] = s[n];
					next[n] = '0';
					string k = new string(next);
					if (from.ContainsKey(k)) continue;
					from[k] = s;
					todo.Enqueue(k);
				}
			}
			List<int> clicks = new List<int>();
			for (string s = goal; from[s] != null; s = from[s])
				clicks.Insert(0, s[from[s].IndexOf('0')] - '0');
			return clicks;
		}

		// The channel's rivals are ranked by their channels, the player's among them.
		[Fact]
		public void TheChannelIsRankedAmongTheRivals()
		{
			Engine engine = TestWorld.NewGame();
			object[] kept = Keep();
			try
			{
				DAO.Channels ranking = ChannelDAO.getRankingChannels();
				Assert.True(ranking.Count > 1);
				Assert.Equal(ranking.Select(c => c.Subscribers).OrderByDescending(n => n), ranking.Select(c => c.Subscribers));
				// The player's place: after every channel with more subscribers than its best one.
				long mine = ranking.Where(c => c.Id_youtuber == engine.youtuber.GetID()).Max(c => c.Subscribers);
				int position = ChannelDAO.GetRanking(YoutuberDAO.GetYoutuber(engine.youtuber.GetID()));
				Assert.Equal(ranking.Count(c => c.Subscribers > mine) + 1, position);
			}
			finally { Restore(kept); }
		}

		// A gameplay video of the player's first game, made by the player.
		static VideoMaker NewVideo(Engine engine)
		{
			DAO.Gaming_games games = new DAO.Gaming_games();
			games.GetBySqlStatement("select * from gaming_game where id_savegame={0}", engine.savegameData.Id);
			VideoMaker video = new VideoMaker(VideoMaker.VideoType.Gameplay, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, engine.youtuber.GetID(), games[0]);
			engine.videoMaker.Add(video);
			return video;
		}

		// An ended video's reward flies as experience sparks from the player to the bar; their
		// landing pays the experience, a level is reached, and its notice opens the level-up popup.
		[Fact]
		public void AVideosExperienceReachesALevelUpPopup()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			VideoMaker video = NewVideo(engine);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			// Its card comes as it is published; uploaded and ended, the card's result button
			// opens its details and moves it on once, to its reward.
			video.status = VideoMaker.EState.Pending;
			TestWorld.Play("wait");
			video.data.Upload_time = 0.001f;
			video.status = VideoMaker.EState.Uploading;
			Assert.True(EngineHost.RunUntil(() => video.status == VideoMaker.EState.Comments, 100), "never uploaded");
			video.data.Views = 100000;
			video.status = VideoMaker.EState.Ended;
			int level = engine.youtuber.mainLevel;
			TestWorld.Play("wait", "click /CommonClon/uiGame/uiBoxVideos/content/boxVideo(Clone)/buttonResults");
			Assert.Equal(VideoMaker.EState.Reward, video.status);
			TestWorld.Play("click /CommonClon/UI/VideoDetails/buttonClose");
			Assert.True(EngineHost.RunUntil(() => video.status == VideoMaker.EState.Finish, 300), "the sparks never landed");
			Assert.True(engine.youtuber.mainLevel > level);
			// During the tutorial the notice only closes; after it, it opens the popup.
			Assert.True(engine.tutorial.istutorialActive);
			TestWorld.Play("click buttonLevelUp");
			Assert.False(UIController.instance.popLevelup.gameObject.activeSelf);
			Assert.False(UIController.instance.GetComponentInChildren<UIInfoLevelUp>().btnLevelUp.interactable);
			engine.youtuber.AddMainExp(1000000);
			engine.tutorial.istutorialActive = false;
			TestWorld.Play("click buttonLevelUp");
			UIGenericPopupLevelup popup = UIController.instance.popLevelup;
			Assert.True(popup.gameObject.activeSelf);
			Assert.EndsWith(" " + engine.youtuber.mainLevel, popup.level2.text);
			// The first reward is the talent point.
			Assert.Equal("1", popup.list[0].GetComponent<UILevelUpItem>().textNum.text);
			TestWorld.Play("click /CommonClon/UI/popLevelup/buttonClose");
			Assert.False(popup.gameObject.activeSelf);
		}

		// A game's cover, a video's cover (with the youtuber's portrait) and a youtuber's live
		// portrait are drawn (blank art) and handed back at their sizes.
		[Fact]
		public void CoversAndPortraitsAreDrawn()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			VideoMaker video = NewVideo(engine);
			Texture game = null, cover = null;
			RenderTexture live = null;
			CaratulaGenerator.Instance.GetCaratulaForGame(video.game, null, (t, d) => game = t);
			VideoCaratulaGenerator.Instance.GetCaratulaForVideo(engine.youtuber, video.game, null, (t, d) => cover = t);
			RealtimeCharacterGenerator.Instance.GetRT(engine.youtuber, (rt, id) => live = rt);
			Assert.True(EngineHost.RunUntil(() => game != null && cover != null && live != null, 100), "a picture never came");
			Assert.Equal(512, game.height);
			Assert.Equal(256, cover.height);
			Assert.Equal(1024, live.width);
		}

		// A video uploaded with copyrighted clips gets a strike; the top bar tells of it and
		// opens the channel, whose summary lists it; the video's card in the videos tab opens its
		// details, and its strike button the popup that resolves it by paying the fine.
		[Fact]
		public void AStruckVideosDetailsOpenFromTheChannelAndItsFineResolvesIt()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			VideoMaker video = NewVideo(engine);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.data.Title = "Struck";
			// Edited with copyrighted clips (as setEditionScore sums them), then uploaded.
			video.data.Copyright = 20;
			video.data.Upload_time = 0.01f;
			video.status = VideoMaker.EState.Uploading;
			video.UpdateCurrentState(engine.current_day, 0.05f);
			Assert.Equal(1, video.data.Strike);
			UIController ui = UIController.instance;
			TestWorld.Play("wait 40");
			Assert.True(ui.uiGame.uiRec.alert_strikes.activeSelf);
			TestWorld.Play("click buttonMyChannel");
			Assert.Equal("Struck", TestWorld.TextOf("/CommonClon/UI/Channel/tabInfo/buttonResolve0/title"));
			TestWorld.Play("click /CommonClon/UI/Channel/buttonTab1", "click /CommonClon/UI/Channel/tabVideos/content/boxVideo(Clone)/buttonVideo");
			Assert.True(ui.videoDetails.gameObject.activeSelf);
			Assert.Equal("Struck", ui.videoDetails.title.text);
			TestWorld.Play("click /CommonClon/UI/VideoDetails/buttonClose", "click buttonMyChannel", "click /CommonClon/UI/Channel/buttonTab1");

			// The fine is four times the copyright times the level.
			engine.AddMoney(10000);
			float money = engine.Money;
			TestWorld.Play("click /CommonClon/UI/Channel/tabVideos/content/boxVideo(Clone)/buttonStrike");
			Assert.True(ui.popup_resolve.gameObject.activeSelf);
			Assert.True(engine.game_paused);
			TestWorld.Play("click /CommonClon/UI/popup_resolve/buttonPay");
			Assert.Equal(money - 4 * 20 * engine.youtuber.mainLevel, engine.Money);
			Assert.Equal(3, new DAO.Video(video.data.Id).Strike_fixed);
			Assert.False(ui.popup_resolve.gameObject.activeSelf);
			Assert.False(ui.GetComponentInChildren<UIBoxVideo>().strikeButton.activeSelf);
		}

		// A video on its way shows its card; the card's promotion opens the promotion screen,
		// whose first tier (from level 2) is refused without money and bought with it: the price
		// (five times the level) paid, the video's views multiplied by 1.1 to 1.2 from then on.
		[Fact]
		public void APromotionIsBoughtFromTheVideosCard()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			engine.tutorial.istutorialActive = false;
			engine.youtuber.AddMainExp(YoutuberController.getExperienciePerLevel(3));
			Assert.True(engine.youtuber.mainLevel >= 2);
			VideoMaker video = NewVideo(engine);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.data.Title = "Promoted";
			video.status = VideoMaker.EState.Pending;
			TestWorld.Play("wait");
			Assert.NotEqual(VideoMaker.EState.Pending, video.status);
			const string card = "/CommonClon/uiGame/uiBoxVideos/content/boxVideo(Clone)/";
			engine.SpendMoney(engine.Money);
			TestWorld.Play("click " + card + "buttonPromote");
			UIPromocionar promo = (UIPromocionar)UIController.instance.popups[(int)UIController.EPopup.Promocionar];
			Assert.True(promo.gameObject.activeSelf);
			Assert.False(promo.buttonPromo1.interactable);
			TestWorld.Play("click /CommonClon/UI/Promocionar/buttonClose");

			engine.AddMoney(1000);
			TestWorld.Play("click " + card + "buttonPromote");
			Assert.True(promo.buttonPromo1.interactable);
			TestWorld.Play("click /CommonClon/UI/Promocionar/buttonPromo1");
			Assert.Equal(1000 - 5 * engine.youtuber.mainLevel, engine.Money);
			Assert.False(promo.gameObject.activeSelf);
			Assert.False(video.isPromobable);
			Assert.InRange(new DAO.Video(video.data.Id).Promo_factor, 1.1f, 1.2f);
		}

		// The best network the channel's subscribers reach takes it in; its member stats grow
		// with a video's figures.
		[Fact]
		public void TheChannelJoinsTheBestNetworkItReaches()
		{
			Engine engine = TestWorld.NewGame();
			object[] kept = Keep();
			try
			{
				ChannelDAO.Init();
				engine.narrativa.Init();
				DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
				DAO.Network network = NetworkDAO.FindBestNetwork(1000000);
				Assert.NotNull(network);
				NetworkDAO.JoinNetwork(engine.youtuber.GetID(), channel.Id, network.Id);
				Assert.Equal(network.Id, NetworkDAO.GetNetwork(channel).Id);
				NetworkDAO.UpdateNetworkMemberStats(channel.Id, 500, 20, 3f);
				Assert.Equal(500, NetworkDAO.GetNetworkChannel(channel.Id).Month_views);

				// Banned from it, the channel asks twice to join the other network: it is in once.
				DAO.Network_user banned = NetworkDAO.GetNetworkChannelEvenIfBanned(network.Id, channel.Id);
				banned.Banned = 1;
				banned.Save();
				long other = NetworkDAO.GetNetworks().First(n => n.Id != network.Id).Id;
				NetworkDAO.JoinNetwork(engine.youtuber.GetID(), channel.Id, other);
				NetworkDAO.JoinNetwork(engine.youtuber.GetID(), channel.Id, other);
				DAO.Network_users active = new DAO.Network_users();
				active.GetBySqlStatement("select * from network_user where id_savegame={0} and id_channel={1} and banned=0;", Engine.GetSavegame(), channel.Id);
				Assert.Equal(other, active.Single().Id_network);
			}
			finally { Restore(kept); }
		}
	}
}
