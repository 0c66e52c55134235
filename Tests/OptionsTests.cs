using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The main menu's option screens, played as the program plays them.
	public class OptionsTests
	{
		// Another language reloads the game from scene 0, and the menu comes back in it.
		[Fact]
		public void AnotherLanguageReloadsTheGameInIt()
		{
			TestWorld.ToMainMenu();
			try
			{
				TestWorld.Play("click buttonOptions", "wait 40", "click buttonGame", "wait 40", "select dropLanguage 1");
				Assert.True(EngineHost.RunUntil(() => UIMainController.instance == null, 600), "the game never reloaded");
				Assert.True(EngineHost.RunUntil(() => UIMainController.instance != null && !UILoading.instance.IsShowing(), 2000), "the menu never came back");
				Assert.Equal("es", PlayerPrefs.GetString("LANGUAGE", ""));
				Assert.Equal("Salir", TestWorld.TextOf("/MainMenu/screenMain/buttonQuit/label"));
				// The game's options screen shows the language in use, which reloads nothing.
				TestWorld.Play("click buttonOptions", "wait 40", "click buttonGame", "wait 120");
				Assert.False(UILoading.instance.IsShowing());
			}
			finally
			{
				PlayerPrefs.SetString("LANGUAGE", "en");
				LocaleManager.localLanguageLoaded = false;
				LocaleManager.loadCurrentLocale();
				Object.DestroyImmediate(CommonClon.instance.gameObject);
				SceneManager.LoadScene(0);
				TestWorld.ToMainMenu();
			}
		}

		// A graphics change waits for Apply, which saves it for the next start and asks to
		// restart; "later" keeps the game running.
		[Fact]
		public void AGraphicsChangeIsSavedOnApplyForTheNextStart()
		{
			TestWorld.ToMainMenu();
			TestWorld.Play("click buttonOptions", "wait 40", "click buttonGraphics", "wait 40");
			int quality = PlayerPrefs.GetInt("GRAPHICS_QUALITY", -1) == 2 ? 1 : 2;
			TestWorld.Play("select dropdownGraphics " + quality);
			Assert.True(UIMainController.instance.screenGraphicOptions.buttonApply.interactable);
			TestWorld.Play("click buttonApply");
			Assert.Equal(quality, PlayerPrefs.GetInt("GRAPHICS_QUALITY", -1));
			Assert.False(UIMainController.instance.screenGraphicOptions.buttonApply.interactable);
			Assert.NotNull(EngineHost.Find("popupConfirmation"));
			TestWorld.Play("click buttonCancel", "click /MainMenu/screenGraphicOptions/buttonBack", "wait 40", "click /MainMenu/screenOptions/buttonBack", "wait 40");
			Assert.False(Application.quitRequested);
		}
	}
}
