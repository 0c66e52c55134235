using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	// J28 the phone and J30 its invitations, in the house entered as the program enters it; the
	// tutorial is left as finished (its end tells the phone's widget to show).
	public class PhoneTests
	{
		internal static Engine ToHouse()
		{
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded && !UILoading.instance.IsShowing(), 2000), "the house never loaded");
			Engine engine = Engine.Get();
			engine.tutorial.istutorialActive = false;
			engine.tutorial.FireOnTutorialChange(TutorialState.EObjective.Estudiar2);
			return engine;
		}

		// Lets frames pass as a player waiting with a hand on the mouse, until the condition holds.
		internal static bool Until(System.Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i += 30) TestWorld.Play("wait 30");
			return done();
		}

		static bool Shown(string path)
		{
			return EngineHost.Find(path) != null;
		}

		// A better phone arrives (as the delivery hands it to the widget): the widget's apps open
		// the phone on the wall with a friend's post, the friends, the agenda and the news.
		[Fact]
		public void J28_TheWidgetsAppsOpenThePhoneOnWallFriendsAgendaAndNews()
		{
			Engine engine = ToHouse();
			GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.MobileB2G2, 0);
			GamingPlatformDAO.ResetPlatforms();
			UIGameBoxMobile widget = UIController.instance.uiGame.goMobile.GetComponent<UIGameBoxMobile>();
			widget.mobile = GamingPlatformDAO.GamingPlatform.MobileB2G2;
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			engine.socialNetworkDAO.CreateNewRow((int)friend.Youtuber, "hello phone", null);
			Assert.True(Until(() => widget.buttonSocial.interactable, 60));

			TestWorld.Play("click buttonSocial");
			Assert.True(UIController.instance.isMobileActive());
			Assert.True(Shown("/CommonClon/UI/Mobile/wall") && Shown("/CommonClon/UI/Mobile/wallActive"));
			Assert.Equal("hello phone", TestWorld.TextOf("/CommonClon/UI/Mobile/wall/content/wallRow(Clone)/message"));
			Assert.Equal(YoutuberDAO.GetYoutuberController((int)friend.Youtuber).name, TestWorld.TextOf("/CommonClon/UI/Mobile/wall/content/wallRow(Clone)/userName"));

			TestWorld.Play("click /CommonClon/UI/Mobile/buttonFriends");
			Assert.False(Shown("/CommonClon/UI/Mobile/wall"));
			Text[] names = UIController.instance.popups[(int)UIController.EPopup.Mobile].GetComponentsInChildren<UIMobileFriendBox>().Select(b => b.textName).ToArray();
			Assert.Equal(engine.socialNetworkDAO.friendList.Select(f => f.youtuber.name), names.Select(n => n.text));

			TestWorld.Play("click /CommonClon/UI/Mobile/buttonAgenda");
			Assert.Equal("Next events", TestWorld.TextOf("/CommonClon/UI/Mobile/monthName"));
			Assert.Equal("Exam", TestWorld.TextOf("/CommonClon/UI/Mobile/agenda/content/agendaRow(Clone)/message"));

			engine.notifications.addMessage(SystemNotifications.NotificationType.News, "news item", null, 0f);
			TestWorld.Play("click /CommonClon/UI/Mobile/buttonNotifications");
			Assert.Equal("news item", TestWorld.TextOf("/CommonClon/UI/Mobile/notifications/content/notificationRow(Clone)/title"));
		}
	}
}
