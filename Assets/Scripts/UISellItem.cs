/*
 * Shows a confirmation screen for selling an owned console or video game and, on confirm, credits
 * a quarter of the item's price. Callers set the static wantToSellType, plus sellId for a platform
 * or gameToSell and gameImage for a game, before the screen opens. In then runs FillData to fill
 * the texts and images from those statics. ButtonConfirmSell reads the same state, removes the
 * item, adds the money, saves and rebuilds the shelves, then ButtonCancel resets the type and id
 * and closes the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISellItem : UIGenericScreen {
	public Text textSell;
	public Text reward;
	public Text initialCost;
	public Image sellPhoto;
	public Image sellLogo;

	/// <summary>
	/// Cast to GamingPlatformDAO.GamingPlatform when filling a platform sale; -1 marks no selection
	/// and is restored by ButtonCancel.
	/// </summary>
	public static int sellId = -1;
	public static SellType wantToSellType = SellType.None;

	/// <summary>
	/// Set only by FillData; ButtonConfirmSell sells a platform only when this is non-null, so a
	/// platform that was not found cannot be sold.
	/// </summary>
	private DAO.Gaming_platforms_owned platformToSell = null;
	/// <summary>
	/// Static like the other inputs, so these persist between openings; they are cleared only after
	/// a successful game sale.
	/// </summary>
	public static DAO.Gaming_game gameToSell = null;
	public static Sprite gameImage = null;

	protected override void FillData() {
		// Cleared first so a platform looked up on an earlier opening is not sold when this
		// opening is for a game or finds nothing.
		platformToSell = null;
		if(wantToSellType == SellType.Platform)
		{
			platformToSell	= GamingPlatformDAO.GetPlatformOwned((GamingPlatformDAO.GamingPlatform)sellId);
			var platform	= platformToSell != null ? new DAO.Gaming_platform(platformToSell.Id_platform) : null;

			if(platformToSell != null && platform != null)
			{
				textSell.text = LocaleManager.getLiteral("_desc_sell_console","platform",GamingGameLibraryDAO.getConsoleFullName(platform.Name));
				// The reward is a quarter of the list price, the same amount ButtonConfirmSell
				// credits: a price of 200 shows 50.
				reward.text = LocaleManager.formatMoney((float) platform.Price * 0.25f);
				initialCost.text = LocaleManager.formatMoney(platform.Price);
				sellPhoto.sprite	= GamingPlatformDAO.GetPlatformImage(platform);
				sellLogo.sprite = GamingPlatformDAO.GetConsoleLogo(platform.Id);

				sellLogo.gameObject.SetActive(true);
				sellPhoto.gameObject.SetActive(true);
			}
		}
		else if(wantToSellType == SellType.VideoGame)
		{

			if(gameToSell != null)
			{
				// A game that is no longer owned leaves the screen's texts unchanged, and confirm
				// does not sell it.
				if(GamingGamesOwnedDAO.isGameOwned((int)gameToSell.Id) == StoreDAO.PuchaseState.NotOwned)
				{
					return;
				}

				textSell.text = LocaleManager.getLiteral("_desc_sell_videogame","gameName",gameToSell.Name);
				reward.text = LocaleManager.formatMoney((float) gameToSell.Price * 0.25f);
				initialCost.text = LocaleManager.formatMoney(gameToSell.Price);

				if(gameImage != null)
				{
					sellPhoto.sprite	= gameImage;
					sellPhoto.gameObject.SetActive(true);
				}
				else
				{
					sellPhoto.gameObject.SetActive(false);
				}
				// Games have no logo, so it is hidden in case a platform sale left it active.
				sellLogo.gameObject.SetActive(false);
			}
		}
	}

	public override void In(UIGenericScreen.delegate_InFinished callback) {
		// FillData runs after base.In, and the caller's callback is invoked here afterwards rather
		// than being passed to the base.
		base.In(null);
		FillData();
		if (callback != null) callback();
	}

	public override void Out(UIGenericScreen.delegate_OutFinished callback) {
		
		base.Out(null);
		if(callback != null) callback();
	}


	public void ButtonConfirmSell()
	{
		if(wantToSellType == SellType.Platform && platformToSell != null)
		{
			// The price is read again from the platform record, so the credited amount is the same
			// 25% computed in FillData.
			var platform	= new DAO.Gaming_platform(platformToSell.Id_platform);
			Engine.Get().AddMoney((float)platform.Price  * 0.25f);

			GamingPlatformDAO.SellConsole((int)platformToSell.Id_platform);

			Engine.Get().save();

			Game.instance.itemsAssigner.ReUpdateConsole();
			Engine.Get().gamesShelf.InitShelves();
		}
		else if(wantToSellType == SellType.VideoGame && gameToSell != null && GamingGamesOwnedDAO.isGameOwned((int)gameToSell.Id) != StoreDAO.PuchaseState.NotOwned)
		{
			// Ownership is checked again at confirm time, so a game that is no longer owned is
			// neither removed nor paid for.
			GamingGamesOwnedDAO.RemoveGame(gameToSell.Id);
			Engine.Get().AddMoney((float)gameToSell.Price  * 0.25f);

			Engine.Get().save();

			Engine.Get().gamesShelf.InitShelves();
			gameToSell	= null;
			gameImage	= null;
		}

		// Both sale branches and the case where nothing is sold end by resetting the selection and
		// closing the screen.
		ButtonCancel();
	}

	public void ButtonCancel()
	{
		wantToSellType = SellType.None;
		sellId = -1;
		Out(null);
	}

	public enum SellType
	{
		None,
		Platform,
		VideoGame
	}
}
