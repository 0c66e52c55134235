/*
 * Builds the fridge list with one box per food. Unlimited foods come first, followed by store
 * foods showing how many the player owns. Each fill destroys the boxes from the previous fill and
 * clones a hidden template box under trContent. In refills the list after the base screen opens.
 * Out may cancel the player's current action, depending on the cancelAction flag. The shop button
 * closes the screen and queues a shop order for the first player.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIFoodScreen : UIGenericScreen, IScrollable {

    public UIFreezerItemBox origianlBoxItem;
    public Transform trContent;
    
    public Button shopButton;

    private bool cancelAction;

    private List<UIFreezerItemBox> shownItems = new List<UIFreezerItemBox>();

    /// <summary>
    /// Does nothing while the game is loading. Clearing shownItems before refilling keeps repeated
    /// openings from stacking duplicate boxes. The template is hidden so only clones are visible.
    /// </summary>
    protected override void FillData()
    {
        if (Game.instance.loading)
        {
            return;
        }
        cancelAction = false;

        this.origianlBoxItem.gameObject.SetActive(false);
        foreach (UIFreezerItemBox boxItem in this.shownItems)
        {
            Destroy(boxItem.gameObject);
        }
        this.shownItems.Clear();

        // Endless foods are passed a quantity of -1. That value makes FillBox show "unlimited" and
        // leave the button clickable.
        List<DAO.Food_data> endless = FoodDAO.GetEndlessFoods();

        foreach (DAO.Food_data data in endless)
        {
            UIFreezerItemBox newItem = FillBox(data, -1);
            this.shownItems.Add(newItem);
        }
        // las de pago:

        DAO.Food_datas foods = FoodDAO.GetStoreFoods();
        DAO.Food_owneds owneds = FoodDAO.GetOwneds();
        foreach (DAO.Food_data food in foods)
        {
            // The Find predicate matches the owned record to this food by id. A store food with no
            // owned record keeps quantity 0, which disables its button in FillBox.
            DAO.Food_data innerFood = food;
            int quantity = 0;
            DAO.Food_owned owned = owneds.Find(delegate(DAO.Food_owned o) { return o.Id_food == innerFood.Id; });
            if (owned != null)
            {
                quantity = (int)owned.Quantity;
            }
            UIFreezerItemBox newItem = FillBox(food, quantity);
            

            this.shownItems.Add(newItem);
        }

        // Opening the fridge counts as completing the tutorial's AbreNevera objective.
        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreNevera);

        // The shop button appears only once the FoodShop progress element is unlocked.
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.FoodShop))
        {
            shopButton.gameObject.SetActive(true);
        }
        else
        {
            shopButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills a fresh clone with the food's name, its type-based sprite and a count label. For
    /// example, q = 3 shows "3/" plus FoodDAO.MAX_OWNED_PRODUCTS, q = 0 shows "0/…" with the button
    /// disabled, and q = -1 shows the "unlimited" literal.
    /// </summary>
    public UIFreezerItemBox FillBox(DAO.Food_data data, int q)
    {

        UIFreezerItemBox newBoxItem = GetBoxItem();

        newBoxItem.title.text = LocaleManager.getLiteral(data.Name);
        newBoxItem.itemImg.sprite = AssetsLoader.images["foods/food_" + ((FoodData.TYPE)data.Type).ToString().ToLower()].sprite;
        newBoxItem.num.text = q < 0 ? LocaleManager.getLiteral("unlimited") : q +  "/" + FoodDAO.MAX_OWNED_PRODUCTS;
        if (q == 0)
        {
            newBoxItem.btn.interactable = false;
        }
        else
        {
            newBoxItem.btn.interactable = true;
        }

        // While the tutorial is active, only the sandwich stays clickable. This check runs after
        // the quantity check, so it overrides it.
        if (Game.instance.GetEngine().tutorial.istutorialActive && data.Type != (long)FoodData.TYPE.SANDWICH)
        {
            newBoxItem.btn.interactable = false;
        }

        newBoxItem.food = data;

        // All arrows are hidden first, then exactly one is shown by hunger reward. Below 30 shows
        // arrow[0], 30 to 59 shows arrow[1], and 60 or more shows arrow[2]; a reward of 45 lights
        // arrow[1].
        foreach (Image i in newBoxItem.arrow)
        {
            i.gameObject.SetActive(false);
        }

        if (data.Hunger_reward < 30)
        {
            newBoxItem.arrow[0].gameObject.SetActive(true);
        }
        else if (data.Hunger_reward >= 30 && data.Hunger_reward < 60)
        {
            newBoxItem.arrow[1].gameObject.SetActive(true);
        }
        else if (data.Hunger_reward >= 60)
        {
            newBoxItem.arrow[2].gameObject.SetActive(true);
        }
        // Clicking a box clears cancelAction, so the Out that follows does not cancel the player's
        // current action.
        newBoxItem.btn.onClick.AddListener(delegate() { cancelAction = false; });

        return newBoxItem;
    }
    
    public void OnButtonClose()
    {
        this.Out();
        Game.instance.player[0].currentAction = EPlayerActions.PA_None;
    }

    public void ScrollDown()
    {
        
    }
    public void ScrollUp()
    {
        
    }

    /// <summary>
    /// The list is rebuilt each time the screen opens, so counts reflect the current owned
    /// quantities.
    /// </summary>
    public override void In(delegate_InFinished callback = null)
    {
        base.In();

        this.FillData();

        if (callback != null)
        {
            callback();
        }
    }
    
    /// <summary>
    /// The player's current action is cancelled only when not loading, cancelAction is set and the
    /// first player has an order queue.
    /// </summary>
    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();

        if (!Game.instance.loading)
        {
            if (this.cancelAction)
            {
                if (Game.instance.player[0].currentOrderQueue != null)
                {
                    Game.instance.player[0].CancelCurrentAction();
                }
            }
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Instantiate copies the template's inactive state, so the clone is activated explicitly.
    /// Local position and scale are reset after parenting so the clone sits in the content layout
    /// at unit scale.
    /// </summary>
    private UIFreezerItemBox GetBoxItem()
    {
        GameObject instance = GameObject.Instantiate((GameObject)this.origianlBoxItem.gameObject, Vector3.zero, Quaternion.identity);

        instance.transform.SetParent(this.trContent);
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one;
        instance.SetActive(true);

        return instance.GetComponent<UIFreezerItemBox>();
    }

    /// <summary>
    /// Cancels the current action and closes the screen first. It then sets the static
    /// directOpenStore to Superfood before queuing the shop order.
    /// </summary>
    public void OnButtonStore()
    {
        Game.instance.player[0].CancelCurrentAction();
        this.Out ();
        UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Superfood;
        Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0]));
    }

    public void ButtonOpenHelp()
    {
        UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Fridge);
    }
}
