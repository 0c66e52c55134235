using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using EPopup = UIController.EPopup;

namespace Tests
{
	// The game's screens, opened by the code that opens them and worked through their own
	// handlers, in a new game played to the house as the program plays it.
	public class ScreenTests
	{
		// The house, with a game.
		static Engine InHouse()
		{
			// As HouseTests: a new game of its own (the newest save may be another test's, in
			// another house), in a slot that the saves of earlier tests leave free.
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2", "click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext", "type inputText Ana", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !Game.instance.loading, 2000), "the house never loaded");
			return Game.instance.GetEngine();
		}

		static T Open<T>(EPopup popup) where T : UIGenericScreen
		{
			UIController.instance.ShowScreen(popup);
			EngineHost.RunFrames(2);
			return (T)UIController.instance.popups[(int)popup];
		}

		// J27: the friends screen ranks the other youtubers and the player.
		[Fact]
		public void TheFriendsScreenRanksEveryYoutuber()
		{
			Engine engine = InHouse();
			UIFriendsScreen friends = Open<UIFriendsScreen>(EPopup.Friends);
			string[] names = friends.content.GetComponentsInChildren<UIFriendElement>().Select(f => f.textName.text).ToArray();
			Assert.Equal(YoutuberDAO.GetOtherYoutubers().Count + 1, names.Length);
			Assert.Contains(engine.youtuber.name, names);
			friends.OnButtonClose();
		}

		// J29, J20: another youtuber's profile; the player's talent tree raises a rank.
		[Fact]
		public void AProfileShowsItsYoutuberAndATalentRankRises()
		{
			Engine engine = InHouse();
			UIMyInfoScreen info = (UIMyInfoScreen)UIController.instance.popups[(int)EPopup.Stats];
			YoutuberController other = YoutuberDAO.GetYoutuberController(YoutuberDAO.GetOtherYoutubers()[0].Id);
			info.SetYoutuber(other);
			Open<UIMyInfoScreen>(EPopup.Stats);
			info.OnButtonClose();

			info.SetYoutuber(engine.youtuber);
			engine.youtuber.talentPoints++;
			int points = engine.youtuber.talentPoints;
			Open<UIMyInfoScreen>(EPopup.Stats);
			TestWorld.Play("click buttonTalents");
			// The first talent that can rise.
			UITalent box = info.GetComponentsInChildren<UITalent>().First(t => t.buttonLevelup.gameObject.activeInHierarchy);
			int rank = box.talent.rank;
			TestWorld.Play("click /CommonClon/UI/Stats/talents/" + box.name + "/buttonLevelup");
			Assert.Equal(rank + 1, box.talent.rank);
			Assert.Equal(points - 1, engine.youtuber.talentPoints);
			info.OnButtonClose();
		}

		// J28: the phone's agenda shows the coming exam; its friends list the known youtubers.
		[Fact]
		public void ThePhoneShowsTheAgendaAndTheFriends()
		{
			InHouse();
			UIMobileDevice mobile = Open<UIMobileDevice>(EPopup.Mobile);
			TestWorld.Play("click buttonAgenda");
			Assert.Contains(mobile.agendaContainer.GetComponentsInChildren<UIMobileAgendaBox>(), a => a.message.text == LocaleManager.getLiteral("_agenda_exam"));
			TestWorld.Play("click buttonFriends");
			EngineHost.RunFrames(5);
			Assert.NotEmpty(mobile.friendsContainer.GetComponentsInChildren<UIMobileFriendBox>());
			UIController.instance.HideActiveScreen();
		}

		// J33: a course is bought from the courses screen.
		[Fact]
		public void ACourseIsBoughtFromTheCoursesScreen()
		{
			Engine engine = InHouse();
			engine.AddMoney(500f);
			UICorusesScreen courses = Open<UICorusesScreen>(EPopup.Courses);
			float money = engine.Money;
			TestWorld.Play("click buttonStart");
			Assert.True(engine.Money < money);
			Assert.False(courses.gameObject.activeSelf);
		}

		// J34: the work screen offers the day's jobs.
		[Fact]
		public void TheWorkScreenOffersJobs()
		{
			InHouse();
			UIWork work = Open<UIWork>(EPopup.Work);
			Assert.NotEmpty(work.workContainer.GetComponentsInChildren<UIWorkBox>());
			work.ButtonClose();
		}
	}
}
