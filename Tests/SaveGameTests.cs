using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// A new game writes its save, Load lists the saves newest first, loads one and deletes one.
	public class SaveGameTests
	{
		// From the main menu through character creation to the house, where the game makes the
		// save file of the new youtuber.
		static string NewGame(string name)
		{
			TestWorld.ToMainMenu();
			int before = SqliteDatabase.getSavegamesList().Count;
			TestWorld.Play("click buttonNew");
			Assert.True(EngineHost.RunUntil(() => EngineHost.Find("/UICCMain/uiEditor/buttonNext") != null && !UILoading.instance.IsShowing(), 600), "character creation never showed");
			TestWorld.Play("click /UICCMain/uiEditor/buttonNext", "click trait0", "click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext");

			// An empty name keeps Next disabled: the game does not start.
			TestWorld.Play("type inputText ", "click /UICCMain/uiName/buttonNext");
			Assert.False(EngineHost.Find("/UICCMain/uiName/buttonNext").GetComponent<UnityEngine.UI.Button>().interactable);
			EngineHost.RunFrames(5);
			Assert.Equal("characterCreation", SceneManager.GetActiveScene().name);

			TestWorld.Play("type inputText " + name, "click /UICCMain/uiName/buttonNext");
			// The save file is made, and the new game written into it, while the loading bar fills.
			Assert.True(EngineHost.RunUntil(() => SqliteDatabase.getSavegamesList().Count > before && UILoading.instance.progressBar.fillAmount >= 0.8f, 1000), "no save was written");
			Assert.Equal("habitacio_marc_house0", SceneManager.GetActiveScene().name);
			return SqliteDatabase.getSavegamesList()[0];
		}

		[Fact]
		public void SavesAreListedNewestFirstLoadedAndDeleted()
		{
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			string first = NewGame("Ana");
			Assert.StartsWith("Ana_", first);
			// Escape opens the game's options: Save writes the save with its new date (a second
			// later than the new game's), and Exit, once confirmed, goes back to the main menu.
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 2000), "the house never loaded");
			string created = new DAO.Savegame(Game.slotToSave).Save_date;
			System.Threading.Thread.Sleep(1100);
			TestWorld.Play("key Escape", "click buttonSave");
			Assert.NotEqual(created, new DAO.Savegame(Game.slotToSave).Save_date);
			TestWorld.Play("click buttonExit");
			Assert.True(EngineHost.RunUntil(() => UIController.instance.popBi.isVisible, 300), "Exit asked nothing");
			Assert.Equal("Do you really want to exit?", TestWorld.TextOf("/CommonClon/UI/popBi/textTitle"));
			TestWorld.Play("click /CommonClon/UI/popBi/buttonOk");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "main" && UIMainController.instance != null, 600), "Exit never reached the main menu");
			string second = NewGame("Bea");
			Assert.StartsWith("Bea_", second);

			TestWorld.ToMainMenu();
			Assert.True(UIMainController.instance.screenMain.buttonContinue.interactable);
			TestWorld.Play("click buttonLoad");
			Assert.Equal("Bea", TestWorld.TextOf("/MainMenu/screenLoad/slot0/txtName"));
			Assert.Equal("Ana", TestWorld.TextOf("/MainMenu/screenLoad/slot1/txtName"));
			Assert.Equal("Level 1", TestWorld.TextOf("/MainMenu/screenLoad/slot1/textSlot"));
			Assert.Equal("January 01", TestWorld.TextOf("/MainMenu/screenLoad/slot1/txtInfo"));

			// Delete the older one, after the confirmation.
			TestWorld.Play("click /MainMenu/screenLoad/slot1/buttonDelete");
			Assert.Equal("Delete this saved game?", TestWorld.TextOf("/MainMenu/popupConfirmation/title"));
			TestWorld.Play("click buttonAccept");
			Assert.False(File.Exists(SqliteDatabase.getSaveGamePath(first)));
			Assert.Equal("Empty", TestWorld.TextOf("/MainMenu/screenLoad/slot1/txtInfo"));
			Assert.False(UIMainController.instance.screenLoad.uiSlots[1].buttonLoad.interactable);

			// Load the other: its save is opened and its house loads.
			TestWorld.Play("click /MainMenu/screenLoad/slot0/buttonLoad");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 600), "the saved game never loaded");
			Assert.Equal(SqliteDatabase.getSaveGamePath(second), DAO.SQL.DBPATH);
			Assert.Equal(Game.slotToSave, Game.slotToLoad);
			Assert.Equal(Loader.Escenario.Casa1, Loader.ActualScene);

			// Continue loads the newest save.
			TestWorld.ToMainMenu();
			TestWorld.Play("click buttonContinue");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 600), "Continue never loaded the save");
			Assert.Equal(SqliteDatabase.getSaveGamePath(second), DAO.SQL.DBPATH);
		}

		// A game saved with its video rendering (as after the first video) is continued into the
		// house, with the video on its way.
		[Fact]
		public void AGameSavedWithAVideoOnItsWayIsContinued()
		{
			Engine engine = TestWorld.ToHouse().GetEngine();
			DAO.Gaming_games games = new DAO.Gaming_games();
			games.GetBySqlStatement("select * from gaming_game where id_savegame={0}", engine.savegameData.Id);
			VideoMaker video = new VideoMaker(VideoMaker.VideoType.Gameplay, (int)ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming).Id, engine.youtuber.GetID(), games[0]);
			video.NextStep();
			video.CreateVideo(1f, 1, 1, 1, 1);
			video.finishPublish(engine.current_day);
			TestWorld.ToMainMenu();
			TestWorld.Play("click buttonContinue");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded && !UILoading.instance.IsShowing(), 2000), "the save never continued");
			Assert.Contains(Engine.Get().videoMaker, v => v.data.Id == video.data.Id);
		}

		// A console owned and kept on the shelf (as its opened box leaves it) is on the shelf again
		// when the game is continued.
		[Fact]
		public void AConsoleKeptOnTheShelfIsThereAfterContinue()
		{
			TestWorld.ToHouse();
			GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.ConsoleB1G1, 0);
			TestWorld.ToMainMenu();
			TestWorld.Play("click buttonContinue");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded && !UILoading.instance.IsShowing(), 2000), "the save never continued");
			Assert.NotNull(EngineHost.Find("/GameShelf/consolesShelf/consolesRefs/console"));
		}
	}
}
