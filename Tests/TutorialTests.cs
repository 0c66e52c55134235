using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The opening tutorial's third and fourth lessons (studying through the door, the
	// computer's shop) played with the program's input lines in a new game's first house, to the
	// tutorial's end.
	public class TutorialTests
	{
		const string UI = "/CommonClon/UI/";
		const string Item = "/UISpawner/circularMenu/itemTemplate(Clone)";

		// Lets frames pass as a player waits, the hand on the mouse (the game pauses itself after a
		// minute without movement), until done.
		public static bool WaitFor(System.Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i += 10) TestWorld.Play("wait 10");
			return done();
		}

		// The texts of the entries that a click on the object offers; the menu is closed again.
		static string[] MenuOf(string target)
		{
			TestWorld.Play("click " + target);
			string[] entries = EngineHost.AllObjects().Where(o => o.name == "textFilter" && o.activeInHierarchy && o.transform.parent.name == "itemTemplate(Clone)").Select(o => o.GetComponent<UnityEngine.UI.Text>().text).ToArray();
			TestWorld.Play("click /UISpawner/circularMenu/buttonCancel");
			return entries;
		}

		// Waits for the lesson's popup, checks its text and presses its OK.
		static void Popup(UITutorial ui, string text)
		{
			Assert.True(TutorialTests.WaitFor(() => ui.popup.activeInHierarchy, 300), "the popup \"" + text + "\" never showed");
			Assert.Equal(text, TestWorld.TextOf(UI + "tutorial/popup/text"));
			TestWorld.Play("click " + UI + "tutorial/popup/buttonOk", "wait");
		}

		[Fact]
		public void TheStudyAndShopLessonsArePlayedWithTypedLinesToTheTutorialsEnd()
		{
			// A new game saved as one that finished the first two lessons, loaded from the main
			// menu as a program started afresh loads it (no character creation came before).
			TestWorld.ToHouse();
			Game.instance.GetEngine().savegameData.Tutorial = "1";
			Game.instance.Save(Game.slotToSave);
			TestWorld.ToMainMenu();
			AvatarCombination.instance = null;
			TestWorld.Play("click buttonLoad", "click /MainMenu/screenLoad/slot0/buttonLoad");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Game.instance.loaded && !UILoading.instance.IsShowing(), 2000), "the save never loaded");
			Engine e = Game.instance.GetEngine();
			TutorialManager tutorial = e.tutorial;
			UITutorial ui = UIController.instance.tutorial;
			PlayerStateManager me = Game.instance.player[0];
			Assert.True(tutorial.IsActive<TutorialStateEstudiar>());
			// The phone waits for the end of this lesson's study.
			GameObject phone = UIController.instance.uiGame.goMobile;
			Assert.False(phone.activeSelf);

			Popup(ui, "You still go to school, Ana. Studying keeps mom happy.");
			Assert.True(TutorialTests.WaitFor(() => ui.tooltips[0].activeInHierarchy, 100), "the study task never showed");
			Assert.Equal("Study", TestWorld.TextOf(UI + "tutorial/tooltip0/titleBox/title"));
			Assert.Equal("Click the door and choose Study.", TestWorld.TextOf(UI + "tutorial/tooltip0/text"));
			// The computer waits for its own lesson; a player who waits is reminded.
			Assert.Empty(MenuOf("computer"));
			Assert.True(TutorialTests.WaitFor(() => ui.hintBoxes[0].activeInHierarchy, 600), "the reminder never showed");
			Assert.Equal("The door takes you to study.", TestWorld.TextOf(UI + "tutorial/hint0/text"));

			// The door's one entry sends the character out to study; it comes back in.
			Assert.Equal(new[] { "Study" }, MenuOf("door"));
			TestWorld.Play("click door", "click " + Item + "/btn");
			Assert.False(ui.hintBoxes[0].activeInHierarchy);
			Assert.True(TutorialTests.WaitFor(() => !me.gameObject.activeSelf, 600), "the character never went out");
			Assert.True(TutorialTests.WaitFor(() => me.gameObject.activeSelf && me.currentStateEnum == EPlayerStates.PS_Idle, 1200), "the character never came back");
			Assert.True(phone.activeSelf);
			Popup(ui, "Good! Study now and then, or your marks will drop.");

			// The fourth lesson, with the third in the save.
			Assert.True(TutorialTests.WaitFor(() => tutorial.IsActive<TutorialStateTienda>(), 100), "the shop lesson never came");
			Assert.Equal("2", e.savegameData.Tutorial);
			Popup(ui, "You will need games and gear. Let's go shopping.");
			Assert.True(TutorialTests.WaitFor(() => ui.tooltips[0].activeInHierarchy, 100), "the shop task never showed");
			Assert.Equal("Open the shop on your computer.", TestWorld.TextOf(UI + "tutorial/tooltip0/text"));
			Assert.Empty(MenuOf("door"));
			Assert.Equal(new[] { "Shop" }, MenuOf("computer"));
			TestWorld.Play("click computer", "click " + Item + "/btn");
			TMonitor monitor = Object.FindObjectOfType<TMonitor>();
			Assert.True(TutorialTests.WaitFor(() => monitor.shopScreen != null && monitor.shopScreen.gameObject.activeInHierarchy, 600), "the shop never opened");
			Popup(ui, "Here you can buy games, consoles and more. Close the shop when you are done.");
			string shop = "";
			for (Transform t = monitor.shopScreen.transform; t != null; t = t.parent) shop = "/" + t.name + shop;
			TestWorld.Play("click " + shop + "/buttonClose");
			Popup(ui, "That's all for now. The rest is up to you, Ana!");

			// The tutorial is over and saved so; the furniture offers all its entries.
			Assert.False(tutorial.istutorialActive);
			Assert.Null(tutorial.actualTutorial);
			Assert.Equal("3", e.savegameData.Tutorial);
			Assert.False(ui.gameObject.activeSelf);
			Assert.False(ui.popup.activeInHierarchy || ui.tooltips[0].activeInHierarchy);
			Assert.Contains("Study", MenuOf("door"));
			Assert.True(MenuOf("computer").Length > 1);
		}

	}
}
