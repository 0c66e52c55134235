using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The main menu's buttons, clicked as the program clicks them.
	public class MainMenuTests
	{
		[Fact]
		public void TheMenuOffersItsButtonsAndNewGameGoesToCharacterCreation()
		{
			TestWorld.ToMainMenu();
			UIMain main = UIMainController.instance.screenMain;
			// Continue and Load only with a saved game.
			bool saves = SqliteDatabase.getSavegamesList().Count > 0;
			Assert.Equal(saves, main.buttonContinue.interactable);
			Assert.Equal(saves, main.buttonLoad.interactable);
			Assert.True(main.buttonNew.interactable);

			// Quit asks first; No keeps the game running.
			TestWorld.Play("click buttonQuit");
			Assert.Equal("Do you really want to exit?", TestWorld.TextOf("/MainMenu/popupConfirmation/title"));
			TestWorld.Play("click buttonCancel");
			Assert.Null(EngineHost.Find("popupConfirmation"));
			Assert.False(Application.quitRequested);

			// Options and back.
			TestWorld.Play("click buttonOptions");
			Assert.True(UIMainController.instance.screenOptions.gameObject.activeSelf);
			TestWorld.Play("click /MainMenu/screenOptions/buttonBack");
			Assert.True(main.gameObject.activeSelf);

			// New game: the intro (skipped with no video) and then character creation.
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew");
			Assert.Equal(-1, Game.slotToLoad);
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "characterCreation", 600), "character creation never showed");
			Assert.True(UIMain.Test_CameThroughMainMenu);
		}
	}
}
