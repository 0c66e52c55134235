/*
 * Clothing shop page with a cart. FillTobby rebuilds the item grid from a database query limited
 * by the player's house, level and sex, and marks each box as owned, selected or normal. It also
 * rebinds existing cart entries to the new boxes. Clicking a box toggles its item in
 * tobbyCartList. UpdateTobbyCart copies that list into fixed cart row slots and enables purchase
 * only when the total is affordable. Every shown or summed price is scaled by one plus the
 * ShopPrices perk value, read fresh on each call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UITobbyShop : MonoBehaviour {

	public UIGenericShopItemBox originalItemBox;

	public Transform trTobbyContent;
	public GameObject tobbyCart;
    /// <summary>
    /// Parallel per-row arrays indexed by cart position: UpdateTobbyCart writes row j from the j-th
    /// cart entry.
    /// </summary>
    public GameObject[] tobbyCartItem;
    public Text[] tobbyCartItemTitle;
    public Image[] tobbyCartItemImage;
    public Text[] tobbyCartItemPrice;
    public Text[] tobbyCartItemDate;
    public Text tobbyCartPrice;
    public Button tobbyCartPurchaseButton;
    public Dropdown tobbyConsole;

    public Animator animCarritoText;

	List<UIGenericShopItemBox> genericItemBoxList;
	/// <summary>
	/// Kept across FillTobby calls, so the cart survives filter changes and refills. Only a
	/// purchase, the delete handlers or ClearCart empty it.
	/// </summary>
	List<TobbyItemCart> tobbyCartList = new List<TobbyItemCart>();

	/// <summary>
	/// A negative value shows a random sample across clothing types. Zero or above shows only items
	/// whose Type equals this value. ResetFilter sets it to 0.
	/// </summary>
	int filter;

	public void ResetFilter(){
		filter = 0;
	}

	public void FillTobby () {
		tobbyCart.SetActive(false);
		gameObject.SetActive(true);

		Vector3 p = trTobbyContent.localPosition;
		trTobbyContent.localPosition = new Vector3(p.x, 0, p.z);

		// Boxes from the previous fill are destroyed before new ones are made, so refills do not
		// stack duplicates.
		if (genericItemBoxList == null) genericItemBoxList = new List<UIGenericShopItemBox>();
		foreach (UIGenericShopItemBox o in genericItemBoxList)
		{
			Destroy(o.gameObject);
		}
		genericItemBoxList.Clear();

        // Collects every piece type except the body features (beard, eyebrows, eyes, hair, mouth,
        // skin). These are the categories sampled when filter is negative.
        List<PieceData.Type> noCloths = new List<PieceData.Type>();
        foreach (PieceData.Type t in PieceData.PieceDataValuesHelper)
        {
            if (t != PieceData.Type.beard && t != PieceData.Type.eyebrows && t != PieceData.Type.eyes && t != PieceData.Type.hair && t != PieceData.Type.mouth && t != PieceData.Type.skin)
            {
                noCloths.Add(t);
            }
        }

        DAO.Cloth_items items = new DAO.Cloth_items();
        DAO.Cloth_owneds owds = ClothDAO.GetOwned();
        // Lists only items with a price above zero that are at or below the current house number
        // and player level and match the player's sex.
        items.GetBySqlStatement("select * from cloth_item where num_house<={0} and level<={1} and price>0 and sex={2}",
        new object[] {
                        Game.instance.GetEngine().current_house,
                        Game.instance.GetEngine().youtuber.GetLevel(),
                        Game.instance.GetEngine().youtuber.data.Sex,
				        });

        List<DAO.Cloth_item> lItems = new List<DAO.Cloth_item>();
        if (filter < 0)
        {
            foreach (PieceData.Type t in noCloths)
            {
                // Each type adds at most four shuffled items: a type with 2 matches adds both, one
                // with 10 adds a random 4.
                List<DAO.Cloth_item> lTemp = items.FindAll(o=>o.Type == (int)t);
                lTemp.Shuffle();
                lItems.AddRange(lTemp.GetRange(0, Math.Min(lTemp.Count, 4)));
            }

            
        }
        else
        {
            lItems = items.FindAll(o => o.Type == filter);
        }

        int idItem = 0;
        // Example: a perk value of 0.25 shows a stored price of 200 as 250, and a negative perk
        // value lowers prices.
        float price_mod = (1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices));
        for (int i = 0; i < lItems.Count; i++)
        {
            DAO.Cloth_item iCloth = lItems[i];

            UIGenericShopItemBox box = GetItemBox();
            box.title.text = LocaleManager.getLiteral(iCloth.Title) + " " + LocaleManager.getLiteral("_para") + " " + LocaleManager.getLiteral((iCloth.Sex==0)?"_male":"_female").ToLower();
            box.textPrice.text = LocaleManager.formatMoney(iCloth.Price * price_mod);

            if (AssetsLoader.images.ContainsKey("Store/Cloth/" + iCloth.Store_icon_path))
            {
                box.imageItem.sprite = AssetsLoader.images["Store/Cloth/" + iCloth.Store_icon_path].sprite;
            }

            if (owds.Find(o=>o.Id_cloth==iCloth.Id) != null)
            {
                box.ChangeState(UIGenericShopItemBox.itemState.owned);
            }
            else
            {
                box.ChangeState(UIGenericShopItemBox.itemState.normal);
            }

            // The old boxes were destroyed above, so a cart entry for a listed item is pointed at
            // its new box. Entries for items not listed keep their destroyed box, which Unity's
            // null check reads as null in UpdateTobbyCart and the delete handlers.
            TobbyItemCart inCart = tobbyCartList.Find(o => o.cloth.Id == iCloth.Id);
            if (inCart != null)
            {
                inCart.go = box;
                box.ChangeState(UIGenericShopItemBox.itemState.selected);
            }

            box.setDressCode((int)iCloth.Dresscode);
            box.setDressCodeColor((int)iCloth.Dresscode_color);

            // iCloth and box are declared inside the loop body, so each listener captures its own
            // item and box.
            box.button.onClick.AddListener(()=>ItemSelected(iCloth, box));

            genericItemBoxList.Add(box);
        }

        UpdateTobbyCart();

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.RopaSelecionar);

    }

    public void KillAux(GameObject destrozado)
    {
        Destroy(destrozado);
    }

	/// <summary>
	/// Adding plays a clone of the box flying to the cart total; removing only resets the box.
	/// Either way the cart panel is refreshed at the end.
	/// </summary>
	void ItemSelected(DAO.Cloth_item cloth, UIGenericShopItemBox go)
    {
		// A second click on an item already in the cart removes it. Items are matched by
		// id.
		TobbyItemCart t = tobbyCartList.Find (o => o.cloth.Id == cloth.Id);
		if (t == null) {

			/*popup cuando se llena el carrito*/
			if(tobbyCartList.Count >=tobbyCartItemTitle.Length){
				if(!UIController.instance.IsTherePopupVisible()){
					UIController.instance.GetOldMeFace((Sprite s, UnityEngine.Object data)=> UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_cart_full_title"), LocaleManager.getLiteral("_shop_cart_full_desc"),s,null,8));
				
				}
                
                    go.ChangeState(UIGenericShopItemBox.itemState.normal);
				
				return;
			}

            // The clone becomes a sibling of the box and is excluded from layout so the other
            // boxes do not shift. It gets a fixed size and its own Canvas at sorting order 20 so
            // it draws over the grid.
            GameObject flyingItem = Instantiate(go.gameObject);
            Vector3 pos = go.transform.localPosition;
            flyingItem.GetComponent<LayoutElement>().ignoreLayout = true;
            flyingItem.transform.SetParent(go.transform.parent);
            flyingItem.transform.localPosition = pos;
            flyingItem.transform.localScale = Vector3.one;
            flyingItem.transform.localRotation = Quaternion.identity;
            flyingItem.GetComponent<RectTransform>().sizeDelta = new Vector2(535, 113);
            flyingItem.AddComponent<Canvas>();
            flyingItem.GetComponent<Canvas>().overrideSorting = true;
            flyingItem.GetComponent<Canvas>().sortingOrder = 20;
            
            // When the 0.3 s move ends, iTween calls KillAux on this object with the clone, which
            // destroys it.
            iTween.MoveTo(flyingItem, iTween.Hash("easetype", iTween.EaseType.easeOutQuad, "position", tobbyCartPrice.transform.position, "time", 0.3f, "oncomplete", "KillAux", "oncompletetarget", gameObject, "oncompleteparams", flyingItem));
			iTween.ScaleTo (flyingItem, iTween.Hash ("delay", 0.15f, "scale", new Vector3(0.2f,0.2f,0.2f), "time", 0.3f));

            t = new TobbyItemCart (cloth, go);
			tobbyCartList.Add (t);

			go.ChangeState (UIGenericShopItemBox.itemState.selected);

			AnimTextCarritoIn();

			SoundManager.playSound ("tienda_seleccionar");
		} else {
			tobbyCartList.Remove(t);
			go.ChangeState(UIGenericShopItemBox.itemState.normal);

			AnimTextCarritoOut();
		}

		UpdateTobbyCart();
		
	}

	public void SetFilter(int i){
		filter = i;

		FillTobby ();
	}

	public void TobbyCartClicked(){
		if (tobbyCart.activeSelf) {
            tobbyCart.SetActive(false); 
		} else {
			UpdateTobbyCart();
            tobbyCart.SetActive(true);
		}
	}

	void UpdateTobbyCart()
	{
		float fPrice = GetFullCartPrice();

		// All rows are hidden first, so rows past the cart's length stay hidden after a removal.
		int j = 0;
		foreach (GameObject g in tobbyCartItem)
			g.SetActive (false);

        float fItemPrice;
        float price_mod = (1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices));
        foreach (TobbyItemCart t in tobbyCartList)
        {
            fItemPrice = (float)t.cloth.Price * price_mod;
			tobbyCartItemTitle[j].text = LocaleManager.getLiteral(t.cloth.Title);
            tobbyCartItemPrice[j].text = LocaleManager.formatMoney(fItemPrice);
			tobbyCartItemDate[j].text = LocaleManager.getLiteral("immediately");
			// Uses the bound box's sprite when the box is live, and falls back to the loaded icon
			// otherwise.
			if (t.go != null)
				tobbyCartItemImage[j].sprite = t.go.imageItem.sprite;
			else if (AssetsLoader.images.ContainsKey("Store/Cloth/" + t.cloth.Store_icon_path))
				tobbyCartItemImage[j].sprite = AssetsLoader.images["Store/Cloth/" + t.cloth.Store_icon_path].sprite;
			tobbyCartItem[j].SetActive(true);

            j++;
        }

		tobbyCartPrice.text = LocaleManager.formatMoney(fPrice);

		// A total exactly equal to the player's money still enables the button; an empty cart,
		// with a total of 0, disables it.
		if (fPrice>0f && fPrice <= Game.instance.GetEngine().Money)
			tobbyCartPurchaseButton.interactable = true;
		else
			tobbyCartPurchaseButton.interactable = false;
	}

	/// <summary>
	/// Example: items priced 100 and 50 with a multiplier of 1.1 give 165.
	/// </summary>
	public float GetFullCartPrice()
    {
        float total = 0f;
        float price_mod = (1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices));
        foreach (TobbyItemCart t in tobbyCartList)
        {
            total += (float)t.cloth.Price*price_mod;
        }

        return total;
    }

    public void OnTobbyDeleteAllClicked()
    {
        foreach (TobbyItemCart t in tobbyCartList)
        {
            if (t.go != null)
                t.go.ChangeState(UIGenericShopItemBox.itemState.normal);
        }
        tobbyCartList.Clear();

        UpdateTobbyCart();

        AnimTextCarritoOut();
    }

    /// <summary>
    /// i is the cart row index. Rows are filled in list order, so row i is tobbyCartList[i].
    /// </summary>
    public void OnTobbyDeleteClicked(int i)
    {
        if (tobbyCartList[i].go != null)
            tobbyCartList[i].go.ChangeState(UIGenericShopItemBox.itemState.normal);
        tobbyCartList.RemoveAt(i);

        UpdateTobbyCart();

        AnimTextCarritoOut();
    }

    public void OnTobbyPurchaseClicked()
    {
        // Money is checked again at click time. Each item is bought in turn, then the grid is
        // rebuilt so bought items show as owned.
        if (GetFullCartPrice() <= Game.instance.GetEngine().Money)
        {
            foreach (TobbyItemCart t in tobbyCartList)
            {
                Game.instance.GetEngine().PurchaseCloth(t.cloth);
            }
            tobbyCartList.Clear();

            FillTobby();
			SoundManager.playSound ("tienda_comprar");
        }
        else
        {

            /*Popup no hay money*/
            if(!UIController.instance.IsTherePopupVisible()){
                UIController.instance.GetFriendFace((Sprite s, UnityEngine.Object data)=> UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_money_title"), LocaleManager.getLiteral("_shop_no_money_desc"),s,null,8));
            }
		}
        
    }


    /// <summary>
    /// SetParent with false keeps the clone's local values under the content transform instead of
    /// its world position.
    /// </summary>
    UIGenericShopItemBox GetItemBox()
    {
        GameObject go = Instantiate(originalItemBox.gameObject);
        go.transform.SetParent(trTobbyContent, false);
		go.SetActive(true);

        return go.GetComponent<UIGenericShopItemBox>();
    }

	public void OnDropdownConsoleChanged()
    {
		FillTobby();
	}

	public void AnimTextCarritoIn(){
		animCarritoText.Play ("TextCarrito");
        tobbyCartPrice.color = new Color32(70, 213, 70, 255);
	}
	public void AnimTextCarritoOut(){
		animCarritoText.Play ("TextCarritoOut");
        tobbyCartPrice.color = new Color32(255, 79, 88, 255);
	}

    public bool itemsOnCart()
    {
        return tobbyCartList.Count > 0;
    }

    /// <summary>
    /// Only empties the list. Box states and cart rows change on the next FillTobby or
    /// UpdateTobbyCart.
    /// </summary>
    public void ClearCart()
    {
        tobbyCartList.Clear();
    }

    /// <summary>
    /// Pairs a cart item with the grid box showing it, so the box's state can be reset when the
    /// entry is removed.
    /// </summary>
    class TobbyItemCart
    {
		public DAO.Cloth_item cloth;
		public UIGenericShopItemBox go;
        public TobbyItemCart(DAO.Cloth_item _cloth, UIGenericShopItemBox _go)
        {
            cloth = _cloth;
			go = _go;
        }
    }
}
