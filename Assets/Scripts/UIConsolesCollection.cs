/*
 * Implements a screen whose shop button is shown only once ConsolesShop progress is reached.
 * Closing it resumes the engine and, when not loading, starts the shelf camera's close transition.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConsolesCollection : UIGenericScreen 
{
    public Button shopButton;
    void Start()
    {
    }

    void Update()
    {
    }

    public void OnButtonClose()
    {
        Out();
    }

    public void OnButtonShop()
    {
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ConsolesShop) == true)
        {
            Out();

            UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Consoles; 

            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0]));
        }
    }

    public override void In(delegate_InFinished callback = null)
    {
        base.In();

        // The callback runs right after base.In, before the button update.
        if (callback != null)
            callback();

        // While loading, the shop button keeps its previous visibility.
        if (Game.instance.loading == true)
            return;

        //CONSOLES SHOP ACTIVE
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ConsolesShop) == true) 
        {
            shopButton.gameObject.SetActive(true);
        }
        else
        {
            shopButton.gameObject.SetActive(false);
        }
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();

        Game.instance.GetEngine().resume();

        if (!Game.instance.loading)
        {
            Game.instance.GetEngine().gamesShelf.StartCloseCameraTransition();
        }

        // The callback runs last, after the engine resumes.
        if (callback != null)
            callback();
    }
}
