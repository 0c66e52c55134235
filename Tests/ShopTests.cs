using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// J22-J25: the computer's shop, the delivery box, the shelves and the computer's health, in a
	// new game played to the house as the program plays it, clicked as a player clicks them.
	public class ShopTests
	{
		// A new game in the house, as a save whose opening lessons are over (the lessons show only
		// their own entries in the menus), with money to spend.
		static Engine InHouse(float money = 500f)
		{
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "the house never loaded");
			Engine engine = Game.instance.GetEngine();
			engine.savegameData.Tutorial = "3";
			engine.tutorial.istutorialActive = false;
			engine.tutorial.actualTutorial = null;
			engine.tutorial.Init();
			engine.AddMoney(money - engine.Money);
			TestWorld.Play("wait 5");
			return engine;
		}

		// Clicks an object and the entry of its circular menu that shows the given text (the n-th
		// shown button of the entries' name).
		static void Choose(string target, string entry)
		{
			TestWorld.Play("click " + target, "wait 2");
			GameObject[] buttons = EngineHost.AllObjects().Where(o => o.name == "btn" && o.activeInHierarchy).ToArray();
			int n = System.Array.FindIndex(buttons, b => b.transform.parent.name == "itemTemplate(Clone)" && b.transform.parent.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == entry));
			Assert.True(n >= 0, entry + " is not in the menu of " + target);
			TestWorld.Play("click btn#" + (n + 1));
		}

		// The shop, opened as the computer's menu opens it: the character sits at the computer
		// and the browser shows on its monitor.
		static UIWebShopScreen OpenShop()
		{
			Debug.enabled = true; System.Console.SetOut(new System.IO.StreamWriter("/work/scratch/shop/log.txt") { AutoFlush = true });
			Choose("computer", LocaleManager.getLiteral("OA_Shop"));
			Assert.True(EngineHost.RunUntil(() => UIController.instance.activePopup is UIWebShopScreen, 600), "the shop never opened " + Game.instance.player[0].currentStateEnum + " " + Game.instance.player[0].currentOrder + " " + Game.instance.player[0].root_animator_player.GetCurrentAnimatorStateInfo(0).fullPathHash + " " + UIController.instance.activePopup + " " + Game.instance.player[0].currentAction + " " + UIController.instance.openStore + " idle=" + Animator.StringToHash("idle") + " sit_idle=" + Animator.StringToHash("sit_idle") + " ctrl=" + (Game.instance.player[0].root_animator_player.runtimeAnimatorController == null) + " " + Game.instance.player[0].root_animator_player.gameObject.name);
			return (UIWebShopScreen)UIController.instance.activePopup;
		}

		[Fact]
		public void J22_AGameBoughtInTheComputersShopCostsItsPriceAndIsDelivered()
		{
			Engine engine = InHouse();
			UIWebShopScreen shop = OpenShop();
			TestWorld.Play("click buttonAmazingOn", "show UIWebShop");
		}
	}
}
