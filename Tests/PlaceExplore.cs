using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class PlaceExplore
	{
		[Theory]
				[InlineData("cine")]
				[InlineData("presentation")]
		[InlineData("wedding")]
		public void Explore(string kind)
		{
			var w = new System.IO.StreamWriter("/work/scratch/phone/place-" + kind + ".txt") { AutoFlush = true };
			var old = System.Console.Out;
			System.Console.SetOut(w);
			try
			{
				Engine engine = PhoneTests.ToHouse();
				DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
				float day = engine.current_day + 0.01f;
				DAO.Event e = kind == "disco" ? EventDAO.CreateDisco(day) : kind == "cine" ? EventDAO.CreateCinema(day) : kind == "feria" ? engine.events.createEventInBD(EventDAO.GetEventData(6), day)
					: kind == "presentation" ? EventDAO.CreatePresentation(1, day, false) : EventDAO.AddWeddingEvent((int)friend.Youtuber);
				if (kind == "wedding") { friend.Relation = 6; friend.Save(); e.Day = day; }
				e.Payed = 1;
				e.Friends_ids = friend.Youtuber + "_x_x";
				e.Save();
				engine.events.SyncEvents();
				PlayerStateManager player = Game.instance.player[0];
				bool ok = PhoneTests.Until(() => player.IsOrderEnqueued(OrderActions.EOrderActions.OA_GoParty), 600);
				System.Console.WriteLine("goparty " + ok);
				player.currentOrderQueue = new OrderQueue(OrderActions.EOrderActions.OA_GoParty, player, Game.instance.tObjects.Find(o => o is TDoor), YoutuberController.YoutuberAction.EventParty);
				Game.instance.OnPlayerExitDoor(engine.youtuber);
				string house = SceneManager.GetActiveScene().name;
				ok = PhoneTests.Until(() => SceneManager.GetActiveScene().name != house && Game.instance.loaded, 2000);
				System.Console.WriteLine("loaded " + ok + " " + SceneManager.GetActiveScene().name + " place " + Game.instance.place + " friends " + Game.instance.friends.Count + " remaining " + engine.youtuber.partyRemainingTime + " outside " + Game.instance.isPartyOutside);
				if (SceneManager.GetActiveScene().name.StartsWith("Photocall"))
				{
					TestWorld.Play("click photocall", "show UISpawner", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn");
					ok = PhoneTests.Until(() => player == null || Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Pose, 300);
					System.Console.WriteLine("pose " + ok + " " + Game.instance.player[0].currentStateEnum);
					TestWorld.Play("wait 200", "click exit", "show UISpawner", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn");
					ok = PhoneTests.Until(() => SceneManager.GetActiveScene().name == "cinema" && Game.instance.loaded, 2000);
					System.Console.WriteLine("cinema " + ok + " " + SceneManager.GetActiveScene().name + " " + Game.instance.player[0].currentStateEnum);
				}
				TestWorld.Play("show");
				for (int i = 0; i < 8; i++)
				{
					ok = PhoneTests.Until(() => !Game.instance.loaded || UIController.instance.popups[(int)UIController.EPopup.EventComplete].gameObject.activeSelf, 1000);
					System.Console.WriteLine("step " + i + " " + SceneManager.GetActiveScene().name + " loaded " + Game.instance.loaded + " summary " + UIController.instance.popups[(int)UIController.EPopup.EventComplete].gameObject.activeSelf + " remaining " + engine.youtuber.partyRemainingTime + " day " + engine.current_day + " outside " + Game.instance.isPartyOutside + " state " + (Game.instance.player.Length > 0 && Game.instance.player[0] != null ? Game.instance.player[0].currentStateEnum.ToString() : "-"));
					if (UIController.instance.popups[(int)UIController.EPopup.EventComplete].gameObject.activeSelf) { TestWorld.Play("show EventComplete"); break; }
				}
			}
			finally { System.Console.SetOut(old); w.Close(); }
		}
	}
}
