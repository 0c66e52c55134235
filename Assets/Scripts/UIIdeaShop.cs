/*
 * Runs the decoration shop. FillIdea builds one item box per decoration from DecorationDAO, marks
 * the owned ones, and wires each button to ItemSelected, which toggles that decoration in
 * ideaCartList. That list is the shared cart state: UpdateIdeaCart mirrors it into fixed UI slots
 * by position, GetFullCartPrice totals it, and the delete, purchase and clear methods edit it.
 * Every shown price is the base price times one plus the ShopPrices perk value. A purchase spends
 * through the game engine and then calls FillIdea to rebuild the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIIdeaShop : MonoBehaviour
{
    public UIGenericShopItemBox originalItemBox;
    public Transform trIdeaContent;

    [Header("AmazingOn")]
    public GameObject ideaCart;
    public Text ideaCarttext;
    public GameObject[] ideaCartItem;
    public Text[] ideaCartItemTitle;
    public Image[] ideaCartItemImage;
    public Text[] ideaCartItemEdition;
    public Text[] ideaCartItemPrice;
    public Text[] ideaCartItemDate;
    public Button ideaCartPurchaseButton;

    public Dropdown ideaConsole;

    public Sprite[] rewardImages;

    public Animator animCarritoText;

    /// <summary>
    /// Holds the boxes made by the last FillIdea, so the next call can destroy them before
    /// rebuilding.
    /// </summary>
    private List<UIGenericShopItemBox> genericItemBoxList;
    /// <summary>
    /// Cart entries in the order they were added. Entry i is shown in UI slot i, and ItemSelected
    /// caps the count at ideaCartItemTitle.Length.
    /// </summary>
    private List<IdeaItemCart> ideaCartList = new List<IdeaItemCart>();

    /// <summary>
    /// Pairs a decoration with the box that selected it, so removing the entry can reset that box's
    /// state.
    /// </summary>
    class IdeaItemCart
    {
        public DAO.Decoration_item deco;
        public UIGenericShopItemBox go;

        public IdeaItemCart(DAO.Decoration_item _deco, UIGenericShopItemBox _go)
        {
            deco = _deco;
            go = _go;
        }
    }

    public void FillIdea()
    {
        ideaCart.SetActive(false);
        gameObject.SetActive(true);
        // Sets the content's y to 0 and keeps x and z, so the list opens scrolled to the top.
        Vector3 scrollTop = trIdeaContent.localPosition;
        trIdeaContent.localPosition = new Vector3(scrollTop.x, 0, scrollTop.z);

        if (genericItemBoxList == null)
        {
            genericItemBoxList = new List<UIGenericShopItemBox>();
        }

        // Old boxes are destroyed, not reused. The list itself is created on the first call.
        foreach (UIGenericShopItemBox item in genericItemBoxList)
        {
            Destroy(item.gameObject);
        }

        genericItemBoxList.Clear();

       var itemsList = DecorationDAO.GetItems();
       var ownedList = DecorationDAO.GetOwned();

        // Example: a perk value of 0.1 gives shopMult 1.1, so a price of 100 shows as 110. A value
        // of 0 leaves prices unchanged.
        float shopMult = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

        for (int ii = 0; ii < itemsList.Count; ii++)
        {
            DAO.Decoration_item iDeco = itemsList[ii];
            UIGenericShopItemBox box = GetItemBox();

            box.title.text = DecorationDAO.GetItemName(iDeco);

            box.textPrice.text = LocaleManager.formatMoney(iDeco.Price*shopMult);


            int i = 0;
            // Hides power slots 0 to 2, so the template box must have at least three of each.
            for (i = 0; i < 3; i++)
            {
                box.iconPower[i].gameObject.SetActive(false);
                box.textPower[i].gameObject.SetActive(false);
            }

            // If the image key is missing, the error is only logged and the box keeps the
            // template's sprite.
            if(AssetsLoader.images.ContainsKey(iDeco.Image_path))
            {
                box.imageItem.sprite = AssetsLoader.images[iDeco.Image_path].sprite;
            }
            else
            {
                Debug.Log("Decoration Shop error: "+iDeco.Image_path+" not found");
            }

            // Ownership is matched by decoration id against the owned list.
            if (ownedList.Find(o => o.Id_decoration == iDeco.Id) != null)
            {

                    box.ChangeState(UIGenericShopItemBox.itemState.owned);
            }
            else
            {
                box.ChangeState(UIGenericShopItemBox.itemState.normal);
            }


            // iDeco and box are declared inside the loop, so each listener captures its own item
            // and box.
            box.button.onClick.AddListener(() =>
            {
                ItemSelected(iDeco, box);
            });
            
            genericItemBoxList.Add(box);

        }

        // The cart list survives the rebuild, so its slots and total are refreshed here.
        UpdateIdeaCart();

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.DecoracionSelecionar);
    }

    /// <summary>
    /// iTween calls this when the fly animation ends and passes the clone through oncompleteparams.
    /// </summary>
    public void KillAux(GameObject destrozado)
    {
        Destroy(destrozado);
    }

    /// <summary>
    /// Toggles the item in and out of the cart. The list is searched by the decoration's id.
    /// </summary>
    void ItemSelected(DAO.Decoration_item deco, UIGenericShopItemBox go)
    {
        IdeaItemCart tech = ideaCartList.Find(o => o.deco.Id == deco.Id);

        if (tech == null)
        {
            // The cart is full when it has as many entries as there are UI slots. The box is then
            // reset to normal, and the popup shows only if no other popup is visible.
            if (ideaCartList.Count >= ideaCartItemTitle.Length)
            {
                if (!UIController.instance.IsTherePopupVisible())
                {
                    UIController.instance.GetOldMeFace((s, data) =>
                    {
                        UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_cart_full_title"),
                            LocaleManager.getLiteral("_shop_cart_full_desc"), s, null,
                            8.0f);
                    });
                }
                go.ChangeState(UIGenericShopItemBox.itemState.normal);

                return;
            }

            // A copy of the box flies to the cart total. ignoreLayout stops the parent layout from
            // moving it, and its own Canvas with overrideSorting and order 20 draws it above the
            // list.
            GameObject clone = Instantiate(go.gameObject);
            Vector3 temppos = go.transform.localPosition;
            clone.GetComponent<LayoutElement>().ignoreLayout = true;
            clone.transform.SetParent(go.transform.parent);
            clone.transform.localPosition = temppos;
            clone.transform.localScale = Vector3.one;
            clone.transform.localRotation = Quaternion.identity;
            clone.GetComponent<RectTransform>().sizeDelta = new Vector2(535, 113);
            clone.AddComponent<Canvas>();
            clone.GetComponent<Canvas>().overrideSorting = true;
            clone.GetComponent<Canvas>().sortingOrder = 20;
            // The move takes 0.3 s and then calls KillAux to destroy the clone. The scale to 0.2
            // starts after a 0.15 s delay, so the clone shrinks during the second half of the
            // move.
            iTween.MoveTo(clone, iTween.Hash("easetype", iTween.EaseType.easeOutQuad, "position", ideaCarttext.transform.position, "time", 0.3f, "oncomplete", "KillAux", "oncompletetarget", gameObject, "oncompleteparams", clone));
            iTween.ScaleTo(clone,iTween.Hash("delay",0.15f,"scale", new Vector3(0.2f,0.2f,0.2f),"time",0.3f));

            tech = new IdeaItemCart(deco, go);
            ideaCartList.Add(tech);
            go.ChangeState(UIGenericShopItemBox.itemState.selected);
            AnimTextCarritoIn();
            SoundManager.playSound("tienda_seleccionar");
        }
        else
        {
            ideaCartList.Remove(tech);
            go.ChangeState(UIGenericShopItemBox.itemState.normal);
            AnimTextCarritoOut();
        }

        UpdateIdeaCart();
    }

    public void IdeaCartClicked()
    {
        // Toggles the cart panel and refreshes its contents only when opening it.
        if (ideaCart.activeSelf)
        {
            ideaCart.SetActive(false);
        }
        else
        {
            UpdateIdeaCart();
            ideaCart.SetActive(true);
        }
    }

    void UpdateIdeaCart()
    {
        float totalPrice = GetFullCartPrice();

        int i = 0;

        // All slots are hidden first, so slots beyond the current cart count stay empty after a
        // removal.
        foreach (GameObject go in ideaCartItem)
        {
            go.SetActive(false);
        }

        float price;
        float shopMult = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
        foreach (IdeaItemCart tech in ideaCartList)
        {
            price = tech.deco.Price*shopMult;
            ideaCartItemTitle[i].text = DecorationDAO.GetItemName(tech.deco);
            ideaCartItemPrice[i].text = LocaleManager.formatMoney(price);
            ideaCartItemDate[i].text = LocaleManager.getLiteral("immediately");

            // If no image is found, the slot keeps whatever sprite it showed before.
            if (AssetsLoader.images.ContainsKey(tech.deco.Image_path))
            {
                ideaCartItemImage[i].sprite =  AssetsLoader.images[tech.deco.Image_path].sprite;
            }

            ideaCartItem[i].SetActive(true);
            i++;
        }

        ideaCarttext.text = LocaleManager.formatMoney(totalPrice); ;

        ideaCartPurchaseButton.interactable = (true);
    }

    /// <summary>
    /// Recomputes the total from base prices with the current multiplier. Items of 100 and 50 with
    /// multiplier 1.1 total 165; an empty cart gives 0.
    /// </summary>
    public float GetFullCartPrice()
    {
        float totalPrice = 0;
        float shopMult = (1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices));

        foreach (IdeaItemCart tech in ideaCartList)
        {
            totalPrice += tech.deco.Price * shopMult;
        }

        return totalPrice;
    }

    public void OnIdeaDeleteAllClicked()
    {
        foreach (IdeaItemCart item in ideaCartList)
        {
            // Unity's null check also skips boxes that a later FillIdea has destroyed.
            if (item.go != null)
                item.go.ChangeState(UIGenericShopItemBox.itemState.normal);
        }
        ideaCartList.Clear();
        UpdateIdeaCart();
        AnimTextCarritoOut();
    }

    /// <summary>
    /// i is a cart position and matches the slot index UpdateIdeaCart assigns, so it must be below
    /// the cart count.
    /// </summary>
    public void OnIdeaDeleteClicked(int i)
    {
        if (ideaCartList[i].go != null)
            ideaCartList[i].go.ChangeState(UIGenericShopItemBox.itemState.normal);
        ideaCartList.RemoveAt(i);
        UpdateIdeaCart();
        AnimTextCarritoOut();
    }

    public void OnIdeaPurchaseClicked()
    {
        // The whole cart is bought only if its total is at most the engine's money; otherwise
        // nothing is bought.
        if (GetFullCartPrice() <= Game.instance.GetEngine().Money)
        {
            foreach (IdeaItemCart tech in ideaCartList)
            {
                Game.instance.GetEngine().PurchaseDecoration(tech.deco, false); 
            }
            ideaCartList.Clear();
            // Rebuilds the grid from DecorationDAO's lists and hides the cart panel.
            FillIdea();
            SoundManager.playSound("tienda_comprar");
        }
        else
        {
            if (!UIController.instance.IsTherePopupVisible())
            {
                UIController.instance.GetOldMeFace((s, data) =>
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_money_title"),
                        LocaleManager.getLiteral("_shop_no_money_desc"), s, null,
                        8.0f);
                });
            }
        }
    }

    /// <summary>
    /// worldPositionStays false gives the clone the content's local space, so the layout places it
    /// like its siblings.
    /// </summary>
    UIGenericShopItemBox GetItemBox()
    {
        GameObject go = Instantiate(originalItemBox.gameObject);
        go.transform.SetParent(trIdeaContent, false);
        go.SetActive(true);
        return go.GetComponent<UIGenericShopItemBox>();
    }

    public void AnimTextCarritoIn()
    {
        animCarritoText.Play("TextCarrito");
        // Tints the total green after an item is added.
        ideaCarttext.color = new Color32(70, 213, 70, 255);
    }

    public void AnimTextCarritoOut()
    {
        animCarritoText.Play("TextCarritoOut");
        // Tints the total red after an item is removed.
        ideaCarttext.color = new Color32(255, 79, 88, 255);
    }

    public bool itemsOnCart()
    {
        if (ideaCartList.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Empties only the list. Box states and cart slots stay as they are until the next
    /// UpdateIdeaCart or FillIdea.
    /// </summary>
    public void ClearCart()
    {
        ideaCartList.Clear();
    }
}
