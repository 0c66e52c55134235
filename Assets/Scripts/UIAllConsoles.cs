/*
 * Builds the shop list of gaming platforms for the chosen filter (consoles, mobiles or tablets),
 * keeps a small cart of selected platforms, and buys them. FillConsoles destroys and recreates the
 * item boxes and wires each box's click to ConsoleItemSelected. ConsoleItemSelected adds or
 * removes a cart entry, animates a copy of the box toward the cart label and calls
 * UpdateConsolesCart. The cart list is the shared state: UpdateConsolesCart writes it into fixed
 * parallel UI arrays, GetFullCartPrice totals it, and the delete, purchase and clear methods
 * change it. After a successful purchase the cart is emptied and FillConsoles runs again, so the
 * owned states refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DAO;

public class UIAllConsoles : MonoBehaviour
{
    public UIGenericShopItemBox originalConsoleItemBox;
    public Transform trConsolesContent;
    [Header("Allconsoles")]
    public GameObject consolesCart;
    public Text consolesCarttext;
    /// <summary>
    /// These arrays are parallel: row i of each shows cart entry i. Each needs at least as many
    /// elements as consolesCartItemTitle, whose length is used as the cart capacity.
    /// </summary>
    public GameObject[] consolesCartItem;
    public Text[] consolesCartItemTitle;
    public Image[] consolesCartItemImage;
    public Text[] consolesCartItemEdition;
    public Text[] consolesCartItemPrice;
    public Text[] consolesCartItemDate;
    public Text consolesCartPrice;
    public Button consolesCartPurchaseButton;
    public Animator animCarritoText;

/// <summary>
/// Pairs a cart platform with the shop box that added it, so removing the entry can set that box
/// back to normal.
/// </summary>
class ItemCart
{
    public Gaming_platform platform;
    public UIGenericShopItemBox goPlatform;

    public ItemCart( Gaming_platform _platform, UIGenericShopItemBox _go )
    {
        platform = _platform;
        goPlatform = _go;
    }
}

private enum FilterType
{
    Consoles,
    Mobiles,
    Tablets
}

    /// <summary>
    /// Set by the three filter buttons and read by FillConsoles to pick which platform query to
    /// run; starts on consoles.
    /// </summary>
    private FilterType activeFilter = FilterType.Consoles;

    private List<UIGameItemBox> gameItemBoxList;
    private List<UIGenericShopItemBox> consoleItemBoxList;
    List<Gaming_platforms_owned> platsOwned;
    /// <summary>
    /// Requested by FillConsoles while still null; the callback stores the returned sprite so later
    /// calls skip the request.
    /// </summary>
    private Sprite rivalFace;

    /// <summary>
    /// Cart contents in the order added; cart row i and the index passed to OnConsolesDeleteClicked
    /// both refer to this order.
    /// </summary>
    List<ItemCart> consoleOnCartList = new List<ItemCart>();

    /// <summary>
    /// Each filter button sets the filter and rebuilds the list at once.
    /// </summary>
    public void OnConsoleFilter(){

        activeFilter = FilterType.Consoles;
        FillConsoles();
    }

    public void OnMobileFilter(){

        activeFilter = FilterType.Mobiles;
        FillConsoles();
    }

    public void OnPortableFilter(){

        activeFilter = FilterType.Tablets;
        FillConsoles();
    }
    
    public void FillConsoles()
    {
        // The photo is only requested while no sprite has been stored yet.
        if (rivalFace == null)
        {
            Game.instance.youtubeGen.GetPhoto(Narrativa.GetYoutuberController(), delegate (Sprite photo, UnityEngine.Object data)
            {
                rivalFace = photo;
            }, rivalFace);
        }

        if (gameItemBoxList == null) gameItemBoxList = new List<UIGameItemBox>();
        if (consoleItemBoxList == null) consoleItemBoxList = new List<UIGenericShopItemBox>();

        // destroy possible existing items
        foreach (var item in gameItemBoxList) 
        {
            Destroy(item.gameObject);
        }
        gameItemBoxList.Clear();

        foreach (var item in consoleItemBoxList)
        {
            Destroy(item.gameObject);
        }
        consoleItemBoxList.Clear();

        // get platforms
        Gaming_platforms plats = new Gaming_platforms();

        if (activeFilter == FilterType.Consoles)
        {
            // Each query is passed the engine's current day.
            plats = GamingGameLibraryDAO.GetActiveConsoles(Game.instance.GetEngine().current_day);
        }
        else if (activeFilter == FilterType.Mobiles)
        {
            plats = GamingGameLibraryDAO.GetActiveMobiles(Game.instance.GetEngine().current_day);
        }
        else if (activeFilter == FilterType.Tablets)
        {
            plats = GamingGameLibraryDAO.GetActiveTablets(Game.instance.GetEngine().current_day);
        }
        platsOwned = new List<Gaming_platforms_owned>(GamingPlatformDAO.GetPlatformsOwned().ToArray());
        // Used only to mark boxes as owned, matching by Id.
        Gaming_platforms ownedPlatforms = GamingPlatformDAO.GetPlatformsFromOwned();

        // Shop price multiplier: with a powerup of 0.2 it is 1.2, so a platform priced 100 shows
        // 120.
        float extraShop = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);


        foreach (var plat in plats)
        {          
            UIGenericShopItemBox box = GetConsoleItemBox();

            // Local copy for the click lambda, so each box's listener keeps its own platform.
            var plAux = plat;

            box.imageItem.sprite = GamingPlatformDAO.GetPlatformImage(plat);
            box.title.text = GamingGameLibraryDAO.getConsoleFullName(plat.Name);
            // Traction is a fraction: 0.347 becomes 34.7, rounds to 35 and shows as 35%.
            box.textConsoleMarketShare.text = LocaleManager.getLiteral("_market_share") + " " + (int)Mathf.Round(plat.Traction * 100) + "%";
            box.textPrice.text = LocaleManager.formatMoney(plat.Price
                * extraShop);

            box.button.onClick.AddListener(() => ConsoleItemSelected(plAux, box));

            if (ownedPlatforms.Find(o => o.Id == plAux.Id) != null)
            {
                box.ChangeState(UIGenericShopItemBox.itemState.owned);
            }
            else
            {
                box.ChangeState(UIGenericShopItemBox.itemState.normal);
            }

            consoleItemBoxList.Add(box);
        }

        // Refreshes the cart rows and total after the rebuild.
        UpdateConsolesCart();
    }

    /// <summary>
    /// Called by iTween as the oncomplete target of the flying copy made in ConsoleItemSelected,
    /// and receives that copy to destroy.
    /// </summary>
    public void KillAux(GameObject destrozado)
    {
        Destroy(destrozado);
    }

    /// <summary>
    /// Toggles a platform in the cart: a new platform is added if a row is free, and an existing
    /// one is removed. The box state and cart label animation follow the change.
    /// </summary>
    void ConsoleItemSelected(Gaming_platform platform, UIGenericShopItemBox go)
    {
        // Cart entries are matched by platform Id, so an entry still matches after FillConsoles
        // reloads the platforms.
        ItemCart item = consoleOnCartList.Find(o => o.platform.Id == platform.Id);

        if (item == null)
        {
            // Capacity is the number of cart rows; with 4 title rows, a fifth selection shows the
            // full-cart popup and leaves the box normal.
            if (consoleOnCartList.Count >= consolesCartItemTitle.Length) // carrito lleno
            {
                // The popup is skipped if another popup is already up, but the box is still reset.
                if (!UIController.instance.IsTherePopupVisible())
                {

                    UIController.instance.GetOldMeFace(delegate (Sprite s, UnityEngine.Object data)
                    {
                        UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_cart_full_title"), LocaleManager.getLiteral("_shop_cart_full_desc"), s);
                    });
                }

                go.ChangeState(UIGenericShopItemBox.itemState.normal);
                return;
            }
			
			// A copy of the box flies to the cart label. ignoreLayout keeps the parent's layout
			// from moving it, and it is placed at the original's local position with unit scale
			// and no rotation.
			GameObject go2 = Instantiate (go.gameObject);
			Vector3 posini=go.transform.localPosition;
			go2.GetComponent<LayoutElement> ().ignoreLayout = true;
			go2.transform.SetParent(go.transform.parent);
			go2.transform.localPosition=posini;
			go2.transform.localScale = new Vector3 (1, 1, 1);
			go2.transform.localRotation = Quaternion.identity;
			//Change size for animation
			go2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (535, 113);
			//Change canvas to front
			go2.AddComponent<Canvas>();
			// Its own Canvas with overrideSorting and sortingOrder 20 draws the copy above the
			// surrounding UI.
			go2.GetComponent<Canvas> ().overrideSorting = true;
			go2.GetComponent<Canvas> ().sortingOrder = 20;

			// Moves the copy to the cart label in 0.3 s, then calls KillAux on this object with
			// the copy, which destroys it.
			iTween.MoveTo(go2,iTween.Hash("easetype",iTween.EaseType.easeOutQuad,"position", consolesCarttext.transform.position,"time",0.3f,"oncomplete","KillAux","oncompletetarget", this.gameObject,"oncompleteparams", go2)); 
			// Shrinks to a fifth of its size, starting halfway through the move and finishing 0.15
			// s after it.
			iTween.ScaleTo(go2,iTween.Hash("delay",0.15f,"scale", new Vector3(0.2f,0.2f,0.2f), "time",0.3f)); 
         
			
			go.ChangeState(UIGenericShopItemBox.itemState.selected);
            
            item = new ItemCart(platform, go);
            consoleOnCartList.Add(item);
            AnimTextCarritoIn();
            SoundManager.playSound("tienda_seleccionar");
        }
        else
        {
            // Deselecting removes the entry and returns the box to normal.
            consoleOnCartList.Remove(item);
            go.ChangeState(UIGenericShopItemBox.itemState.normal);
            AnimTextCarritoOut();
        }

        // Both the add and the remove path end with a cart refresh.
        UpdateConsolesCart();
    }

    /// <summary>
    /// Toggles the cart panel; the rows are refreshed before it is shown, so it opens with the
    /// current contents.
    /// </summary>
    public void ConsolesCartClicked()
    {
        if (consolesCart.activeSelf)
        {
            consolesCart.SetActive(false);
        }
        else
        {

            UpdateConsolesCart();
            consolesCart.SetActive(true);

        }            
    }

    void UpdateConsolesCart()
    {
        float fullPriceCart = GetFullCartPrice();

        int i = 0;

        // All rows are hidden first, so rows past the current count stay hidden after a removal.
        foreach (var item in consolesCartItem)
        {
            item.SetActive(false);
        }

        float perkOff = 0;
        if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.OffPrice))
        {
            // The talent value is a percentage; 10 gives a ratio of 0.1.
            float valor = (Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.OffPrice) / 100f);
            perkOff += valor;
        }

        // The talent discount is subtracted only here, so row prices can differ from the header
        // total. With a powerup of 0 and a talent value of 10, perkOff is 0.1 and extraShop is
        // 0.9, so a 200 item shows 180.
        float extraShop = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices) - perkOff;

        foreach (var item in consoleOnCartList)
        {          
                //Venta de consolas
                if (item.platform != null)
                {
                    consolesCartItemTitle[i].text = GamingGameLibraryDAO.getConsoleFullName(item.platform.Name);
                    consolesCartItemEdition[i].enabled = false;
                    consolesCartItemPrice[i].text = LocaleManager.formatMoney(item.platform.Price
                        * extraShop);
                    // The delivery time is multiplied by 24 for the hours argument; a value of 2
                    // shows 48.
                    consolesCartItemDate[i].text = LocaleManager.getLiteral("delivery_date", "hours", (Game.instance.GetEngine().deliverySystem.GetDeliveryTime() * 24).ToString());
                    consolesCartItemImage[i].sprite = GamingPlatformDAO.GetPlatformImage(item.platform);
                }
            

            // The row is shown even when its platform is null, which keeps i aligned with the list
            // index.
            consolesCartItem[i].SetActive(true);
            i++;
        }

        consolesCartPrice.text = LocaleManager.formatMoney(fullPriceCart);
        consolesCarttext.text = LocaleManager.formatMoney(fullPriceCart);
        consolesCartPurchaseButton.interactable = true;

    }

    /// <summary>
    /// Sums Price times the powerup multiplier for each entry that has a platform; with a powerup
    /// of 0, entries of 100 and 50 give 150.
    /// </summary>
    public float GetFullCartPrice()
    {
        float fullPriceCart = 0;
        float extraShop = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
        foreach (var item in consoleOnCartList)
        {
           
                //Venta de consolas
                if (item.platform != null)
                {
                    fullPriceCart += item.platform.Price
                        * extraShop;
                }                                             
        }

        return fullPriceCart;
    }

    /// <summary>
    /// Resets every linked box to normal before emptying the list, then refreshes the rows.
    /// </summary>
    public void OnConsolesDeleteAllClicked()
    {
        foreach (var item in consoleOnCartList)
        {
            if (item.goPlatform != null)
            {
                item.goPlatform.ChangeState(UIGenericShopItemBox.itemState.normal);
            }
            
        }
        consoleOnCartList.Clear();
        UpdateConsolesCart();
        AnimTextCarritoOut();
    }

    /// <summary>
    /// i is the row index, which matches the list index because UpdateConsolesCart fills rows in
    /// list order.
    /// </summary>
    public void OnConsolesDeleteClicked(int i)
    {
        if (consoleOnCartList[i].goPlatform != null)
        {
            consoleOnCartList[i].goPlatform.ChangeState(UIGenericShopItemBox.itemState.normal);
        }
        
        consoleOnCartList.RemoveAt(i);
        UpdateConsolesCart();
        AnimTextCarritoOut();
    }
    
    public void OnConsolesPurchaseClicked()
    {
        // Mobile platforms take no console space: with three entries of which one is mobile, 2 is
        // compared with FreeConsolesSpace.
        int consolesOnCart = consoleOnCartList.Count;

        foreach (var item in consoleOnCartList)
        {
            if (GamingPlatformDAO.IsMobilePlatform(item.platform))
            {
                consolesOnCart = consolesOnCart - 1;
            }
        }

        // Space is checked before money. Either failure shows at most one popup and buys nothing.
        if ((consolesOnCart > GamingPlatformDAO.FreeConsolesSpace()))
        {
            if (!UIController.instance.IsTherePopupVisible())
            {

                UIController.instance.GetOldMeFace(delegate (Sprite s, UnityEngine.Object data)
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_console_space_title"), LocaleManager.getLiteral("_shop_no_console_space_text"), s);
                });
            }

            return;
        }
        else if( GetFullCartPrice() > Game.instance.GetEngine().Money)
        {
            if (!UIController.instance.IsTherePopupVisible())
            {

                UIController.instance.GetOldMeFace(delegate (Sprite s, UnityEngine.Object data)
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_money_title"), LocaleManager.getLiteral("_shop_no_money_desc"), s);
                });
            }


            return;
        }

        foreach (var item in consoleOnCartList)
        {          
                //Compra de consolas
                if (item.platform != null)
                {
                    int offPercent = 0;

                    

                    // Each platform's Name must match a GamingPlatformDAO.GamingPlatform member
                    // exactly, or Enum.Parse throws; offPercent is passed as 0.
                    Game.instance.GetEngine().purchaseConsole((GamingPlatformDAO.GamingPlatform)Enum.Parse(typeof(GamingPlatformDAO.GamingPlatform), item.platform.Name), offPercent);
                }
            

            
        }
        //Limpiamos carrito y actualizamos listas
        consoleOnCartList.Clear();
        // Rebuilding marks newly bought platforms as owned and refreshes the emptied cart.
        FillConsoles();

        SoundManager.playSound("tienda_comprar");
    }

	/// <summary>
	/// Creates an active copy of the template box under the content transform; passing false to
	/// SetParent keeps the template's local layout values.
	/// </summary>
	private UIGenericShopItemBox GetConsoleItemBox()
    {
        GameObject go = Instantiate(originalConsoleItemBox.gameObject);
        go.transform.SetParent(trConsolesContent, false);
        go.SetActive(true);

        return go.GetComponent<UIGenericShopItemBox>();
    }


    /// <summary>
    /// Plays the cart label animation and turns the label green on add; AnimTextCarritoOut does the
    /// same in red on removal.
    /// </summary>
    public void AnimTextCarritoIn(){
		animCarritoText.Play("TextCarrito");
		consolesCarttext.color = new Color32 (70, 213, 70, 255);
	}
	public void AnimTextCarritoOut(){
		animCarritoText.Play("TextCarritoOut");
		consolesCarttext.color = new Color32 (255, 79, 88, 255);
	}
    public bool itemsOnCart()
    {
        return consoleOnCartList.Count > 0;
    }

    /// <summary>
    /// Empties the list only; box states and cart rows stay as they are until the next refresh.
    /// </summary>
    public void ClearCart()
    {
        consoleOnCartList.Clear();
    }
}
