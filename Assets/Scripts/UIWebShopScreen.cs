/*
 * Browser-style screen that switches between six store pages and a main page. Pages open through
 * the dropdown (DropDownChange), through the Open methods, or through CustomFillData, which reads
 * the static directOpenStore set beforehand by callers or by the home and forward buttons. Some
 * pages are gated by progress elements, and a locked page falls back to the main page. Closing
 * with items in any store's cart asks for confirmation and clears all carts. In and Out wrap the
 * base pause handling, refreshing data on open and the computer item on close.
 */
using UnityEngine;
using DAO;
using UnityEngine.UI;
using System;

public class UIWebShopScreen : UIGenericScreen {

    public GameObject uiAmazingOn;
    public GameObject uiIdea;
    public GameObject uiNewejj;
    public GameObject uiSuperfood;
    public GameObject uiTobby;
    public GameObject uiConsoles;

    public GameObject uiMain;

    public GameObject uiLoading;

    public Dropdown urlDropdown;

    public UIWebShopScreen.OnDropDownChange algo;

	/// <summary>
	/// Index of the shown page in dropdown order, or -1 for the main page.
	/// </summary>
	int current_screen = -1;

    public GameObject activer_Idea;
    public GameObject activer_Newejj;
    public GameObject activer_Superfood;
    public GameObject activer_Tobby;
    public GameObject activer_Consoles;

    public GameObject blocker_Idea;
    public GameObject blocker_Newejj;
    public GameObject blocker_Superfood;
    public GameObject blocker_Tobby;
    public GameObject blocker_Consoles;

    public UIAmazingOnShop amazingOn;
    public UIIdeaShop idea;
    public UINewejjShop newejj;
    public UISuperfoodShop superfood;
    public UITobbyShop tobby;
    public UIAllConsoles consoles;

    /// <summary>
    /// AmazingOn through Consoles are 0 to 5, matching the dropdown indices and the switch cases of
    /// DropDownChange, so a cast to int works as a page index. Main is 6, which falls to the
    /// default case.
    /// </summary>
    public enum StoreType
    {
        None=-1,
        AmazingOn,
        Idea,
        Newejj,
        Superfood,
        Tobby,
        Consoles,
        Main
    }

    /// <summary>
    /// Static so it can be set before the screen is filled. CustomFillData consumes it and resets
    /// it to None.
    /// </summary>
    static public StoreType directOpenStore = StoreType.None;

    public delegate void OnDropDownChange(int i);

	/// <summary>
	/// Remembered for the forward button. The home button does not overwrite it.
	/// </summary>
	StoreType lastOpenStore = StoreType.Main;

    #region public functions
    void HideAll()
    {
        uiAmazingOn.SetActive(false);
        uiIdea.SetActive(false);
        uiNewejj.SetActive(false);
        uiSuperfood.SetActive(false);
        uiTobby.SetActive(false);
        uiConsoles.SetActive(false);
        uiMain.SetActive(false);
    }

    /// <summary>
    /// i follows the dropdown order. Cases 0 and 5 open without a check. Cases 1 to 4 open only if
    /// their progress element is reached; otherwise show stays false and the main page is shown.
    /// Case 0 only activates the page and does not call InitShop.
    /// </summary>
    public void DropDownChange(int i)
    {
		current_screen = i;
        bool show = false;

        uiMain.SetActive(false);
        HideAll();

		switch (i)
        {
            case 0:
                    uiAmazingOn.SetActive(true);
                    show = true;
                break;
            case 1:
                if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.DecoShop))
                {
                    uiIdea.SetActive(true);
                    idea.FillIdea();
                    show = true;
                }
                    break;
            case 2:
                if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.TechShop))
                {
                    uiNewejj.SetActive(true);
                    newejj.ResetFilter();
                    newejj.FillNewejj();
                    show = true;
                }
                    break;
            case 3:
                if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.FoodShop))
                {

                    uiSuperfood.SetActive(true);
                    superfood.FillSuperfood();
                    show = true;
                }
                    break;
            case 4:
                if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ClothShop))
                {
                    uiTobby.SetActive(true);
                    // The filter is reset, so switching to the clothing shop through the dropdown
                    // starts it on filter 0.
                    tobby.ResetFilter();
                    tobby.FillTobby();
                    show = true;
                }
                    break;
            case 5:
                    uiConsoles.SetActive(true);
                    consoles.FillConsoles();
                    show = true;
                    break;
            default:
                    uiMain.SetActive(true);
                break;
        }

        if (!show)
        {
            uiMain.SetActive(true);
        }
    }

    /// <summary>
    /// Every activer is enabled and every blocker hidden first. Then only Idea, Superfood and Tobby
    /// are swapped back when their progress element is not reached.
    /// </summary>
    public void CustomFillData()
    {
        activer_Idea.SetActive(true);
        activer_Newejj.SetActive(true);
        activer_Superfood.SetActive(true);
        activer_Tobby.SetActive(true);
        activer_Consoles.SetActive(true);

        blocker_Idea.SetActive(false);
        blocker_Newejj.SetActive(false);
        blocker_Superfood.SetActive(false);
        blocker_Tobby.SetActive(false);
        blocker_Consoles.SetActive(false);

        if (!Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.DecoShop))
        {
            activer_Idea.SetActive(false);
            blocker_Idea.SetActive(true);
        }
        if (!Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.FoodShop))
        {
            activer_Superfood.SetActive(false);
            blocker_Superfood.SetActive(true);
        }
        if (!Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ClothShop))
        {
            activer_Tobby.SetActive(false);
            blocker_Tobby.SetActive(true);
        }

		// Example: directOpenStore = Tobby fills the clothing shop and becomes lastOpenStore.
		// DropDownChange(4) then repeats the ClothShop check, resets the filter and fills again,
		// or shows the main page if the shop is locked. None and Main both take the else branch.
		if (directOpenStore != StoreType.None && directOpenStore != StoreType.Main) {

			current_screen = (int)directOpenStore;

			if ((int)directOpenStore == 0)
				amazingOn.InitShop ();
			else if (directOpenStore == StoreType.Consoles)
				consoles.FillConsoles ();
			else if (directOpenStore == StoreType.Idea)	
				idea.FillIdea ();
			else if (directOpenStore == StoreType.Newejj)
            {
				newejj.FillNewejj ();
            }
			else if (directOpenStore == StoreType.Superfood)
				superfood.FillSuperfood ();
			else if (directOpenStore == StoreType.Tobby)
				tobby.FillTobby ();

			lastOpenStore = directOpenStore;
			directOpenStore = StoreType.None;

            DropDownChange(current_screen);
            urlDropdown.value = current_screen;

        } else {
			current_screen = -1;

			HideAll ();
			uiMain.SetActive (true);
		}
        
        algo = null; //quitar lo listeners
        urlDropdown.captionText.text = string.Empty;
        algo = new OnDropDownChange(DropDownChange); //ponerlos
    }

    /// <summary>
    /// Unlike DropDownChange, the Open methods apply no progress check.
    /// </summary>
    public void OpenAmazingOn()
    {
        HideAll();

		current_screen = 0;
		urlDropdown.value = current_screen;
        uiAmazingOn.SetActive(true);
        amazingOn.InitShop();

		lastOpenStore = StoreType.AmazingOn;
    }

    public void OpenIdea()
    {
        HideAll();
        uiIdea.SetActive(true);
        idea.FillIdea();

		current_screen = 1;
		urlDropdown.value = current_screen;
		lastOpenStore = StoreType.Idea;
    }

    public void OpenNewejj()
    {
        HideAll();
        uiNewejj.SetActive(true);
        newejj.FillNewejj();

		current_screen = 2;
		urlDropdown.value = current_screen;
		lastOpenStore = StoreType.Newejj;
    }

    public void OpenSuperfood()
    {
        HideAll();
        uiSuperfood.SetActive(true);
        superfood.FillSuperfood();

		current_screen = 3;
		urlDropdown.value = current_screen;
		lastOpenStore = StoreType.Superfood;
    }

    public void OpenTobby()
    {
        HideAll();
        uiTobby.SetActive(true);
        tobby.FillTobby();

		current_screen = 4;
		urlDropdown.value = current_screen;
		lastOpenStore = StoreType.Tobby;
    }

    public void OpenConsoles()
    {
        HideAll();
        uiConsoles.SetActive(true);
        consoles.FillConsoles();

		current_screen = 5;
		urlDropdown.value = current_screen;
		lastOpenStore = StoreType.Consoles;


    }

	/// <summary>
	/// If any store's cart has items, closing waits for confirmation; if a popup is already
	/// visible, nothing happens and the screen stays open. The AfterTienda key point check runs
	/// only on the direct close path.
	/// </summary>
	public void OnButtonClose() {
        
        bool needConfirm = false;
        
        if (amazingOn.itemsOnCart() || idea.itemsOnCart() || superfood.itemsOnCart() || newejj.itemsOnCart() || tobby.itemsOnCart() || consoles.itemsOnCart())
            needConfirm = true;

        if (needConfirm)
        {
            if (UIController.instance.IsTherePopupVisible() == false)
            {
				UIController.instance.GetFriendFace( (Sprite s, UnityEngine.Object data)=> UIController.instance.ShowGenericPopupBi(LocaleManager.getLiteral("_title_close_shop"), LocaleManager.getLiteral("_text_close_shop"),s, delegate(bool ok) {

                    if (ok) {
                        ClearAllCarts();
                        Out();
                        Game.instance.player[0].CancelCurrentAction();
                    }
                }));
            }
            return;
        }

        Out();
		Game.instance.player[0].CancelCurrentAction();
		Game.instance.GetEngine().miniHistorias.CheckKeyPoint (MiniHistorias.KeyPoint.AfterTienda);

    }

    public void OnButtonBack()
    {
        OnButtonHome();
    }

    /// <summary>
    /// Reopens the last store through CustomFillData, which passes it through the progress check in
    /// DropDownChange.
    /// </summary>
    public void OnButtonForward()
    {
        directOpenStore = lastOpenStore;

        CustomFillData();
    }

    public void OnButtonHome()
    {
        // Main makes CustomFillData show the main page and set current_screen to -1.
        directOpenStore = StoreType.Main;

        CustomFillData();
    }

    #endregion

    #region overrides
    /// <summary>
    /// base.In pauses when StopsTime is set. The callback is run here because the base does not
    /// call it.
    /// </summary>
    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        FillData();

        if (callback != null) callback();
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        // base.Out clears the active popup and resumes time if this screen paused it, before the
        // computer item is refreshed.
        base.Out();

        Game.instance.itemsAssigner.ReUpdateComputer(); 

        if (callback != null) callback();
    }
    #endregion

    void ClearAllCarts()
    {
        amazingOn.ClearCart();
        idea.ClearCart();
        superfood.ClearCart();
        newejj.ClearCart();
        tobby.ClearCart();
        consoles.ClearCart();
    }

	public void ButtonOpenHelp(){
		UIController.instance.ShowGenericPopupInfo (UIGenericPopupInfo.InfoKeyPoint.Shop);	
	}

}
