/*
 * Drives an in-game shop screen. It builds a console filter dropdown from the active and owned
 * retro platforms, lists the matching games as item boxes, and keeps a cart of selected games with
 * a discounted total. FillAmazinOn rebuilds the dropdown and then calls OnDropdownConsoleChanged,
 * which destroys and recreates the game boxes and hands each one the shared cart list and
 * GameItemSelected as its click callback. Selecting a box adds or removes a GameItemCart, flies a
 * clone toward the cart label and refreshes the cart panel through UpdateAmazinOnCart. Purchase
 * checks free game space, then money, buys each cart game, clears the cart and rebuilds the whole
 * listing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DAO;
using System;

public class UIAmazingOnShop : MonoBehaviour
{
    /// <summary>
    /// Template cloned by GetGameItemBox for each listed game; the clones are parented under
    /// trAmazingOnContent and activated.
    /// </summary>
    public UIGameItemBox originalGameItemBox;
    public Transform trAmazingOnContent;

    [Header("AmazingOn")]
    public GameObject amazingOnCart;
    public Text amazingOnCarttext;
    /// <summary>
    /// The cart slot arrays are indexed in parallel by cart position. Cart capacity is the length
    /// of amazingOnCartItemTitle, and UpdateAmazinOnCart indexes every one of these arrays, so each
    /// needs at least that many entries.
    /// </summary>
    public GameObject[] amazingOnCartItem;
    public Text[] amazingOnCartItemTitle;
    public Image[] amazingOnCartItemImage;
    public Text[] amazingOnCartItemEdition;
    public Text[] amazingOnCartItemPrice;
    public Text[] amazingOnCartItemDate;
    public Text amazingOnCartPrice;
    public Button amazingOnCartPurchaseButton;
    public Dropdown amazingOnConsole;

    public Animator animCarritoText;
    public GameObject goGames;
    public Button btnGames;

    /// <summary>
    /// Sort order passed to GetActiveGames; it stays at the enum default until one of the
    /// SelectGamesSort methods sets it.
    /// </summary>
    GamingGameLibraryDAO.ESortBy sortby;

    List<UIGameItemBox> gameItemBoxList;
    List<UIGenericShopItemBox> consoleItemBoxList;

    /// <summary>
    /// Platforms the player owns, reloaded on every listing rebuild; GameItemSelected refuses games
    /// whose platform is not in this list. It is null until OnDropdownConsoleChanged first runs.
    /// </summary>
    List<DAO.Gaming_platforms_owned> platsOwned;

    /// <summary>
    /// Genre filter for GetActiveGames, recreated empty by FillAmazinOn.
    /// </summary>
    List<GamingGameLibraryDAO.GamingGameGenre> genres;
    /// <summary>
    /// Platform filter, refilled by OnDropdownConsoleChanged from the dropdown selection; it must
    /// be non-null there, so FillAmazinOn has to run first.
    /// </summary>
    List<GamingPlatformDAO.GamingPlatform> platforms;
    DAO.Gaming_platforms activePlatforms;

    /// <summary>
    /// Keys are the OptionData objects themselves, compared by reference, so a lookup only succeeds
    /// with the exact objects added in FillAmazinOn.
    /// </summary>
    Dictionary<Dropdown.OptionData, GamingPlatformDAO.GamingPlatform> ddnConsoleItems;

    /// <summary>
    /// The cart, shared by reference with every UIGameItemBox.Fill so that boxes can show their
    /// selected state.
    /// </summary>
    List<GameItemCart> amazingOnCartList = new List<GameItemCart>();
    /// <summary>
    /// Set by InitShop so the next FillAmazinOn preselects the last option ("my consoles"); it is
    /// cleared once used.
    /// </summary>
    bool StartFromOutside;
    #region old
    /// <summary>
    /// Entry point from outside the shop: the listing opens filtered to the player's own consoles.
    /// </summary>
    public void InitShop()
    {        
        StartFromOutside = true;
        FillAmazinOn();
    }
    /// <summary>
    /// Cart entry pairing a game with the edition box that selected it; the constructor leaves
    /// edition at 0.
    /// </summary>
    public class GameItemCart
    {
        public DAO.Gaming_game game;
        public int edition;
        public UIGameEditionBox goGame;
        public GameItemCart(DAO.Gaming_game _game, UIGameEditionBox _go)
        {
            game = _game;                       
            goGame = _go;
        }
    }    
    #endregion
    /// <summary>
    /// Option order is: index 0 shows all, then one option per active platform, then one per owned
    /// retro platform, and "my consoles" last. OnDropdownConsoleChanged picks its filter from the
    /// option index, so this order matters.
    /// </summary>
    public void FillAmazinOn()
    {
        genres = new List<GamingGameLibraryDAO.GamingGameGenre>();
        platforms = new List<GamingPlatformDAO.GamingPlatform>();
        ddnConsoleItems = new Dictionary<Dropdown.OptionData,GamingPlatformDAO.GamingPlatform>();
            
		// Scrolls the content back to the top.
		trAmazingOnContent.localPosition = new Vector3(trAmazingOnContent.localPosition.x, 0, trAmazingOnContent.localPosition.z);
        amazingOnConsole.options.Clear();
        Dropdown.OptionData op = new Dropdown.OptionData(LocaleManager.getLiteral("show_all"));
        amazingOnConsole.options.Add(op);
        activePlatforms = GamingGameLibraryDAO.GetActivePlatforms(Game.instance.GetEngine().current_day);
        foreach (DAO.Gaming_platform item in activePlatforms) {
            op = new Dropdown.OptionData(GamingGameLibraryDAO.getConsoleFullName(item.Name));            
            // Enum.Parse throws if a platform name has no matching GamingPlatform member.
            ddnConsoleItems.Add(op,(GamingPlatformDAO.GamingPlatform)Enum.Parse(typeof(GamingPlatformDAO.GamingPlatform),item.Name));
            amazingOnConsole.options.Add(op);
        }

        DAO.Gaming_platforms platRetro = GamingPlatformDAO.GetRetroOwned();
        foreach(DAO.Gaming_platform item in platRetro){
            op = new Dropdown.OptionData(GamingGameLibraryDAO.getConsoleFullName(item.Name));
            // A retro platform that is also active gets a second, separate option.
            ddnConsoleItems.Add(op,(GamingPlatformDAO.GamingPlatform)Enum.Parse(typeof(GamingPlatformDAO.GamingPlatform),item.Name));
            amazingOnConsole.options.Add(op);
        }

		op = new Dropdown.OptionData(LocaleManager.getLiteral("my_consoles"));		
		amazingOnConsole.options.Add(op);
        
		// Example: with 3 active platforms and 1 retro platform there are 6 options, so value
		// becomes 5.
		if (StartFromOutside) {
			amazingOnConsole.value = amazingOnConsole.options.Count -1;
			StartFromOutside = false;
		}
		// Unity's Dropdown raises its change event only when value actually changes, so the
		// listing is rebuilt explicitly here.
		OnDropdownConsoleChanged();
        
        if (amazingOnConsole.value < 0)
        {
            amazingOnConsole.value = 0;
        }
        // The options list was edited directly, so the caption can still show stale text; this
        // syncs it with the selected option.
        if (amazingOnConsole.captionText.text != amazingOnConsole.options[amazingOnConsole.value].text)
        {
            amazingOnConsole.captionText.text = amazingOnConsole.options[amazingOnConsole.value].text;
        }
    }

    /// <summary>
    /// Click callback from an edition box, which has already toggled its own state. A game not in
    /// the cart is added, and one already in the cart is removed. Adding is refused, and the box is
    /// reset to normal, when no owned platform matches the game or when the cart already fills
    /// every slot.
    /// </summary>
    void GameItemSelected(Gaming_game game, UIGameEditionBox go)
    {      
        GameItemCart gicart = amazingOnCartList.Find(o => o.game.Id == game.Id);        
        if (gicart == null)
        {
            SoundManager.playSound("tienda_seleccionar");
            
            //Si el juego no se puede comprar
            if (platsOwned.Find(o=> o.Id_platform == game.Id_platform) == null)
            {
                // The popup is skipped while another popup is open or the tutorial runs, but the
                // box is reset either way.
                if (!UIController.instance.IsTherePopupVisible() && !Engine.Get().tutorial.istutorialActive)
			    {
				    UIController.instance.GetOldMeFace(delegate(UnityEngine.Sprite s, UnityEngine.Object data) { 
                        UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_console_title"), LocaleManager.getLiteral("_shop_no_console_desc"), s, null, 8f); });
			    }
                go.ChangeState(UIGameEditionBox.itemState.normal);
                return;
            }

            //si el carrito está lleno
            if (amazingOnCartList.Count >= amazingOnCartItemTitle.Length)
            {
                if (!UIController.instance.IsTherePopupVisible() && !Engine.Get().tutorial.istutorialActive)
			    {
				    UIController.instance.GetOldMeFace(delegate(UnityEngine.Sprite s, UnityEngine.Object data) { 
                        UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_cart_full_title"), LocaleManager.getLiteral("_shop_cart_full_desc"), s, null, 8f); });
			    }
                go.ChangeState(UIGameEditionBox.itemState.normal);
                return;
            }

            //Clonar y poner el game item en el carrito
            GameObject aux = Instantiate(go.gameObject);
            aux.transform.SetParent(go.transform.parent, false);
            aux.AddComponent<UnityEngine.Canvas>();
            aux.GetComponent<UnityEngine.Canvas>().overrideSorting = true;
            aux.GetComponent<UnityEngine.Canvas>().sortingOrder = 20;
            
            // iTween sends the completion message KillAux to this shop object with the clone as
            // its argument, so KillAux must keep its name and its single GameObject parameter.
            iTween.MoveTo(aux, iTween.Hash("easetype", iTween.EaseType.easeOutQuad, "position", amazingOnCarttext.transform.position , "time", 0.3f, "oncomplete", "KillAux", "oncompletetarget", gameObject, "oncompleteparams", aux));
            // Scaling down to 0.2 starts 0.15 s in, halfway through the 0.3 s move.
            iTween.ScaleTo(aux, iTween.Hash("delay",0.15f,"scale", new Vector3(0.2f,0.2f,0.2f), "time", 0.3f));

            gicart = new GameItemCart(game, go);
            amazingOnCartList.Add(gicart);

			AnimTextCarritoIn();
        }
        else
        {
            // The entry was found by game Id, so removal works whichever box stored it.
            amazingOnCartList.Remove(gicart);

			AnimTextCarritoOut();
        }

        UpdateAmazinOnCart();
    }
    /// <summary>
    /// Target of the iTween completion message; destroys the flying clone.
    /// </summary>
    public void KillAux(GameObject destrozado)
    {
        Destroy(destrozado);
    }

    /// <summary>
    /// Toggles the cart panel, refreshing its contents just before it is shown.
    /// </summary>
    public void AmzingOnCartClicked()
    {
        if (amazingOnCart.activeSelf)
        {
            amazingOnCart.SetActive(false);
        }
        else
        {
            UpdateAmazinOnCart();
            amazingOnCart.SetActive(true);
        }
    }


    /// <summary>
    /// Hides all slots, then fills one slot per cart entry in cart order and shows the total from
    /// GetFullCartPrice. The slot indexing relies on the cart never holding more entries than there
    /// are slots, which the cart-full check in GameItemSelected enforces.
    /// </summary>
    void UpdateAmazinOnCart()
    {
        float price = GetFullCartPrice();
        int iGameItem = 0;
        foreach (var itemBox in amazingOnCartItem)
        {
            itemBox.SetActive(false);
        }

        float price10 = 0;
        float percentDescAcc = 0;

        if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.OffPrice))
        {
            float descuento = Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.OffPrice)/100f;
            percentDescAcc += descuento;
        }

        // Example: if GetPerkPowerup returns 0.1 and the talent value is 25, multPlus = 1 + 0.1 −
        // 0.25 = 0.85, so an edition price of 40 shows as 34.
        float multPlus = 1f+ Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices) - percentDescAcc;


        foreach (var gameBox in amazingOnCartList)
        {
            if (gameBox.game != null)
            {
                price10 = GamingGameLibraryDAO.GetEditionPrice(gameBox.game) * multPlus;


                amazingOnCartItemTitle[iGameItem].text = gameBox.game.Name;
                amazingOnCartItemEdition[iGameItem].enabled = true;
                amazingOnCartItemEdition[iGameItem].text = LocaleManager.getLiteral("fisical_edition");
                amazingOnCartItemPrice[iGameItem].text = LocaleManager.formatMoney(price10);
                // Delivery time is multiplied by 24 for the hours placeholder, so a delivery time
                // of 2 shows as 48.
                amazingOnCartItemDate[iGameItem].text = LocaleManager.getLiteral("delivery_date", "hours", (Game.instance.GetEngine().deliverySystem.GetDeliveryTime()*24).ToString());
                
                // The cover arrives asynchronously. The slot Image is passed as data so that each
                // callback writes to its own slot, and the sprite drops 28 pixels on the left and
                // at the top.
                CaratulaGenerator.Instance.GetCaratulaForGame(gameBox.game, amazingOnCartItemImage[iGameItem], delegate(Texture tex, object data) {
                    Sprite sprite10 = Sprite.Create((Texture2D)tex, new Rect(28, 0, tex.width-28, tex.height-28), new Vector2(0.5f, 0.5f));
                    (data as Image).sprite = sprite10;
                });
            }
            // The slot is shown even for an entry with a null game, which then keeps its previous
            // texts.
            amazingOnCartItem[iGameItem].SetActive(true);

            iGameItem++;
        }

        amazingOnCartPrice.text = LocaleManager.formatMoney(price);

        // Always enabled here; the space and money checks happen on click in
        // OnAmazingOnPurchaseClicked.
        amazingOnCartPurchaseButton.interactable = true;
    }

    /// <summary>
    /// Sums each cart game's edition price times the same multiplier as UpdateAmazinOnCart. Entries
    /// with a null game add nothing, and an empty cart gives 0.
    /// </summary>
    public float GetFullCartPrice()
    {
        float ret = 0;

        float price;
        float price10 = 0;

        float percentDescAcc = 0;

        if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.OffPrice))
        {
            float descuento = Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.OffPrice)/100f;
            percentDescAcc += descuento;
        }


        float multPlus = 1f+ Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices) - percentDescAcc;
        foreach (var gameBox in amazingOnCartList)
        {
            if (gameBox.game != null)            
            {
                price10 = GamingGameLibraryDAO.GetEditionPrice(gameBox.game) * multPlus;

                price = price10;

                ret += price;                
            }
        }

        return ret;
    }

    /// <summary>
    /// Resets the listed box of each cart entry to normal, then empties the cart and refreshes the
    /// panel.
    /// </summary>
    public void OnAmazingOnDeleteAllClicked()
    {       
        foreach (var gameBox in amazingOnCartList)
        {
			GameItemCart gic = gameBox;
            // Looks the game up in the current list; cart games that are no longer listed are
            // skipped.
            UIGameItemBox gi = gameItemBoxList.Find(i => i.GetGame().Id == gic.game.Id);
            if (gi != null) gi.SetStateForEdition(UIGameEditionBox.itemState.normal, gic.edition);
        }
        amazingOnCartList.Clear();
        UpdateAmazinOnCart();
		AnimTextCarritoOut();
    }

    /// <summary>
    /// i is a cart index matching the slot order filled by UpdateAmazinOnCart; an index out of
    /// range throws.
    /// </summary>
    public void OnamazingOnDeleteClicked(int i)
    {
        GameItemCart gic = amazingOnCartList[i];
        UIGameItemBox gi = gameItemBoxList.Find(item => item.GetGame().Id == gic.game.Id);
        if (gi != null) gi.SetStateForEdition(UIGameEditionBox.itemState.normal, gic.edition);
        amazingOnCartList.RemoveAt(i);
        UpdateAmazinOnCart();
		AnimTextCarritoOut();
    }

    /// <summary>
    /// The checks run in order: free game space against the cart count first, then the total price
    /// against money. Games are bought only when both checks pass.
    /// </summary>
    public void OnAmazingOnPurchaseClicked()
    {
        if (GamingGamesOwnedDAO.FreeGamesSpace() < amazingOnCartList.Count)
        {
            if (!UIController.instance.IsTherePopupVisible() )
			{
				UIController.instance.GetOldMeFace(delegate(Sprite s, UnityEngine.Object data) { UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_game_space_title"), LocaleManager.getLiteral("_shop_no_game_space_text"), s, null, 8f); });
			}
        }
        else if (GetFullCartPrice() > Game.instance.GetEngine().Money)
        {
            if (!UIController.instance.IsTherePopupVisible())
			{
				UIController.instance.GetOldMeFace(delegate(Sprite s, UnityEngine.Object data) { UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_money_title"), LocaleManager.getLiteral("_shop_no_money_desc"), s, null, 8f); });
			}
        }
        else
        {            
            foreach (var gameBox in amazingOnCartList)
            {
                if (gameBox.game != null)
                {
                    Game.instance.GetEngine().purchaseGame(gameBox.game);
                }
            }
            // The cart is emptied before the rebuild so that no bought game stays in it; the
            // rebuilt boxes then read ownership afresh.
            amazingOnCartList.Clear();
            FillAmazinOn();
            // Refreshes the shelves so that bought games appear there.
            Engine.Get().gamesShelf.InitShelves();


            SoundManager.playSound("tienda_comprar");
        }
    }  

    /// <summary>
    /// Rebuilds the listing for the current dropdown option. The last option fills the filter with
    /// all owned platforms, options in between add their mapped platform, and option 0 leaves the
    /// filter empty. Active games are then queried for the current day and one box is created per
    /// game. The cart panel is closed.
    /// </summary>
    public void OnDropdownConsoleChanged()
    {
        this.gameObject.SetActive(true);
        amazingOnCart.SetActive(false);
        if (gameItemBoxList == null)
        {
            gameItemBoxList = new List<UIGameItemBox>();
        }
        foreach (var item in gameItemBoxList)
        {
            Destroy(item.gameObject);
        }
        gameItemBoxList.Clear();

        platforms.Clear();

        Gaming_games games;
        
        DAO.Gaming_game_owneds gamesOwned = GamingGamesOwnedDAO.GetGamesOwned();

        platsOwned = new List<DAO.Gaming_platforms_owned>(GamingPlatformDAO.GetPlatformsOwned().ToArray());
        if (amazingOnConsole.value == amazingOnConsole.options.Count - 1)
        {
            DAO.Gaming_platforms platofrmsOwned = GamingPlatformDAO.GetPlatformsFromOwned();
            foreach (Gaming_platform item in platofrmsOwned)
            {
                // Casts the platform Id straight to the enum, so these enum values must equal
                // platform Ids, while the dropdown paths parse by name.
                platforms.Add((GamingPlatformDAO.GamingPlatform)item.Id);
            }
        }                
        else if(amazingOnConsole.value > 0 && amazingOnConsole.value < amazingOnConsole.options.Count)
        {
            Dropdown.OptionData op = amazingOnConsole.options[amazingOnConsole.value];
            // Only platform options are in the map; the show-all option is not.
            if (ddnConsoleItems.ContainsKey(op))
            {
                platforms.Add(ddnConsoleItems[op]);
            }
        }
        List<DAO.Gaming_platform> lstPlats = activePlatforms;
        games = GamingGameLibraryDAO.GetActiveGames(Game.instance.GetEngine().current_day, Engine.GetSavegame(), sortby, genres.ToArray(), platforms.ToArray());

        int iGame = 0;
        for (int i = 0; i < games.Count; i++)
        {
            Gaming_game game = games[i];
            UIGameItemBox uigameitembox = GetGameItemBox();
            // Each box gets the shared cart list to preset its state, and GameItemSelected as its
            // click callback.
            uigameitembox.Fill(game, amazingOnCartList, GameItemSelected);
            gameItemBoxList.Add(uigameitembox);
        }

        UpdateAmazinOnCart();
    }

    /// <summary>
    /// Clones the template under the content transform; worldPositionStays false keeps the
    /// template's local layout values.
    /// </summary>
    UIGameItemBox GetGameItemBox()
    {
        GameObject go = Instantiate(originalGameItemBox.gameObject);
        go.transform.SetParent(trAmazingOnContent, false);
        go.SetActive(true);
        return go.GetComponent<UIGameItemBox>();
    }
	/// <summary>
	/// Green cart label after an add.
	/// </summary>
	public void AnimTextCarritoIn(){
		animCarritoText.Play("TextCarrito");
		amazingOnCarttext.color = new Color32(70, 213, 70, 255);
	}

	/// <summary>
	/// Red cart label after a removal.
	/// </summary>
	public void AnimTextCarritoOut(){
		animCarritoText.Play("TextCarritoOut");
		amazingOnCarttext.color = new Color32(255, 79, 88, 255);
	}

    public bool itemsOnCart()
    {
        return amazingOnCartList.Count > 0;
    }

    /// <summary>
    /// Only empties the list. Unlike OnAmazingOnDeleteAllClicked, it neither resets the boxes nor
    /// refreshes the panel.
    /// </summary>
    public void ClearCart()
    {
        amazingOnCartList.Clear();
    }

    /// <summary>
    /// Each sort selector stores the order and rebuilds through FillAmazinOn, which also resets the
    /// scroll position and the dropdown options. This one and SelectGamesSortVentas both pick
    /// Trending.
    /// </summary>
    public void SelectGamesSortNone()
    {
        sortby = GamingGameLibraryDAO.ESortBy.Trending;
        FillAmazinOn();
    }
    public void SelectGamesSortVentas()
    {
        sortby = GamingGameLibraryDAO.ESortBy.Trending;
        FillAmazinOn();
    }
    public void SelectGamesSortEstrellas()
    {
        sortby = GamingGameLibraryDAO.ESortBy.Score;
        FillAmazinOn();
    }
}
