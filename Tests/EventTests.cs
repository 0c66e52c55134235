using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// J30 events and J31 stories, on a new game in its own save file.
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

	// J30 in the game: an accepted (paid) invitation starts on its day, and out of the door its
	// place loads with the invited friend and other guests; a youtuber met there is a new friend.
	public class EventPlaceTests
	{
		[Fact]
		public void AcceptedInvitationLoadsItsPlaceWithItsGuests()
		{
			TestWorld.ToMainMenu();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded, 2000), "the house never loaded");
			Engine engine = Engine.Get();
			engine.tutorial.istutorialActive = false;
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			DAO.Event party = EventDAO.CreateDisco(engine.current_day + 0.01f);
			party.Friends_ids = friend.Youtuber + "_x_x";
			party.Save();
			engine.events.SyncEvents();
			PlayerStateManager player = Game.instance.player[0];
			Assert.True(EngineHost.RunUntil(() => player.IsOrderEnqueued(OrderActions.EOrderActions.OA_GoParty), 600), "the party never started");

			// Out of the door, as the order to go to the party leaves it.
			player.currentOrderQueue = new OrderQueue(OrderActions.EOrderActions.OA_GoParty, player, Game.instance.tObjects.Find(o => o is TDoor), YoutuberController.YoutuberAction.EventParty);
			Game.instance.OnPlayerExitDoor(engine.youtuber);
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "discoteca" && Game.instance.loaded, 2000), "the disco never loaded");
			Assert.Equal(1, new DAO.Event(party.Id).Assisted);
			Assert.Contains(Game.instance.friends, f => f.youtuberID == friend.Youtuber);
			PlayerStateManager guest = Game.instance.friends.First(f => FriendData.GetByYoutuber(f.youtuberID).Relation == 0);
			Assert.True(Game.instance.friends.Count > 1);
			FriendData.IncreaseLevel(FriendData.GetByYoutuber(guest.youtuberID), 1f);
			Assert.Contains(guest.youtuberID, engine.eventController.GetNewFriends());
		}
	}
}
