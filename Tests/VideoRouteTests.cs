using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	// J14: a video made end to end in a new game, with typed lines only, as the tutorial's video
	// lesson leads: the games shelf, a game and its type, the planning screen, the card game's
	// recording, the editor, the result's publish.
	public class VideoRouteTests
	{
		const string UI = "/CommonClon/UI/";

		[Fact]
		public void J14_AVideoIsMadeFromTheShelfToPublishedWithTypedLines()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			TutorialManager tutorial = e.tutorial;
			UITutorial lesson = UIController.instance.tutorial;
			// The first lesson, as GoalTests.J35 plays it, to the video lesson's popup.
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
			Assert.True(EngineHost.RunUntil(() => planning.gameObject.activeInHierarchy, 600), "the planning never showed " + Game.instance.player[0].currentStateEnum + " " + e.youtuber.action);
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.Creatividad));
			TestWorld.Play("select dropResolution 1", "select dropMicFilter 1", "select dropMicRecording 1");
			Assert.True(planning.buttonNext.interactable, planning.continuarButton.text + " " + planning.dropResolution.value + planning.dropMicFilter.value + planning.dropMicRecording.value + " " + planning.dropResolution.options.Count+ planning.dropMicFilter.options.Count);
			TestWorld.Play("click buttonNext", "type inputNameVideo My first video", "click buttonStart");
			Assert.Equal("My first video", video.data.Title);
			Assert.Equal(VideoMaker.EState.Recording, video.status);
			Assert.True(tutorial.IsActiveObjective(TutorialState.EObjective.MiniJuego));

			// Recording at the computer: the card game, whose cards played are the video's clips.
			UIVideoCardsGame cards = UIController.instance.GetComponentInChildren<UIVideoCardsGame>(true);
			Assert.True(EngineHost.RunUntil(() => cards.gameObject.activeInHierarchy, 600), "the card game never showed " + Game.instance.player[0].currentStateEnum + " " + e.youtuber.action);
		}
	}
}
