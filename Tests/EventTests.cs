using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// Events and stories, on a new game in its own save file.
	public class EventTests : System.IDisposable
	{
		public void Dispose()
		{
			TestWorld.EndGame();
		}

		// An invitation paid for is kept until its day and then started; one left unpaid is
		// dropped once its day has passed. At the event, the youtubers met are the new friends.
		[Fact]
		public void PaidInvitationIsKeptUnpaidIsDroppedAndMetYoutubersAreNewFriends()
		{
			Engine engine = TestWorld.NewGame();
			engine.narrativa.Init();
			engine.agendaDAO.Init();
			engine.events.Initialize();
			DAO.Event_data fair = EventDAO.GetEventData(6);
			DAO.Event paid = engine.events.createEventInBD(fair, engine.current_day + 1f);
			EventDAO.SetHasPayed((int)paid.Id);
			DAO.Event unpaid = engine.events.createEventInBD(fair, engine.current_day + 0.5f);
			Assert.Equal(2, EventDAO.GetAllIncomingEvents().Count);

			engine.current_day += 0.75f;
			engine.events.Update();
			Assert.Equal(paid.Id, engine.events.GetNextEvent().Id);
			Assert.Null(engine.events.GetEvent((int)unpaid.Id));

			engine.eventController.SetEvent(paid, engine.youtuber.data);
			long[] met = YoutuberDAO.GetOtherYoutubers().Take(2).Select(y => y.Id).ToArray();
			foreach (long y in met.Concat(met)) engine.eventController.AddNewFriend((int)y);
			Assert.Equal(met.Select(y => (int)y), engine.eventController.GetNewFriends());
		}

		// An order of a gaming video is made for a friend, accepted, and completed by a
		// published video of its game and type.
		[Fact]
		public void GamingOrderIsAcceptedAndCompletedByItsVideo()
		{
			Engine engine = TestWorld.NewGame();
			engine.narrativa.Init();
			engine.agendaDAO.Init();
			engine.talentController.loadGamingTalents();
			TestWorld.Make<CaratulaGenerator>();
			ChannelDAO.Init();
			StoryFactory.activeStories.Clear();
			Story story = StoryFactory.createStory(new DAO.Story_data(2));
			Assert.NotNull(story.data);
			story.AcceptStory();
			Assert.Contains(story, StoryFactory.activeStories);
			Assert.Equal(0, new DAO.Story(story.data.Id).Complete);

			DAO.Gaming_game game = GamingGameLibraryDAO.GetGameForID(story.data.Param1);
			VideoMaker video = new VideoMaker((VideoMaker.VideoType)story.data.Param2, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, engine.youtuber.data.Id, game);
			StoryFactory.CheckVideoGaming(video);
			Assert.DoesNotContain(story, StoryFactory.activeStories);
			Assert.Equal(1, new DAO.Story(story.data.Id).Complete);
		}
	}

	// The places, in the game: an event paid for, with a friend invited, starts on its day and,
	// out of the door (as the order to go to it leaves the house), its place loads; the player
	// plays it to its end (the summary with the new friends) and comes home.
	public class EventPlaceTests
	{
		const string Menu = "/UISpawner/circularMenu/itemTemplate(Clone)/btn";

		static DAO.Friend_data GoTo(System.Func<Engine, float, DAO.Event> make, string scene)
		{
			Engine engine = PhoneTests.ToHouse();
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			DAO.Event party = make(engine, engine.current_day + 0.01f);
			party.Payed = 1;
			party.Friends_ids = friend.Youtuber + "_x_x";
			party.Save();
			engine.events.SyncEvents();
			PlayerStateManager player = Game.instance.player[0];
			Assert.True(PhoneTests.Until(() => player.IsOrderEnqueued(OrderActions.EOrderActions.OA_GoParty), 600), "the event never started");
			player.currentOrderQueue = new OrderQueue(OrderActions.EOrderActions.OA_GoParty, player, Game.instance.tObjects.Find(o => o is TDoor), YoutuberController.YoutuberAction.EventParty);
			Game.instance.OnPlayerExitDoor(engine.youtuber);
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == scene && Game.instance.loaded, 2000), scene + " never loaded");
			return friend;
		}

		static bool Summary()
		{
			return UIController.instance.popups[(int)UIController.EPopup.EventComplete].gameObject.activeSelf;
		}

		// The summary is closed and the house loads again.
		static void Home()
		{
			TestWorld.Play("click /CommonClon/UI/EventComplete/buttonClose");
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded, 2000), "never back home");
		}

		// From the first house the character, dressed for a paid fair on its day, walks out by the
		// door, and the fair's place loads.
		[Fact]
		public void FromTheFirstHouseTheCharacterWalksOutByTheDoorToThePlace()
		{
			Engine engine = PhoneTests.ToHouse();
			DAO.Event fair = engine.events.createEventInBD(EventDAO.GetEventData(6), engine.current_day + 0.01f);
			EventDAO.SetHasPayed((int)fair.Id);
			engine.events.SyncEvents();
			Assert.True(PhoneTests.Until(() => EngineHost.Find("/CommonClon/UI/Closet/buttonParty") != null, 600), "never dressed for the fair");
			TestWorld.Play("click /CommonClon/UI/Closet/buttonParty");
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == "convenciones1" && Game.instance.loaded, 2000), "never went out by the door");
		}

		// The disco, with the invited friend and other guests: a guest met there is a new friend,
		// and leaving early shows the summary with that friend.
		[Fact]
		public void TheDiscoEndsWhenThePlayerLeavesWithItsNewFriendInTheSummary()
		{
			DAO.Friend_data friend = GoTo((e, day) => EventDAO.CreateDisco(day), "discoteca");
			Assert.Equal(1, new DAO.Event(Engine.Get().youtuber.GetFutureParty().Id).Assisted);
			Assert.Contains(Game.instance.friends, f => f.youtuberID == friend.Youtuber);
			PlayerStateManager guest = Game.instance.friends.First(f => FriendData.GetByYoutuber(f.youtuberID).Relation == 0);
			FriendData.IncreaseLevel(FriendData.GetByYoutuber(guest.youtuberID), 1f);
			Assert.Contains(guest.youtuberID, Engine.Get().eventController.GetNewFriends());

			TestWorld.Play("click buttonLeave");
			Assert.True(PhoneTests.Until(Summary, 300), "no summary");
			Assert.Equal(YoutuberDAO.GetYoutuber(guest.youtuberID).Name, TestWorld.TextOf("/CommonClon/UI/EventComplete/friend0/labelName"));
			Home();
		}

		// The cinema starts at its photocall: the player poses, goes in, takes a free seat, and the
		// film runs to the summary.
		[Fact]
		public void TheCinemaGoesFromItsPhotocallToASeatAndItsFilmToTheSummary()
		{
			GoTo((e, day) => EventDAO.CreateCinema(day), "Photocall");
			PlayerStateManager player = Game.instance.player[0];
			TestWorld.Play("click photocall", "click " + Menu);
			Assert.True(PhoneTests.Until(() => Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Pose, 300), "never posed");
			TestWorld.Play("click exit", "click " + Menu);
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == "cinema" && Game.instance.loaded, 2000), "the cinema never loaded");
			TestWorld.Play("wait 100", "click seat39", "click " + Menu);
			Assert.True(PhoneTests.Until(() => Game.instance.isPartyOutside, 900), "the film never began");
			Assert.Equal(EPlayerStates.PS_Butaca, Game.instance.player[0].currentStateEnum);
			Assert.True(PhoneTests.Until(Summary, 4000), "no summary");
			Home();
		}

		// The fair's setup runs to its end (its stands sell the retro console, with its logo), and
		// its countdown tells the time left; leaving early shows the summary.
		[Fact]
		public void TheConventionSetsUpItsStandsAndEndsWhenThePlayerLeaves()
		{
			GoTo((e, day) => e.events.createEventInBD(EventDAO.GetEventData(6), day), "convenciones1");
			Assert.Contains(Game.instance.friends, f => f.consoleForSell != null && f.sellType > 0);
			TestWorld.Play("wait 60");
			Assert.Matches("^[0-5][0-9]:[0-5][0-9]$", TestWorld.TextOf("/CommonClon/uiGame/uiTopEvents/timeLeft"));
			TestWorld.Play("click buttonLeave");
			Assert.True(PhoneTests.Until(Summary, 300), "no summary");
			Home();
		}

		// The presentation hall runs for the event's time to its summary, then goes on to the
		// events photocall, whose way out leads home.
		[Fact]
		public void ThePresentationRunsToItsSummaryAndGoesOnToItsPhotocallThenHome()
		{
			GoTo((e, day) => EventDAO.CreatePresentation(1, day, false), "sala_actes");
			Assert.True(PhoneTests.Until(Summary, 4000), "no summary");
			TestWorld.Play("click /CommonClon/UI/EventComplete/buttonClose");
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == "Photocall Eventos" && Game.instance.loaded, 2000), "the photocall never loaded");
			TestWorld.Play("click exit", "click " + Menu);
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded, 2000), "never back home");
		}

		// A wedding goes ahead with the fiance(e) still engaged: the couple marry and, after the
		// march, go home. One whose friend has become an enemy (a hater) is called off on its day.
		[Fact]
		public void TheWeddingWithTheEngagedFriendMarriesThemAndOneNoLongerEngagedIsCalledOff()
		{
			DAO.Friend_data friend = null;
			GoTo((e, day) =>
			{
				friend = FriendData.GetAll().First(f => f.Relation > 0);
				friend.Relation = (long)FriendData.EFriendRelation.Engaged;
				friend.Save();
				DAO.Event wedding = EventDAO.AddWeddingEvent((int)friend.Youtuber);
				wedding.Day = day;
				return wedding;
			}, "Cinematica Boda");
			Assert.True(PhoneTests.Until(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded, 2000), "never back home");
			// Home, the couple are married.
			Assert.True(PhoneTests.Until(() => FriendData.GetByYoutuber((int)friend.Youtuber).Relation == (long)FriendData.EFriendRelation.Married, 100));

			Engine engine = Engine.Get();
			engine.tutorial.istutorialActive = false;
			friend.Relation = (long)FriendData.EFriendRelation.Hater;
			friend.Save();
			DAO.Event off = EventDAO.AddWeddingEvent((int)friend.Youtuber);
			off.Day = engine.current_day + 0.01f;
			off.Save();
			engine.events.SyncEvents();
			Assert.True(PhoneTests.Until(() =>
			{
				DAO.Events rows = new DAO.Events();
				rows.GetBySqlStatement("select * from event where id = {0}", off.Id);
				return rows.Count == 0;
			}, 600), "the wedding was not called off");
			Assert.Null(engine.events.GetEvent((int)off.Id));
			Assert.False(Game.instance.player[0].IsOrderEnqueued(OrderActions.EOrderActions.OA_GoParty));
		}
	}
}
