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

		// The friends screen ranks the other youtubers and the player.
		[Fact]
		public void TheFriendsScreenRanksEveryYoutuber()
		{
			Engine engine = InHouse();
			UIFriendsScreen friends = Open<UIFriendsScreen>(EPopup.Friends);
			string[] names = friends.content.GetComponentsInChildren<UIFriendElement>().Select(f => f.textName.text).ToArray();
			Assert.Equal(YoutuberDAO.GetOtherYoutubers().Count + 1, names.Length);
			Assert.Contains(engine.youtuber.name, names);
			// A row filled again for another youtuber shows that one's relation alone.
			DAO.Friend_data friend = FriendData.GetAll().First(f => f.Relation > 0);
			UIFriendElement row = friends.content.GetComponentsInChildren<UIFriendElement>()[0];
			row.Fill((int)friend.Youtuber, 1);
			row.Fill(engine.youtuber.GetID(), 1);
			Assert.Equal(new[] { 0 }, Enumerable.Range(0, row.relationImages.Length).Where(i => row.relationImages[i].gameObject.activeSelf));
			friends.OnButtonClose();
		}

		// Another youtuber's profile shows the image of its relation to the player and
		// its channels unlocked; the player's talent tree raises a rank, kept in the save, and
		// with no points left offers no more.
		[Fact]
		public void AProfileShowsItsYoutuberAndATalentRankRises()
		{
			Engine engine = InHouse();
			UIMyInfoScreen info = (UIMyInfoScreen)UIController.instance.popups[(int)EPopup.Stats];
			YoutuberController other = YoutuberDAO.GetYoutuberController(YoutuberDAO.GetOtherYoutubers()[0].Id);
			info.SetYoutuber(other);
			Open<UIMyInfoScreen>(EPopup.Stats);
			// The image of each stage, by its number (Unknown 0 ... Married 8).
			int[] image = { 0, 2, 1, 6, 5, 7, 4, 3, 6 };
			Assert.True(info.relationInfo.gameObject.activeSelf);
			Assert.Equal(new[] { image[FriendData.GetByYoutuber(other.GetID()).Relation] }, Enumerable.Range(0, 8).Where(i => info.relationInfo.imgsFriendStatus[i].activeSelf));
			DAO.Channels channels = ChannelDAO.getChannelsList(other.GetID());
			Assert.NotEmpty(channels);
			Assert.All(channels, c => Assert.False(info.channelLocks[c.Type].activeSelf));
			info.OnButtonClose();

			info.SetYoutuber(engine.youtuber);
			engine.youtuber.talentPoints = 1;
			Open<UIMyInfoScreen>(EPopup.Stats);
			TestWorld.Play("click buttonTalents");
			// The first talent that can rise.
			UITalent box = info.GetComponentsInChildren<UITalent>().First(t => t.buttonLevelup.gameObject.activeInHierarchy);
			int rank = box.talent.rank;
			TestWorld.Play("click /CommonClon/UI/Stats/talents/" + box.name + "/buttonLevelup");
			Assert.Equal(rank + 1, box.talent.rank);
			Assert.Equal(0, engine.youtuber.talentPoints);
			DAO.Talent_tree_owneds owned = new DAO.Talent_tree_owneds();
			owned.GetBySqlStatement("select * from talent_tree_owned where id_talent={0} and id_savegame={1}", box.talent.id, Engine.GetSavegame());
			Assert.Equal(rank + 1, Assert.Single(owned).Rank);
			Assert.DoesNotContain(info.GetComponentsInChildren<UITalent>(), t => t.buttonLevelup.gameObject.activeInHierarchy);
			info.OnButtonClose();
		}

		// The work screen offers the day's jobs.
		[Fact]
		public void TheWorkScreenOffersJobs()
		{
			Engine engine = InHouse();
			UIWork work = Open<UIWork>(EPopup.Work);
			WorkData.Work[] jobs = engine.jobs.GetDailyJobs();
			UIWorkBox[] boxes = work.workContainer.GetComponentsInChildren<UIWorkBox>();
			Assert.Equal(jobs.Select(j => LocaleManager.getLiteral(j.literal)), boxes.Select(b => b.nombre.text));
			Assert.Equal(jobs.Select(j => LocaleManager.formatMoney(j.awardMoney)), boxes.Select(b => b.reward.text));
			work.ButtonClose();
		}
	}
}
