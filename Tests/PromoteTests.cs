using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PromoteTests
	{
		// J18: from level 10 with a phone, the video's card offers the forums promotion too; bought,
		// it costs ten times the level, raises the video's views by 1.2 to 1.4, and opens the
		// phone on a new post with the game's cover.
		[Fact]
		public void TheForumsPromotionPostsTheVideoOnThePhone()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			engine.tutorial.istutorialActive = false;
			engine.youtuber.AddMainExp(YoutuberController.getExperienciePerLevel(11));
			GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.MobileB2G2, 0);
			GamingPlatformDAO.ResetPlatforms();
			DAO.Gaming_games games = new DAO.Gaming_games();
			games.GetBySqlStatement("select * from gaming_game where id_savegame={0}", engine.savegameData.Id);
			VideoMaker video = new VideoMaker(VideoMaker.VideoType.Gameplay, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, engine.youtuber.GetID(), games[0]);
			engine.videoMaker.Add(video);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.status = VideoMaker.EState.Pending;
			TestWorld.Play("wait");
			engine.SpendMoney(engine.Money);
			engine.AddMoney(1000);
			TestWorld.Play("click /CommonClon/uiGame/uiBoxVideos/content/boxVideo(Clone)/buttonPromote", "click /CommonClon/UI/Promocionar/buttonPromo2");
			Assert.Equal(1000 - 10 * engine.youtuber.mainLevel, engine.Money);
			Assert.InRange(new DAO.Video(video.data.Id).Promo_factor, 1.2f, 1.4f);
			UIMobileDevice mobile = (UIMobileDevice)UIController.instance.popups[(int)UIController.EPopup.Mobile];
			// The post waits for the cover to be drawn.
			Assert.True(EngineHost.RunUntil(() => UIController.instance.isMobileActive(), 300), "the phone never opened");
			Assert.True(mobile.newWallText.gameObject.activeSelf && mobile.newWallimage.gameObject.activeSelf);
			Assert.StartsWith("Watch my new video", mobile.newWallText.text);
		}

		static int score = -1;

		static void Scored(int points) { score = points; }

		// J15: the falling game, as the arcade machine's controller shows it, gives back the items
		// caught over its rounds as its score (it gave 0 whatever was caught).
		[Fact]
		public void TheFallingGameGivesTheItemsCaughtAsItsScore()
		{
			TestWorld.ToHouse();
			UIController.instance.HideActiveScreen();
			MiniGameController controller = Object.FindObjectOfType<MiniGameController>();
			MiniGameFalling game = Object.Instantiate(controller.miniGames.OfType<MiniGameFalling>().First().gameObject).GetComponent<MiniGameFalling>();
			MiniGameController.ShowMiniGame(game);
			Transform catcher = game.transform.Find("catcher"), items = game.transform.Find("items");
			// The mouse keeps the catcher under the lowest item for the first round's start.
			for (int frame = 0; frame < 400; frame++)
			{
				Transform lowest = items.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.localPosition.y).FirstOrDefault();
				if (lowest != null) Input.mousePosition += new Vector3((lowest.localPosition.x - catcher.localPosition.x) * Screen.width / 4f / 1.2f, 0f, 0f);
				EngineHost.RunFrame();
			}
			int caught = int.Parse(game.GetPoints());
			// Then at the far left it misses every item: four misses end each round, the third the
			// game.
			score = -1;
			PlayerStateManager.event_MinigameCompleteWithScore += Scored;
			try
			{
				Input.mousePosition -= new Vector3(Screen.width, 0f, 0f);
				Assert.True(EngineHost.RunUntil(() => MiniGameController.currentMiniGame == null, 3000), "the game never ended");
			}
			finally
			{
				PlayerStateManager.event_MinigameCompleteWithScore -= Scored;
				Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			}
			Assert.True(caught >= 5 && score == caught, "caught " + caught + ", score " + score);
		}
	}
}
