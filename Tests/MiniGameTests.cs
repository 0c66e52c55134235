using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The mini-games, in the house entered as the program enters it, started as the game
	// starts them (the recording screen's copy, the controller's copy for the arcade machine) and
	// played with the keys and the mouse that they read.
	public class MiniGameTests
	{
		static Game ToHouse()
		{
			TestWorld.ToHouse();
			// The tutorial's popups stay out of the way.
			UIController.instance.HideActiveScreen();
			return Game.instance;
		}

		// A copy of one of the arcade controller's games, shown as the arcade machine shows it.
		static T Show<T>() where T : MiniGameAbstract
		{
			MiniGameController controller = Object.FindObjectOfType<MiniGameController>();
			T game = Object.Instantiate(controller.miniGames.OfType<T>().First().gameObject).GetComponent<T>();
			MiniGameController.ShowMiniGame(game);
			return game;
		}

		static string PathOf(Transform t)
		{
			return t.parent == null ? "/" + t.name : PathOf(t.parent) + "/" + t.name;
		}

		static int score;

		static void Scored(int points) { score = points; }

		[Fact]
		public void FlappyScoresAPointForEachGapPassedWithSpaceAndEndsWhenTheBirdFalls()
		{
			ToHouse();
			UIVideoMiniGame mini = UIController.instance.GetComponentInChildren<UIVideoMiniGame>(true);
			mini.miniGames = new System.Collections.Generic.List<MiniGameAbstract> { mini.transform.Find("flappy").GetComponent<MiniGameFlappy>() };
			mini.gameObject.SetActive(true);
			TestWorld.Play("click " + PathOf(mini.startGameTelon.transform) + "/buttonStart");
			MiniGameAbstract game = UIVideoMiniGame.GetActualGame();
			TestWorld.Play("click " + PathOf(game.transform) + "/countdown/buttonStart");
			Transform bird = game.transform.Find("bird");
			Rigidbody2D body = bird.GetComponent<Rigidbody2D>();
			Assert.True(EngineHost.RunUntil(() => !body.isKinematic, 200), "the countdown never ended");
			// Space when the bird is below the next gap and falling (a press lifts it from the next
			// frame on).
			bool pressed = false;
			for (int frame = 0; frame < 360; frame++)
			{
				FlappyPipe next = Object.FindObjectsOfType<FlappyPipe>().Where(p => p.transform.localPosition.x > -0.2f).OrderBy(p => p.transform.localPosition.x).FirstOrDefault();
				float gap = next != null ? next.transform.localPosition.y : 0f;
				pressed = !pressed && bird.localPosition.y < gap - 0.1f && body.velocity.y < 0f;
				TestWorld.Play(pressed ? "key Space" : "wait");
			}
			Assert.False(mini.endGameTelon.activeSelf);
			Assert.True(int.Parse(game.GetPoints()) >= 4, "points " + game.GetPoints());
			// Without Space the bird falls onto a pipe or the ground: the game is over.
			Assert.True(EngineHost.RunUntil(() => mini.endGameTelon.activeSelf, 100), "the bird never fell");
			Assert.True(body.isKinematic);
			TestWorld.Play("click " + PathOf(mini.endGameTelon.transform) + "/buttonContinue");
			Assert.False(mini.gameObject.activeSelf);
		}

		[Fact]
		public void FallingScoresTheItemsCaughtWithTheMouseAndAFourthMissEndsTheRound()
		{
			ToHouse();
			MiniGameFalling game = Show<MiniGameFalling>();
			Transform catcher = game.transform.Find("catcher"), items = game.transform.Find("items");
			Assert.True(EngineHost.RunUntil(() => items.Cast<Transform>().Any(t => t.gameObject.activeSelf), 200), "nothing fell");
			// The mouse moves the catcher under the lowest item, a quarter of the screen for 1.2.
			for (int frame = 0; frame < 300; frame++)
			{
				Transform lowest = items.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.localPosition.y).FirstOrDefault();
				if (lowest != null) Input.mousePosition += new Vector3((lowest.localPosition.x - catcher.localPosition.x) * Screen.width / 4f / 1.2f, 0f, 0f);
				EngineHost.RunFrame();
			}
			Assert.Equal(1f, game.GetRound());
			int caught = int.Parse(game.GetPoints());
			Assert.True(caught >= 5, "points " + caught);
			Assert.Equal(0, game.GetFails());
			// Moved to the far left and left there, the catcher misses: the fourth miss starts the
			// next round early, and the third round's ends the game, which gives back the items
			// caught as its score.
			score = -1;
			PlayerStateManager.event_MinigameCompleteWithScore += Scored;
			try
			{
				Input.mousePosition -= new Vector3(Screen.width, 0f, 0f);
				Assert.True(EngineHost.RunUntil(() => game.GetRound() == 2f, 300), "the round went on");
				Assert.True(game.GetTimeLeft() > 10f);
				Assert.True(EngineHost.RunUntil(() => MiniGameController.currentMiniGame == null, 3000), "the game never ended");
			}
			finally
			{
				PlayerStateManager.event_MinigameCompleteWithScore -= Scored;
				Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			}
			Assert.Equal(caught, score);
		}

		[Fact]
		public void InvadersScoreTheEnemiesShotAndFourHitsOnTheShipEndTheRound()
		{
			ToHouse();
			MiniGameInvaders game = Show<MiniGameInvaders>();
			Assert.True(EngineHost.RunUntil(() => game.GetComponentsInChildren<MiniGameInvadersEnemy>().Length == 18, 200), "no wave came");
			// Space as often as the gun fires, while the rows sweep over the ship, until the fourth
			// hit on the ship ends the round.
			string points = "0";
			int fails = 0;
			float timeLeft = 0f;
			for (int frame = 0; frame < 1200 && game.GetRound() == 1f; frame++)
			{
				points = game.GetPoints();
				fails = game.GetFails();
				timeLeft = game.GetTimeLeft();
				TestWorld.Play(frame % 12 == 0 ? "key Space" : "wait");
			}
			Assert.Equal(2f, game.GetRound());
			Assert.True(float.Parse(points) >= 30f, "points " + points);
			// The round ended long before its time, with the ship hit (the hit that ended it
			// counts in the round that is over).
			Assert.InRange(fails, 1, MiniGameInvaders.MAX_HITS - 1);
			Assert.True(timeLeft > 10f);
			MiniGameController.CloseCurrentMinigame();
		}

		[Fact]
		public void TheArcadeMachinesMenuPlaysAMiniGameToItsEndAndGivesItsScore()
		{
			Game house = ToHouse();
			// The machine as a fair holds it, among the objects that the game found at the load.
			Scenes.ArcadeMachine(new Vector3(-2f, 0f, 0f));
			house.tObjects.AddRange(Object.FindObjectsOfType<TObject>().Where(t => !house.tObjects.Contains(t)));
			EngineHost.RunFrames(2);
			PlayerStateManager player = house.player[0];
			TestWorld.Play("click arcade", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn");
			Assert.Equal(OrderActions.EOrderActions.OA_Recreativa, player.currentOrder);
			// The house goes on living meanwhile (mom, visitors) and may call the player away
			// before the machine is reached: then it is ordered once more.
			EngineHost.RunUntil(() => MiniGameController.currentMiniGame != null || player.currentOrder != OrderActions.EOrderActions.OA_Recreativa, 1200);
			if (MiniGameController.currentMiniGame == null && player.currentOrder != OrderActions.EOrderActions.OA_Recreativa)
				TestWorld.Play("click arcade", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn");
			Assert.True(EngineHost.RunUntil(() => MiniGameController.currentMiniGame != null, 1200), "no mini-game came: " + player.currentStateEnum + " " + player.currentAction + " " + player.transform.position);
			Assert.Equal(EPlayerStates.PS_Recreativa, player.currentStateEnum);
			MiniGameAbstract game = MiniGameController.currentMiniGame;
			Assert.Equal(60f, game.TOTAL_TIME);
			Assert.False(house.cameras.mainCamera.GetComponent<MousePick>().enabled);
			score = -1;
			PlayerStateManager.event_MinigameCompleteWithScore += Scored;
			try
			{
				// Played with no input, the game ends by its own rules and gives back the house.
				Assert.True(EngineHost.RunUntil(() => MiniGameController.currentMiniGame == null, 8000), "the mini-game never ended");
			}
			finally { PlayerStateManager.event_MinigameCompleteWithScore -= Scored; }
			// The game's points came back as its score (the idle falling catcher still catches what
			// drops onto it).
			float points = (float)typeof(MiniGameAbstract).GetField("totalPoints", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game);
			Assert.Equal((int)points, score);
			Assert.True(game == null);
			Assert.True(house.cameras.mainCamera.GetComponent<MousePick>().enabled);
			Assert.True(EngineHost.RunUntil(() => player.currentStateEnum != EPlayerStates.PS_Recreativa, 100));
		}

		// A console game's video is recorded at the console on the mini-game of the game's genre
		// (a racing game's is the invaders), played with Space to its score; the video goes on with
		// the clips the game gave to the editor, and is published.
		[Fact]
		public void AConsoleGamesRecordingPlaysTheMiniGameOfItsGenreToAScore()
		{
			Engine e = ToHouse().GetEngine();
			e.tutorial.istutorialActive = false;
			// The console and its racing game (Turbo Kart) owned, as the stores leave them.
			GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.ConsoleB1G1, 0);
			GamingPlatformDAO.SetActive(GamingPlatformDAO.GamingPlatform.ConsoleB1G1, 0);
			GamingGamesOwnedDAO.AddPurchasedGame(2, StoreDAO.PuchaseState.Purchased);
			Game.instance.itemsAssigner.ReUpdateConsole();
			TestWorld.Play("click gamesShelf", "wait 2", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn", "wait 100");
			int n = 1;
			while (EngineHost.Find("videoType1#" + n).transform.parent.Find("nombre").GetComponent<UnityEngine.UI.Text>().text != "Turbo Kart") n++;
			TestWorld.Play("click videoType1#" + n, "click buttonCreate#" + n, "wait 300", "select dropResolution 1", "select dropMicFilter 1",
				"select dropMicRecording 1", "click buttonNext", "type inputNameVideo Kart run", "click buttonStart");
			VideoMaker video = e.GetMyYoutuberWorkingVideo();
			Assert.True(EngineHost.RunUntil(() => MiniGameController.currentMiniGame != null, 600), "no mini-game came: " + Game.instance.player[0].currentStateEnum);
			Assert.Equal(EPlayerStates.PS_ConsoleUse, Game.instance.player[0].currentStateEnum);
			Assert.IsType<MiniGameInvaders>(MiniGameController.currentMiniGame);
			score = -1;
			PlayerStateManager.event_MinigameCompleteWithScore += Scored;
			try
			{
				for (int frame = 0; frame < 6000 && MiniGameController.currentMiniGame != null; frame += 12)
					TestWorld.Play("key Space", "wait 11");
			}
			finally { PlayerStateManager.event_MinigameCompleteWithScore -= Scored; }
			Assert.True(score > 0, "score " + score);
			Assert.Equal(VideoMaker.EState.Editing, video.status);
			// The game gave the video its clips: on the timeline of the editor, it is published.
			Assert.NotEmpty(video.clips);
			TMonitor monitor = Object.FindObjectOfType<TMonitor>();
			Assert.True(EngineHost.RunUntil(() => monitor.editorScreen != null && monitor.editorScreen.gameObject.activeInHierarchy, 600), "the editor never showed");
			string editor = PathOf(monitor.editorScreen.transform);
			TestWorld.Play("drag " + editor + "/clips/clip(Clone) " + editor + "/timeline", "click buttonPublish");
			Assert.True(EngineHost.RunUntil(() => UIController.instance.videoResult.goButtonPublish.activeInHierarchy, 900), "the result never showed");
			TestWorld.Play("click /CommonClon/UI/VideoResult/buttonPublish");
			Assert.Equal(VideoMaker.EState.Rendering, video.status);
		}

		// The views curve of a published video (VideoMaker updates it each tick of the video's
		// age and keeps it as text in the video's row).
		[Fact]
		public void TheJumpingSharkCurveRisesToItsDayThenFallsAndGoesOnTheSameAfterASave()
		{
			// 25 at the start, 5 more a day until day 15, then 3 less a day.
			JumpingSharkGrafData views = JumpingSharkGrafData.PredefinedCurves[2].clone();
			for (int day = 0; day < 10; day++) views.Update(1f);
			Assert.Equal(75f, views.current_value, 3);
			JumpingSharkGrafData saved = JumpingSharkGrafData.Parse(views.ToString());
			for (int day = 0; day < 10; day++)
			{
				views.Update(1f);
				saved.Update(1f);
			}
			// 100 at most, reached on day 15, then five days down.
			Assert.Equal(85f, views.current_value, 3);
			Assert.Equal(views.current_value, saved.current_value);
			Assert.Equal(25f, JumpingSharkGrafData.PredefinedCurves[2].current_value);
		}
	}
}
