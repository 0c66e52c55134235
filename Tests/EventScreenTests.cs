using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The events screen and the notification boxes, in the house entered as the program
	// enters it (the tutorial left as finished).
	public class EventScreenTests
	{
		static bool Shown(string path)
		{
			return EngineHost.Find(path) != null;
		}

		// The game's events button lists the coming events; one is paid for in its box, and a
		// friend is invited through its slot.
		[Fact]
		public void AnEventIsPaidInTheEventsScreenWithAFriendInvited()
		{
			Engine engine = PhoneTests.ToHouse();
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			DAO.Event yacht = engine.events.createEventInBD(EventDAO.GetEventData(7), engine.current_day + 0.01f);
			TestWorld.Play("click buttonEvents");
			UIEventBox[] boxes = UIController.instance.popups[(int)UIController.EPopup.Events].GetComponentsInChildren<UIEventBox>();
			int i = System.Array.FindIndex(boxes, b => b.eventReference.Id == yacht.Id);
			Assert.Equal(yacht.Name, boxes[i].titleText.text);
			string box = "/CommonClon/UI/Events/content/event" + i;
			TestWorld.Play("click " + box + "/buttonPay");
			Assert.Equal(1, new DAO.Event(yacht.Id).Payed);
			Assert.False(boxes[i].payButton.interactable);
			TestWorld.Play("click " + box + "/buttonFriend0");
			Assert.True(Shown("/CommonClon/UI/Events/friendsBox"));
			int row = FriendData.GetAll().FindIndex(f => f.Youtuber == friend.Youtuber);
			TestWorld.Play("click buttonAdd#" + (row + 1));
			Assert.Equal(friend.Youtuber + "_x_x", new DAO.Event(yacht.Id).Friends_ids);
			Assert.False(Shown("/CommonClon/UI/Events/friendsBox"));
			TestWorld.Play("click /CommonClon/UI/Events/buttonClose");
		}

		// The news box shows one notification at a time: the next waits while the first is shown
		// and comes in once it has gone out; clicked, the box opens the phone on its news.
		[Fact]
		public void TheNewsBoxShowsItsNotificationsOneAtATimeAndOpensThePhonesNews()
		{
			Engine engine = PhoneTests.ToHouse();
			const string news = "/CommonClon/uiGame/boxNotiNews";
			engine.notifications.addMessage(SystemNotifications.NotificationType.News, "first news", null, 0f);
			Assert.True(PhoneTests.Until(() => TestWorld.TextOf(news + "/textMessage") == "first news", 90), "the news never came in");
			engine.notifications.addMessage(SystemNotifications.NotificationType.News, "second news", null, 0f);
			TestWorld.Play("wait 90");
			Assert.Equal("first news", TestWorld.TextOf(news + "/textMessage"));
			Assert.True(PhoneTests.Until(() => TestWorld.TextOf(news + "/textMessage") == "second news", 300), "the second news never came in");

			TestWorld.Play("click " + news);
			Assert.True(UIController.instance.isMobileActive());
			UIMobileNotificationBox[] rows = UIController.instance.popups[(int)UIController.EPopup.Mobile].GetComponentsInChildren<UIMobileNotificationBox>();
			Assert.Equal(new[] { "first news", "second news" }, rows.Select(r => r.title.text));
		}
	}
}
