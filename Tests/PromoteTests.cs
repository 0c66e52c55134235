using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PromoteTests
	{
		// From level 10 with a phone, the video's card offers the forums promotion too; bought,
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
	}
}
