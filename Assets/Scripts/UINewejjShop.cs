/*
 * Lists the technology items allowed for the current house, optionally narrowed to one model, as
 * clickable boxes in a scroll list. Clicking a box toggles it in a cart whose size is capped by
 * the number of cart rows. UpdateNewejjCart redraws the rows and total from that cart after every
 * change. Purchase buys every entry into the group of the current order's target and then rebuilds
 * the list. The box list, the cart list and the filter persist across rebuilds, and FillNewejj
 * re-links cart entries to the new boxes, so a filter change keeps the selection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Technology shop. It has the same cart flow as the decoration shop, plus a model filter, stars,
/// render points and feature tooltips.
/// </summary>
public class UINewejjShop : MonoBehaviour
{
    /// <summary>
    /// Template box that GetItemBox clones for every listed item; the template itself is never
    /// placed in the list.
    /// </summary>
    public UIGenericShopItemBox originalItemBox;
    public Transform trNewejjContent;

    public GameObject newejjCart;
    public Text newejjCarttext;
    /// <summary>
    /// Row arrays indexed together by cart position. newejjCartItemTitle.Length caps the cart, so
    /// the item, image, price and date arrays need at least that many entries.
    /// </summary>
    public GameObject[] newejjCartItem;
    public Text[] newejjCartItemTitle;
    public Image[] newejjCartItemImage;
    public Text[] newejjCartItemPrice;
    public Text[] newejjCartItemDate;
    public Button newejjCartPurchaseButton;

    public Dropdown newejjConsole;

    public Sprite[] rewardImages;

    public Animator animCarritoText;

    private List<UIGenericShopItemBox> genericItemBoxList;
    /// <summary>
    /// Entries stay in the order they were added, and that order is the cart row order.
    /// </summary>
    private List<NewejjItemCart> newejjCartList = new List<NewejjItemCart>();
    /// <summary>
    /// A negative filter means every model is shown. Otherwise only items whose Model equals this
    /// value appear.
    /// </summary>
    private int filter = -1;

    /// <summary>
    /// Pairs a technology with the box that shows it; go is replaced whenever FillNewejj builds a
    /// new box for the same id.
    /// </summary>
    class NewejjItemCart
    {
        public DAO.Technology_item tech;
        public UIGenericShopItemBox go;

        public NewejjItemCart(DAO.Technology_item _tech, UIGenericShopItemBox _go)
        {
            tech = _tech;
            go = _go;
        }
    }

    /// <summary>
    /// Only resets the value; nothing is rebuilt until the next FillNewejj call, which then lists
    /// every model.
    /// </summary>
    public void ResetFilter()
    {
        filter = -1;
    }

    public void FillNewejj()
    {
        newejjCart.SetActive(false);
        gameObject.SetActive(true);
        Vector3 scrollTop = trNewejjContent.localPosition;
        trNewejjContent.localPosition = new Vector3(scrollTop.x, 0, scrollTop.z);

        if (genericItemBoxList == null)
        {
            genericItemBoxList = new List<UIGenericShopItemBox>();
        }

        foreach (UIGenericShopItemBox item in genericItemBoxList)
        {
            // Unity destroys these at the end of the frame, and the Clear below drops the
            // references right away.
            Destroy(item.gameObject);
        }

        genericItemBoxList.Clear();

        DAO.Technology_items itemsList = new DAO.Technology_items();
        DAO.Technology_owneds ownedList = TechnologyDAO.GetAllOwneds();

        // Only technology for the current house or earlier is listed.
        itemsList.GetBySqlStatement("select * from technology_item where num_house<={0}", Game.instance.GetEngine().current_house);

        List<DAO.Technology_item> newTechList;
        if (filter < 0)
        {
            newTechList = itemsList;
        }
        else
        {
            // FindAll returns a new list, so filter 4 keeps only items whose Model is 4 and leaves
            // itemsList unchanged.
            newTechList = itemsList.FindAll(o => o.Model == filter);
        }

        // Same formula as the cart: a perk of -0.2 gives 0.8, so a price of 500 shows as 400.
        float shopMult = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

        for (int ii = 0; ii < newTechList.Count; ii++)
        {
            DAO.Technology_item iTech = newTechList[ii];
            UIGenericShopItemBox box = GetItemBox();

            box.title.text = TechnologyDAO.GetItemName(iTech);

            box.textPrice.text = LocaleManager.formatMoney(iTech.Price*shopMult);

            if (AssetsLoader.images.ContainsKey(iTech.Image_path))
            {
                box.imageItem.sprite = AssetsLoader.images[iTech.Image_path].sprite;
            }

            // The render points label shows Reward_rendering cast to int.
            int model = (int)iTech.Reward_rendering;
            // Model_level 0 gives one star, so level 2 gives three. starCount must not exceed the
            // length of starsQuality.
            int starCount = (int)iTech.Model_level + 1;

            // Every star is hidden first, so the final count depends only on starCount and not on
            // what the template had active.
            foreach (Image star in box.starsQuality)
            {
                star.gameObject.SetActive(false);
            }

            for (int i = 0; i < starCount; i++)
            {
                box.starsQuality[i].gameObject.SetActive(true);
            }

            box.renderPoints.text = model.ToString();

            // Hidden by default; only the Model 5, 4 and 7 branches below switch it on.
            box.info.SetActive(false);
            
            if ((int) iTech.Model == 5)//mic
            {
                box.textInfoHover[0].text = LocaleManager.getLiteral("_mic_filter");

                // Lists every filter feature from Special_feature_1 down to 0, so a value of 2
                // adds entries 2, 1 and 0.
                for (int i = (int)iTech.Special_feature_1; i >= 0; i--)
                {
                    box.textInfoHover[0].text += "\n- " + LocaleManager.getLiteral("_mic_filter_" + i);
                }

                box.textInfoHover[1].text = LocaleManager.getLiteral("_mic_recording");

                // Recording features stop above 0, so a value of 0 adds no entries.
                for (int i = (int)iTech.Special_feature_2; i > 0; i--)
                {
                    box.textInfoHover[1].text += "\n- " + LocaleManager.getLiteral("_mic_recording_" + i);
                }

                // Only this branch activates the second hover text's parent; the other branches
                // leave it as it was in the template.
                box.textInfoHover[1].transform.parent.gameObject.SetActive(true);
                box.info.SetActive(true);

            }
            else if ((int) iTech.Model == 4) //camera
            {
                box.textInfoHover[0].text = LocaleManager.getLiteral("_video_resolution");

                // Same countdown as the first filter list, so Special_feature_1 of 1 adds
                // resolution entries 1 and 0.
                for (int i = (int)iTech.Special_feature_1; i >= 0; i--)
                {
                    box.textInfoHover[0].text += "\n- " + LocaleManager.getLiteral("_video_resolution_" + i);
                }

                box.info.SetActive(true);
            }
            else if ((int)iTech.Model == 7)//editor
            {
                box.textInfoHover[0].text = LocaleManager.getLiteral("_effects");
                // All effects are loaded again for each Model 7 item in the loop.
                DAO.Video_editor_effectss allEffects = new DAO.Video_editor_effectss();
                allEffects.GetAll();
                foreach(DAO.Video_editor_effects effect in allEffects)
                {
                    // Shows the editor effects whose version is at most Model_level + 1.
                    if(effect.Software_version<=(iTech.Model_level+1))
                    {
                        box.textInfoHover[0].text += "\n- "+LocaleManager.getLiteral(effect.Name);
                    }
                }      

                box.info.SetActive(true);
            }

            // Ownership is per group. The group comes from the target of the player's current
            // order, or is group 0 when there is no order or target.
            int idGroup = 0;

            // Looks up the player from the youtuber's ID; the null checks guard both the order
            // queue and its target.
            if (Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true).currentOrderQueue != null && Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true).currentOrderQueue.targetObject != null)
            {
                idGroup = Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true).currentOrderQueue.targetObject.GetGroup();
            }
    
            // An item counts as owned only when a row matches both this technology and this group.
            if (ownedList.Find(o => o.Id_technology == iTech.Id && o.Id_group == idGroup) != null)
            {
                box.ChangeState(UIGenericShopItemBox.itemState.owned);
            }
            else
            {
                box.ChangeState(UIGenericShopItemBox.itemState.normal);
            }

            // A cart entry surviving from an earlier build gets this new box, so deselecting or
            // deleting it resets the visible box; the selected state replaces owned or normal.
            NewejjItemCart cartItem = newejjCartList.Find(o => o.tech.Id == iTech.Id);
            if (cartItem != null)
            {
                cartItem.go = box;
                box.ChangeState(UIGenericShopItemBox.itemState.selected);
            }

            // iTech and box are declared inside the loop, so each listener captures its own item
            // and box.
            box.button.onClick.AddListener(() =>
            {
                ItemSelected(iTech, box);
            });
            
            genericItemBoxList.Add(box);

        }

        UpdateNewejjCart();
    }
    /// <summary>
    /// Applies a model filter and rebuilds the list. The cart is kept.
    /// </summary>
    public void SetFilter(int i)
    {
        filter = i;
        FillNewejj();
    }
    public void KillAux(GameObject destrozado)
    {
        Destroy(destrozado);
    }

    void ItemSelected(DAO.Technology_item tech, UIGenericShopItemBox go)
    {
        // Same toggle as the decoration shop, matched by technology id. With four title texts, a
        // fifth distinct item shows the cart-full popup and is not added.
        NewejjItemCart item = newejjCartList.Find(o => o.tech.Id == tech.Id);

        if (item == null)
        {
            if (newejjCartList.Count >= newejjCartItemTitle.Length)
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
            // KillAux runs on this component through oncompletetarget and destroys the clone when
            // the move finishes.
            iTween.MoveTo(clone, iTween.Hash("easetype", iTween.EaseType.easeOutQuad, "position", newejjCarttext.transform.position, "time", 0.3f, "oncomplete", "KillAux", "oncompletetarget", gameObject, "oncompleteparams", clone));
            iTween.ScaleTo(clone, iTween.Hash("delay", 0.15f, "scale", new Vector3(0.2f, 0.2f, 0.2f), "time", 0.3f));

            item = new NewejjItemCart(tech, go);
            newejjCartList.Add(item);
            go.ChangeState(UIGenericShopItemBox.itemState.selected);
            AnimTextCarritoIn();
            SoundManager.playSound("tienda_seleccionar");
        }
        else
        {
            newejjCartList.Remove(item);
            go.ChangeState(UIGenericShopItemBox.itemState.normal);
            AnimTextCarritoOut();
        }

        UpdateNewejjCart();
    }

    void ItemSelectedMobile(DAO.Gaming_platform mobile, UIGenericShopItemBox go)
    {

    }

    /// <summary>
    /// Rows are refreshed only when the cart is opened; closing just hides it.
    /// </summary>
    public void newejjCartClicked()
    {
        if (newejjCart.activeSelf)
        {
            newejjCart.SetActive(false);
        }
        else
        {
            UpdateNewejjCart();
            newejjCart.SetActive(true);
        }
    }

    /// <summary>
    /// Row i matches newejjCartList[i], so the delete handler can use the row index directly.
    /// </summary>
    void UpdateNewejjCart()
    {
        // The total is computed from the same list the rows are built from.
        float totalPrice = GetFullCartPrice();

        int i = 0;

        // All rows are hidden before one row per entry is shown; the cap in ItemSelected keeps i
        // below the array lengths.
        foreach (GameObject go in newejjCartItem)
        {
            go.SetActive(false);
        }
        float price;
        float shopMult = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
        foreach (NewejjItemCart tech in newejjCartList)
        {
            price = tech.tech.Price*shopMult;
            newejjCartItemTitle[i].text = TechnologyDAO.GetItemName(tech.tech);
            newejjCartItemPrice[i].text = LocaleManager.formatMoney(price);
            // Technology always shows one work day as its delivery time.
            newejjCartItemDate[i].text = LocaleManager.getLiteral("one_work_day");

            if (AssetsLoader.images.ContainsKey(tech.tech.Image_path))
            {
                newejjCartItemImage[i].sprite = AssetsLoader.images[tech.tech.Image_path].sprite;
            }

            newejjCartItem[i].SetActive(true);
            i++;
        }

        newejjCarttext.text = LocaleManager.formatMoney(totalPrice); 

        newejjCartPurchaseButton.interactable = (true);
    }

    /// <summary>
    /// Sums Price times the perk multiplier: items of 100 and 300 with a multiplier of 0.9 give
    /// 360, and an empty cart gives 0.
    /// </summary>
    public float GetFullCartPrice()
    {
        float totalPrice = 0;
        float shopMult = (1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices));

        foreach (NewejjItemCart tech in newejjCartList)
        {
            totalPrice += tech.tech.Price * shopMult;
        }

        return totalPrice;
    }

    /// <summary>
    /// Resets each entry's box to normal before emptying the list. A destroyed box compares equal
    /// to null in Unity, so the check skips it.
    /// </summary>
    public void OnnewejjDeleteAllClicked()
    {
        foreach (NewejjItemCart item in newejjCartList)
        {
            if (item.go != null)
                item.go.ChangeState(UIGenericShopItemBox.itemState.normal);
        }
        newejjCartList.Clear();
        UpdateNewejjCart();
        AnimTextCarritoOut();
    }

    /// <summary>
    /// i comes from the row's delete button and indexes the list directly because rows follow list
    /// order.
    /// </summary>
    public void OnnewejjDeleteClicked(int i)
    {
        if (newejjCartList[i].go != null)
            newejjCartList[i].go.ChangeState(UIGenericShopItemBox.itemState.normal);
        newejjCartList.RemoveAt(i);
        UpdateNewejjCart();
        AnimTextCarritoOut();
    }

    /// <summary>
    /// Every item is bought into the group of the current order's target, or into group 0 when
    /// there is no order or target.
    /// </summary>
    public void OnnewejjPurchaseClicked()
    {
        // Equality passes, so a total of exactly the current Money is bought.
        if (GetFullCartPrice() <= Game.instance.GetEngine().Money)
        {
            foreach (NewejjItemCart tech in newejjCartList)
            {
                // The group is looked up again for each entry, using the same order-target rule as
                // the owned check in FillNewejj.
                int idGroup = 0;

                if (Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true).currentOrderQueue != null && Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true).currentOrderQueue.targetObject != null)
                {
                    idGroup = Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true).currentOrderQueue.targetObject.GetGroup();
                }

                Game.instance.GetEngine().PurchaseTech(tech.tech, idGroup);
            }
            // Clearing first means FillNewejj finds no cart entries to re-link, so no box comes
            // back selected.
            newejjCartList.Clear();
            // The rebuild after clearing shows the purchased items as owned in the current group.
            FillNewejj();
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
    /// SetParent with false keeps the clone's local layout values under the content transform.
    /// SetActive(true) shows the clone even when the template is inactive.
    /// </summary>
    UIGenericShopItemBox GetItemBox()
    {
        GameObject go = Instantiate(originalItemBox.gameObject);
        go.transform.SetParent(trNewejjContent, false);
        go.SetActive(true);
        return go.GetComponent<UIGenericShopItemBox>();
    }

    /// <summary>
    /// Rebuilds with the current filter field; the dropdown's value is not read here.
    /// </summary>
    public void OnDropdownConsoleChanged()
    {
        FillNewejj();
    }

    /// <summary>
    /// Green text with the in animation when an item is added; AnimTextCarritoOut uses red for
    /// removals.
    /// </summary>
    public void AnimTextCarritoIn()
    {
        animCarritoText.Play("TextCarrito");
        newejjCarttext.color = new Color32(70, 213, 70, 255);
    }

    public void AnimTextCarritoOut()
    {
        animCarritoText.Play("TextCarritoOut");
        newejjCarttext.color = new Color32(255, 79, 88, 255);
    }

    /// <summary>
    /// True while the cart holds at least one entry.
    /// </summary>
    public bool itemsOnCart()
    {
        if (newejjCartList.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Empties the list only; boxes keep their selected state and the rows and total are not
    /// redrawn until UpdateNewejjCart runs.
    /// </summary>
    public void ClearCart()
    {
        newejjCartList.Clear();
    }
}
