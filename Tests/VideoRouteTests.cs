using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// A video made end to end in a new game, with typed lines only, as the tutorial's video
	// lesson leads: the games shelf, a game and its type, the planning screen, the card game's
	// recording, the editor, the result's publish.
	public class VideoRouteTests
	{
		const string UI = "/CommonClon/UI/";

		static string PathOf(Transform t)
		{
			return t.parent == null ? "/" + t.name : PathOf(t.parent) + "/" + t.name;
		}

		// The place among the hand's cards (named as their template's copies) of the first one that
		// can be played.
		static int? Playable()
		{
			GameObject[] hand = EngineHost.AllObjects().Where(o => o.name == "card(Clone)" && o.activeInHierarchy).ToArray();
			int n = System.Array.FindIndex(hand, c => c.GetComponent<UnityEngine.UI.Button>().interactable);
			return n < 0 ? (int?)null : n + 1;
		}

		[Fact]
		public void AVideoIsMadeFromTheShelfToPublishedWithTypedLines()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			TutorialManager tutorial = e.tutorial;
			UITutorial lesson = UIController.instance.tutorial;
			// The first lesson, as GoalTests plays it, to the video lesson's popup.
			Assert.True(EngineHost.RunUntil(() => lesson.popup.activeInHierarchy, 100), "the welcome never showed");
			TestWorld.Play("click " + UI + "tutorial/popup/buttonOk", "wait 20", "key W", "key Q", "key Plus", "click floor");
			Assert.True(EngineHost.RunUntil(() => tutorial.IsActive<TutorialStateVideo>() && lesson.popup.activeInHierarchy, 400), "the video lesson never showed");
			TestWorld.Play("click " + UI + "tutorial/popup/buttonOk", "wait 20");
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.Estanteria));

			// The games shelf's collection; a game's second type of video is made.
			TestWorld.Play("click gamesShelf", "wait 2", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn");
			Assert.True(EngineHost.RunUntil(() => UIController.instance.activePopup is UIGamesCollection, 300), "the collection never showed");
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.EscogeJuego));
			TestWorld.Play("click videoType1", "click buttonCreate");
			VideoMaker video = e.GetMyYoutuberWorkingVideo();
			Assert.NotNull(video);
			Assert.Equal(VideoMaker.EState.Thinking, video.status);

			// Thinking at the computer opens the planning screen: webcam and microphone, then the name.
			UIVideoCreativity planning = (UIVideoCreativity)UIController.instance.popups[(int)UIController.EPopup.VideoPlanning];
			Assert.True(EngineHost.RunUntil(() => planning.gameObject.activeInHierarchy, 600), "the planning never showed");
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.Creatividad));
			TestWorld.Play("select dropResolution 1", "select dropMicFilter 1", "select dropMicRecording 1");
			Assert.True(planning.buttonNext.interactable, planning.continuarButton.text);
			TestWorld.Play("click buttonNext", "type inputNameVideo My first video", "click buttonStart");
			Assert.Equal("My first video", video.data.Title);
			Assert.Equal(VideoMaker.EState.Recording, video.status);
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.MiniJuego));

			// Recording at the computer: the card game, whose cards played are the video's clips.
			UIVideoCardsGame cards = UIController.instance.GetComponentInChildren<UIVideoCardsGame>(true);
			Assert.True(EngineHost.RunUntil(() => cards.gameObject.activeInHierarchy, 600), "the card game never showed");
			TestWorld.Play("wait 60");
			// A card of the hand that the energy left pays is played for each situation of the row
			// (a situation left without one gets the empty card when its time runs out), then Next.
			Assert.NotNull(Playable());
			for (int frames = 0; !cards.nextButton.interactable && frames < 2000; frames += 30)
				TestWorld.Play(Playable() != null ? "click card(Clone)#" + Playable() : "wait", "wait 30");
			Assert.Equal(video.GetMaxClips(), video.clips.Count);
			Assert.Contains(video.clips, c => c.card.Title != "-");
			Assert.True(cards.nextButton.interactable);
			TestWorld.Play("click " + UI + "UIVideoCardsGame/buttonNext");
			Assert.Equal(VideoMaker.EState.Editing, video.status);
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.Editar));

			// Editing at the computer: its monitor shows the editor; the clips go on the timeline.
			TMonitor monitor = Object.FindObjectOfType<TMonitor>();
			Assert.True(EngineHost.RunUntil(() => monitor.editorScreen != null && monitor.editorScreen.gameObject.activeInHierarchy, 600), "the editor never showed");
			string editor = PathOf(monitor.editorScreen.transform);
			// An empty timeline cannot be published.
			Assert.False(monitor.editorScreen.publishButton.interactable);
			for (int i = 0; i < video.clips.Count; i++)
				TestWorld.Play("drag " + editor + "/clips/clip(Clone) " + editor + "/timeline " + (i * 100));
			Assert.Equal(video.clips.Count, monitor.editorScreen.editor.GetClipCount());
			TestWorld.Play("click buttonPublish");
			Assert.True(EngineHost.RunUntil(() => UIController.instance.videoResult.goButtonPublish.activeInHierarchy, 900), "the result never showed");
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.Publicar));
			TestWorld.Play("click " + UI + "VideoResult/buttonPublish");
			// The character has left the computer, and the house's camera takes the clicks again.
			Assert.NotEqual(EPlayerStates.PS_ComputerUse, Game.instance.player[0].currentStateEnum);
			Assert.True(Game.instance.cameras.mainCamera.gameObject.activeInHierarchy);
			// Published: it renders and uploads with the hours, and the lesson's last popup ends it.
			Assert.Equal(VideoMaker.EState.Rendering, video.status);
			Assert.False(tutorial.IsActiveObjective(TutorialState.EObjective.Publicar));
			Assert.True(EngineHost.RunUntil(() => lesson.popup.activeInHierarchy, 300), "the lesson's end never showed");
			Assert.Equal(LocaleManager.getLiteral("tutorial_instructions_end_video"), TestWorld.TextOf(UI + "tutorial/popup/text"));
			TestWorld.Play("click " + UI + "tutorial/popup/buttonOk");
			// The hours of rendering and uploading pass (a key now and then keeps the pause away).
			for (int minutes = 0; minutes < 30 && video.status != VideoMaker.EState.Comments && video.status != VideoMaker.EState.Published; minutes++)
				TestWorld.Play("wait 900", "key Tab");
			Assert.True(video.status == VideoMaker.EState.Comments || video.status == VideoMaker.EState.Published, "never uploaded: " + video.status);
			// In the channel's videos.
			Assert.Contains(VideoMaker.GetVideosDone(video.data.Id_channel), v => v.Title == "My first video");
		}

		// A hired collaborator chosen at his menu makes the video: the player picks the game,
		// the planning screen leaves it automatic, and he records and edits it alone at the desk.
		[Fact]
		public void AChosenCollaboratorRecordsAndEditsAnAutomaticVideoByHimself()
		{
			PlayerStateManager collaborator = TestWorld.ToThirdHouseWithCollaborator();
			TestWorld.Play("click " + TestWorld.BodyOf(collaborator));
			int n = TestWorld.MenuEntry("_select_youtuber_click");
			TestWorld.Play("click btn#" + (n + 1));
			Assert.True(EngineHost.RunUntil(() => UIController.instance.activePopup is UIGamesCollection, 600), "the collection never showed");
			TestWorld.Play("click videoType1", "click buttonCreate");
			VideoMaker video = Engine.Get().GetCurrentWorkingVideo(collaborator.youtuberID);
			Assert.NotNull(video);
			UIVideoCreativity planning = (UIVideoCreativity)UIController.instance.popups[(int)UIController.EPopup.VideoPlanning];
			Assert.True(EngineHost.RunUntil(() => planning.gameObject.activeInHierarchy, 900), "the planning never showed");
			TestWorld.Play("select dropResolution 1", "select dropMicFilter 1", "select dropMicRecording 1", "click buttonNext", "type inputNameVideo Together", "click buttonStart");
			Assert.Equal(1, video.data.Automatic);
			// Half a day each to record and to edit: the clock runs ten times faster meanwhile (and a
			// line now and then moves the mouse, which keeps the idle pause away).
			Engine.Get().speed_factor = 10f;
			Assert.True(EngineHost.RunUntil(() => collaborator.currentStateEnum == EPlayerStates.PS_ComputerPlayAuto, 900), "he never recorded");
			bool edited = false;
			for (int i = 0; i < 40 && (video.status == VideoMaker.EState.Recording || video.status == VideoMaker.EState.Editing); i++)
			{
				TestWorld.Play("wait");
				EngineHost.RunUntil(() => (edited |= collaborator.currentStateEnum == EPlayerStates.PS_ComputerUseAuto) && video.status != VideoMaker.EState.Editing, 150);
			}
			Assert.True(edited, "he never edited");
			Assert.True(video.status == VideoMaker.EState.Pending || video.status == VideoMaker.EState.Rendering, "never finished: " + video.status);
			Assert.Empty(video.clips);
			Assert.True(EngineHost.RunUntil(() => collaborator.currentStateEnum != EPlayerStates.PS_ComputerUseAuto, 300), "he never stood up");
		}

		// A collaborator's automatic video, made, waits in his slot; his menu publishes it.
		[Fact]
		public void ACollaboratorsMadeVideoIsPublishedFromHisMenu()
		{
			PlayerStateManager collaborator = TestWorld.ToThirdHouseWithCollaborator();
			DAO.Gaming_games games = new DAO.Gaming_games();
			games.GetBySqlStatement("select * from gaming_game where id_savegame={0}", Engine.GetSavegame());
			VideoMaker video = new VideoMaker(VideoMaker.VideoType.Gameplay, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, collaborator.youtuberID, games[0]);
			Engine.Get().videoMaker.Add(video);
			video.data.Automatic = 1;
			video.data.Title = "Together";
			video.NextStep();
			video.CreateVideo(1f, 0, 1, 1, 1);
			// Recorded and edited by himself at the desk, as his states step it.
			video.NextStep();
			video.NextStep();
			video.NextStep();
			Assert.Equal(VideoMaker.EState.Pending, video.status);
			UIGameCollaboratorButton slot = UIController.instance.uiGame.userInfo.collaboratorButton;
			Assert.True(EngineHost.RunUntil(() => slot.videoEndedbox.activeSelf, 100), "his slot never told of it");
			TestWorld.Play("click " + TestWorld.BodyOf(collaborator));
			int n = TestWorld.MenuEntry("_player_pending_video_to_publish");
			Assert.True(n >= 0, "no publish entry");
			TestWorld.Play("click btn#" + (n + 1));
			Assert.True(EngineHost.RunUntil(() => UIController.instance.videoResult.goButtonPublish.activeInHierarchy, 900), "the result never showed");
			TestWorld.Play("click " + UI + "VideoResult/buttonPublish");
			Assert.True(EngineHost.RunUntil(() => video.status == VideoMaker.EState.Rendering, 100), "never published: " + video.status);
		}
	}
}
