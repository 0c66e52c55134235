using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	// The phone and its invitations, in the house entered as the program enters it; the
	// tutorial is left as finished (its end tells the phone's widget to show).
	public class PhoneTests
	{
		internal static Engine ToHouse()
		{
			// A fresh phone: its rows are kept by id for the whole session (the interface outlives
			// the games), so the earlier tests' interface goes, as a language change drops it, and
			// the game starts again from scene 0.
			if (CommonClon.instance != null)
			{
				Object.DestroyImmediate(CommonClon.instance.gameObject);
				SceneManager.LoadScene(0);
			}
			TestWorld.ToHouse();
			Engine engine = Engine.Get();
			engine.tutorial.istutorialActive = false;
			engine.tutorial.FireOnTutorialChange(TutorialState.EObjective.Estudiar2);
			// The house settles (its screens wake and hide) as a player looks around.
			TestWorld.Play("wait 30");
			return engine;
		}

		// Lets frames pass as a player waiting with a hand on the mouse, until the condition holds.
		internal static bool Until(System.Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i += 30) TestWorld.Play("wait 30");
			return done();
		}

		// The agenda's rows, in the order shown.
		static UIMobileAgendaBox[] Rows()
		{
			Transform rows = ((UIMobileDevice)UIController.instance.popups[(int)UIController.EPopup.Mobile]).agendaContainer;
			return rows.Cast<Transform>().Where(r => r.gameObject.activeSelf).Select(r => r.GetComponent<UIMobileAgendaBox>()).ToArray();
		}

		static bool Shown(string path)
		{
			return EngineHost.Find(path) != null;
		}

		// A better phone arrives (as the delivery hands it to the widget): the widget's apps open
		// the phone on the wall with a friend's post, the friends, the agenda and the news.
		[Fact]
		public void TheWidgetsAppsOpenThePhoneOnWallFriendsAgendaAndNews()
		{
			Engine engine = ToHouse();
			GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.MobileB2G2, 0);
			GamingPlatformDAO.ResetPlatforms();
			UIGameBoxMobile widget = UIController.instance.uiGame.goMobile.GetComponent<UIGameBoxMobile>();
			widget.mobile = GamingPlatformDAO.GamingPlatform.MobileB2G2;
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			engine.socialNetworkDAO.CreateNewRow((int)friend.Youtuber, "hello phone", null);
			Assert.True(Until(() => widget.buttonSocial.interactable, 300));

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

		// An invitation in the agenda, opened and paid for, with a friend invited through its
		// slot, starts on its day and, out of the door, its place loads with the friend; one the
		// player says no to stays unpaid and is dropped when its day passes.
		[Fact]
		public void AnInvitationAcceptedInTheAgendaLoadsItsPlaceWithTheFriendAndOneDeclinedIsDropped()
		{
			Engine engine = ToHouse();
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			DAO.Event yacht = engine.events.createEventInBD(EventDAO.GetEventData(7), engine.current_day + 0.02f);
			DAO.Event other = engine.events.createEventInBD(EventDAO.GetEventData(7), engine.current_day + 0.01f);
			float money = engine.Money;
			TestWorld.Play("wait 15", "click buttonAgenda");
			// The two invitations first, by their days, then the exam.
			Assert.Equal(new[] { "Party on a yacht", "Party on a yacht", "Exam" }, Rows().Select(r => r.message.text).Take(3));
			TestWorld.Play("click buttonDetail#1", "click toggleNotAssist", "click buttonDetail#1");
			Assert.Equal(0, new DAO.Event(other.Id).Payed);

			// The row's own pay button (a shop screen an earlier test left open has one of that name).
			TestWorld.Play("click buttonDetail#2");
			UnityEngine.EventSystems.EventSystem.Click(Rows()[1].buyButton.gameObject);
			EngineHost.RunFrame();
			Assert.Equal(1, new DAO.Event(yacht.Id).Payed);
			Assert.Equal(money - yacht.Cost, engine.Money);
			Assert.Equal("You are going", Rows()[1].second_line_message.text);
			TestWorld.Play("click buttonFriend0");
			Assert.True(Shown("/CommonClon/UI/Mobile/eventFriends"));
			int row = FriendData.FindEqualOrBetterThan(FriendData.EFriendRelation.Unknown).FindIndex(f => f.Youtuber == friend.Youtuber);
			TestWorld.Play("click buttonInvite#" + (row + 1));
			Assert.Equal(friend.Youtuber + "_x_x", new DAO.Event(yacht.Id).Friends_ids);
			Assert.False(Shown("/CommonClon/UI/Mobile/eventFriends"));
			UIController.instance.HideScreen(UIController.EPopup.Mobile);

			Assert.True(Until(() => engine.events.GetEvent((int)other.Id) == null, 600), "the declined invitation was kept");
			PlayerStateManager player = Game.instance.player[0];
			Assert.True(Until(() => player.IsOrderEnqueued(OrderActions.EOrderActions.OA_GoParty), 600), "the party never started");
			// Out of the door, as the order to go to the party leaves it.
			player.currentOrderQueue = new OrderQueue(OrderActions.EOrderActions.OA_GoParty, player, Game.instance.tObjects.Find(o => o is TDoor), YoutuberController.YoutuberAction.EventParty);
			Game.instance.OnPlayerExitDoor(engine.youtuber);
			Assert.True(Until(() => SceneManager.GetActiveScene().name == "barco" && Game.instance.loaded, 2000), "the yacht never loaded");
			Assert.Contains(Game.instance.friends, f => f.youtuberID == friend.Youtuber);
		}

		// The selfie: the widget's selfie app puts the character in the selfie pose with the
		// selfie camera on; the photo taken comes back to the phone as a new post, which is sent to
		// the wall with its photo.
		[Fact]
		public void ASelfieTakenWithThePhoneIsPostedOnTheWall()
		{
			Engine engine = ToHouse();
			GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.MobileB2G2, 0);
			GamingPlatformDAO.ResetPlatforms();
			UIGameBoxMobile widget = UIController.instance.uiGame.goMobile.GetComponent<UIGameBoxMobile>();
			widget.mobile = GamingPlatformDAO.GamingPlatform.MobileB2G2;
			Assert.True(Until(() => widget.buttonSelfie.interactable, 300));

			TestWorld.Play("click buttonSelfie", "wait 5");
			PlayerStateManager player = Game.instance.player[0];
			Assert.Equal(EPlayerStates.PS_Selfie, player.currentStateEnum);
			Assert.False(UIController.instance.isMobileActive());
			// The camera starts once the selfie pose is held.
			Assert.True(Until(() => Shown("selfieCam"), 150), "the selfie camera never started");
			TestWorld.Play("click buttonPhoto", "wait 5");
			Assert.False(Shown("selfieCam"));
			Assert.True(UIController.instance.isMobileActive());
			Assert.Equal("Look at my new selfie!", TestWorld.TextOf("newWallText"));
			TestWorld.Play("click buttonSend", "wait 5");
			DAO.Social_network post = engine.socialNetworkDAO.GetMessages().Cast<DAO.Social_network>().First(m => m.Youtuber_id == engine.youtuber.GetID());
			Assert.Equal("Look at my new selfie!", post.Message);
			Assert.NotNull(engine.socialNetworkDAO.GetPhoto(post));
			Assert.Equal(EPlayerStates.PS_Idle, player.currentStateEnum);
		}

		// The wall's hourly feed: the followed friends' posts tell of games coming (announced,
		// not out) and of games out, never of a coming one as out; a friend unfollowed is no
		// longer followed and keeps his posts; with no one followed, nothing is posted.
		[Fact]
		public void TheFeedTellsOfGamesComingAndOutFromTheFollowedFriendsOnly()
		{
			Engine engine = ToHouse();
			SocialNetworkDAO wall = engine.socialNetworkDAO;
			DAO.Gaming_genres genres = new DAO.Gaming_genres();
			genres.GetBySqlStatement("select * from gaming_genre where id!=13;");
			// Named apart from the games out (the names are drawn from a few words).
			string[] coming = Enumerable.Range(0, 5).Select(i =>
			{
				DAO.Gaming_game game = GamingGameLibraryDAO.GenerateNewRandomgame(new DAO.Gaming_platform(32), engine.current_day, genres, Engine.GetSavegame());
				game.Name = "Coming " + i;
				game.Save();
				return game.Name;
			}).ToArray();
			System.Reflection.FieldInfo nextFeed = typeof(SocialNetworkDAO).GetField("nextTimeFeed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			System.Func<string[]> posts = () =>
			{
				DAO.Social_networks rows = new DAO.Social_networks();
				rows.GetBySqlStatement("select * from social_network where id_savegame={0}", Engine.GetSavegame());
				return rows.Cast<DAO.Social_network>().Select(r => r.Message).ToArray();
			};
			System.Func<string, string, bool> told = (message, key) => coming.Any(name => Enumerable.Range(1, 10).Any(k => message == LocaleManager.getLiteral(key + k, "game", name)));
			int before = posts().Length;
			for (int i = 0; i < 100; i++)
			{
				nextFeed.SetValue(wall, engine.current_day - 0.01f);
				wall.HourlyUpdate();
			}
			string[] feed = posts().Skip(before).ToArray();
			Assert.Contains(feed, m => told(m, "social_game_hype_random_message_"));
			Assert.DoesNotContain(feed, m => told(m, "social_game_launched_random_message_"));

			int followed = wall.friendList.Count;
			SocialNetworkFriend friend = wall.friendList[0];
			int kept = posts().Length;
			wall.UnFollowFB(friend.youtuber.GetID());
			Assert.Equal(followed - 1, wall.friendList.Count);
			Assert.False(wall.IsFollower(friend.youtuber.GetID()));
			Assert.Equal(kept, posts().Length);
			foreach (SocialNetworkFriend other in wall.friendList.ToArray())
				wall.UnFollowFB(other.youtuber.GetID());
			nextFeed.SetValue(wall, engine.current_day - 0.01f);
			wall.HourlyUpdate();
			Assert.Equal(kept, posts().Length);
		}
	}
}
