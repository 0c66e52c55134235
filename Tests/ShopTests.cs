using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The computer's shop, the delivery box, the shelves and the computer's health, in a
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
			// The market's games are drawn at random: one more for the PC, as new ones come out.
			DAO.Gaming_genres genres = new DAO.Gaming_genres();
			genres.GetBySqlStatement("select * from gaming_genre limit 1;");
			GamingGameLibraryDAO.GenerateNewRandomgame(new DAO.Gaming_platform(32), engine.current_day, genres, Engine.GetSavegame());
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
		static string PathOfShop()
		{
			Transform t = Object.FindObjectOfType<TMonitor>().shopScreen.transform;
			string path = "";
			for (; t != null; t = t.parent) path = "/" + t.name + path;
			return path;
		}

		static UIWebShopScreen OpenShop()
		{
			Choose("computer", LocaleManager.getLiteral("OA_Shop"));
			TMonitor monitor = Object.FindObjectOfType<TMonitor>();
			Assert.True(EngineHost.RunUntil(() => monitor.shopScreen != null && monitor.shopScreen.gameObject.activeInHierarchy && UIController.instance.activePopup == monitor.shopScreen, 600), "the shop never opened");
			// Clicks reach it once it has come in.
			Assert.True(EngineHost.RunUntil(() => monitor.shopScreen.GetComponentsInParent<CanvasGroup>().All(g => g.blocksRaycasts), 100), "the shop never came in");
			return monitor.shopScreen;
		}

		// The n-th shown object of a name (from 1) that meets a condition, for a typed "name#n".
		static string Nth(string name, System.Func<GameObject, bool> which)
		{
			GameObject[] shown = EngineHost.AllObjects().Where(o => o.name == name && o.activeInHierarchy).ToArray();
			int n = System.Array.FindIndex(shown, o => which(o));
			Assert.True(n >= 0, "no " + name + " shown that fits");
			return name + "#" + (n + 1);
		}

		// The buy button of the first listed game that is not owned.
		static string FirstGameToBuy(out DAO.Gaming_game game)
		{
			string button = Nth("buttonBuy", b => GamingGamesOwnedDAO.isGameOwned((int)b.GetComponentInParent<UIGameItemBox>().GetGame().Id) == StoreDAO.PuchaseState.NotOwned);
			game = EngineHost.Find(button).GetComponentInParent<UIGameItemBox>().GetGame();
			return button;
		}

		// Buys the item of a title in a store of the shop (its select button, then the cart's
		// purchase) and closes the shop.
		// With refilter, the item is selected, the list rebuilt, the item unselected, the list
		// rebuilt again, and the item selected once more.
		static void BuyInStore(string store, string title, bool refilter = false)
		{
			OpenShop();
			string shop = PathOfShop();
			System.Func<string> item = () => "click " + Nth("button", b => b.GetComponentInParent<UIGenericShopItemBox>() is UIGenericShopItemBox box && box.button.gameObject == b && box.title.text == title);
			TestWorld.Play("click " + shop + "/main/" + (store == "newejj" ? "buttonNewejj" : "buttonConsoles"), "wait");
			if (refilter)
				for (int i = 0; i < 2; i++)
					TestWorld.Play(item(), "click " + shop + "/" + store + "/filterAll", "wait 60");
			TestWorld.Play(item(),
				"click " + shop + "/" + store + "/buttonCart", "click " + shop + "/" + store + "/cart/buttonPurchase", "click " + shop + "/buttonClose", "wait 5");
		}

		[Fact]
		public void AGameBoughtInTheComputersShopCostsItsPriceAndIsDeliveredButNotWithTooLittleMoney()
		{
			Engine engine = InHouse();
			OpenShop();
			TestWorld.Play("click " + PathOfShop() + "/main/buttonAmazingOn", "wait");
			// An empty cart buys nothing.
			int deliveries = DeliveryDataDAO.GetNotDelivered().Count;
			TestWorld.Play("click " + PathOfShop() + "/amazingOn/buttonCart", "click " + PathOfShop() + "/amazingOn/cart/buttonPurchase");
			Assert.Equal(500f, engine.Money);
			Assert.Equal(deliveries, DeliveryDataDAO.GetNotDelivered().Count);

			TestWorld.Play("click " + FirstGameToBuy(out DAO.Gaming_game game), "click " + PathOfShop() + "/amazingOn/buttonCart");
			float price = GamingGameLibraryDAO.GetEditionPrice(game);
			Assert.Equal(LocaleManager.formatMoney(price), TestWorld.TextOf(PathOfShop() + "/amazingOn/cart/price"));
			// Too little money buys nothing.
			engine.SpendMoney(500f - 1f);
			TestWorld.Play("click " + PathOfShop() + "/amazingOn/cart/buttonPurchase");
			Assert.Equal(1f, engine.Money);
			Assert.Equal(StoreDAO.PuchaseState.NotOwned, GamingGamesOwnedDAO.isGameOwned((int)game.Id));
			engine.AddMoney(499f);
			TestWorld.Play("click " + PathOfShop() + "/amazingOn/cart/buttonPurchase");
			Assert.Equal(500f - price, engine.Money, 2);
			Assert.Equal(deliveries + 1, DeliveryDataDAO.GetNotDelivered().Count);
			Assert.Equal(StoreDAO.PuchaseState.Delivering, GamingGamesOwnedDAO.isGameOwned((int)game.Id));
		}

		[Fact]
		public void TheDeliveredBoxOpensAndTheGameIsOwnedOnTheShelf()
		{
			Engine engine = InHouse();
			DAO.Gaming_game game = GamingGameLibraryDAO.GetActiveGames(engine.current_day, Engine.GetSavegame(), GamingGameLibraryDAO.ESortBy.None, new GamingGameLibraryDAO.GamingGameGenre[0], new[] { GamingPlatformDAO.GamingPlatform.PC }).First(g => GamingGamesOwnedDAO.isGameOwned((int)g.Id) == StoreDAO.PuchaseState.NotOwned);
			int shelved = GamingGamesOwnedDAO.GetGamesOwned(StoreDAO.PuchaseState.Purchased).Count;
			engine.purchaseGame(game);
			// The hours pass until the delivery day.
			engine.current_day += engine.deliverySystem.GetDeliveryTime();
			Assert.True(EngineHost.RunUntil(() => EngineHost.Find("box") != null, 300), "the box never came");
			Assert.Equal(StoreDAO.PuchaseState.Delivered, GamingGamesOwnedDAO.isGameOwned((int)game.Id));
			Choose("box", LocaleManager.getLiteral("OA_BoxOpen"));
			Assert.True(EngineHost.RunUntil(() => engine.deliverySystem.currentItem == null, 300), "the box never ended");
			Assert.Equal(StoreDAO.PuchaseState.Purchased, GamingGamesOwnedDAO.isGameOwned((int)game.Id));
			Assert.Equal(shelved + 1, EngineHost.AllObjects().Count(o => o.name.StartsWith("game") && o.transform.parent.name == "upperGamesShelf" && o.activeSelf));
			Assert.DoesNotContain(DeliveryDataDAO.GetNotDelivered(), d => d.Reference_id1 == game.Id);
		}

		[Fact]
		public void TheShelvesShowTheCollectionsAndAGameIsSoldBack()
		{
			Engine engine = InHouse();
			Choose("consolesShelf", LocaleManager.getLiteral("OA_Collection_consoles"));
			Assert.True(EngineHost.RunUntil(() => UIController.instance.activePopup is UIConsolesCollection, 100), "the consoles never showed");
			TestWorld.Play("click /CommonClon/UI/CollectionConsoles/buttonClose", "wait 5");

			Choose("gamesShelf", LocaleManager.getLiteral("OA_Collection"));
			Assert.True(EngineHost.RunUntil(() => UIController.instance.activePopup is UIGamesCollection, 100), "the games never showed");
			UICollectionGameBox[] shown = ((Component)UIController.instance.activePopup).GetComponentsInChildren<UICollectionGameBox>();
			DAO.Gaming_game[] owned = GamingGamesOwnedDAO.GetGamesOwned(StoreDAO.PuchaseState.Purchased).Select(o => new DAO.Gaming_game(((DAOData.Gaming_game_owned)o).Id_game)).ToArray();
			Assert.Equal(owned.Select(g => g.Name).OrderBy(n => n), shown.Select(b => b.nombre.text).OrderBy(n => n));
			// Sold back for a quarter of its price.
			DAO.Gaming_game game = owned.First(g => g.Name == shown[0].nombre.text);
			TestWorld.Play("click buttonSell", "wait 5", "click buttonConfirmSell");
			Assert.Equal(500f + game.Price * 0.25f, engine.Money, 2);
			Assert.Equal(StoreDAO.PuchaseState.NotOwned, GamingGamesOwnedDAO.isGameOwned((int)game.Id));
		}

		// A console bought comes in the box, is kept on the consoles shelf and is sold back from
		// there for a quarter of its price.
		[Fact]
		public void ABoughtConsoleIsKeptOnTheShelfAndSoldBack()
		{
			Engine engine = InHouse();
			DAO.Gaming_platform console = new DAO.Gaming_platform((long)GamingPlatformDAO.GamingPlatform.ConsoleB1G1);
			BuyInStore("consoles", GamingGameLibraryDAO.getConsoleFullName(console.Name));
			Assert.Equal(500f - console.Price, engine.Money, 2);
			engine.current_day += engine.deliverySystem.GetDeliveryTime();
			Assert.True(EngineHost.RunUntil(() => EngineHost.Find("box") != null, 300), "the box never came");
			Choose("box", LocaleManager.getLiteral("OA_BoxOpen"));
			Assert.True(EngineHost.RunUntil(() => engine.deliverySystem.currentItem == null, 300), "the box never ended");
			Assert.NotNull(EngineHost.Find("/GameShelf/consolesShelf/consolesRefs/console"));
			float money = engine.Money;
			Choose("/GameShelf/consolesShelf/consolesRefs/console", LocaleManager.getLiteral("_sell"));
			TestWorld.Play("wait 5", "click buttonConfirmSell");
			Assert.Equal(money + console.Price * 0.25f, engine.Money, 2);
			Assert.Null(EngineHost.Find("/GameShelf/consolesShelf/consolesRefs/console"));
		}

		// A worn-out computer breaks; its menu offers the paid repair (disabled with too little
		// money), and its sheet's repair brings the technician.
		[Fact]
		public void ABrokenComputersRepairIsPaidAndBringsTheTechnician()
		{
			Engine engine = InHouse(10f);
			TComputer pc = Object.FindObjectOfType<TComputer>();
			Assert.Equal(100f, engine.techHealth.objects[pc.GetUniqueID()]);
			// Worn out, as weeks of use leave it: broken, once its lesson (a free repair) is done.
			engine.tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Reparar);
			engine.techHealth.objects[pc.GetUniqueID()] = 3f;
			TestWorld.Play("wait");
			Assert.True(pc.isDead);
			string repair = LocaleManager.getLiteral("repair") + " (" + LocaleManager.formatMoney(20f) + ")";
			Choose("computer", repair);
			Assert.False(EngineHost.Find(Nth("btn", b => b.transform.parent.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == repair))).GetComponent<UnityEngine.UI.Button>().interactable);
			Assert.Equal(10f, engine.Money);
			Assert.False(engine.unexpectedIntruders.oneTimeTechnician);
			TestWorld.Play("click /UISpawner/circularMenu/buttonCancel");

			// Its sheet shows the wear once it is saved (as standing up from the computer saves
			// it); its repair calls the technician for the price.
			pc.saveNewHealthStatus();
			engine.AddMoney(490f);
			Choose("computer", LocaleManager.getLiteral("_info"));
			Assert.Equal(LocaleManager.getLiteral("pc_case_name_1"), TestWorld.TextOf("/CommonClon/UI/InfoPC/mainTitle"));
			TestWorld.Play("click repairButton");
			Assert.Equal(480f, engine.Money);
			Assert.True(engine.unexpectedIntruders.oneTimeTechnician);
		}

		// The house side of making a video: the computer's video entry goes through the games shelf, where a game
		// and a video type are picked, back to the computer.
		[Fact]
		public void TheComputersVideoEntryPicksAGameOnTheShelfAndSitsDownToThinkItUp()
		{
			Engine engine = InHouse();
			Choose("computer", LocaleManager.getLiteral("create_video_gaming"));
			Assert.True(EngineHost.RunUntil(() => UIController.instance.activePopup is UIGamesCollection, 100), "the games never showed");
			// A video type of the first game, then create: the character goes to the computer to
			// think the video up.
			TestWorld.Play("click videoType1", "click buttonCreate");
			PlayerStateManager player = Game.instance.player[0];
			Assert.True(EngineHost.RunUntil(() => player.currentStateEnum == EPlayerStates.PS_ComputerUse && player.youtuber.action == YoutuberController.YoutuberAction.Thinking, 600), "never sat down to think");
			Assert.Equal(VideoMaker.EState.Thinking, engine.GetMyYoutuberWorkingVideo().status);
			Assert.Equal(Object.FindObjectOfType<TComputer>(), player.currentOrderQueue.targetObject);
		}

		// The better case bought for the computer comes in the box and takes the basic one's place.
		[Fact]
		public void TheComputerIsUpgradedWithABetterCaseFromTheBox()
		{
			Engine engine = InHouse();
			BuyInStore("newejj", LocaleManager.getLiteral("pc_case_name_2"), true);
			Assert.Equal(100f, engine.Money);
			engine.current_day += engine.deliverySystem.GetDeliveryTime();
			Assert.True(EngineHost.RunUntil(() => EngineHost.Find("box") != null, 300), "the box never came");
			Choose("box", LocaleManager.getLiteral("OA_BoxOpen"));
			Assert.True(EngineHost.RunUntil(() => engine.deliverySystem.currentItem == null, 300), "the box never ended");
			Assert.NotNull(EngineHost.Find("/computer/case2"));
			Assert.Null(EngineHost.Find("/computer/case1"));
			Assert.True(Object.FindObjectOfType<TComputer>().IsComplete());
		}
	}
}
