/*
 * Shows a two-item menu on click. Id 0 queues an OA_Collection order targeting this object, and id
 * 1 hides every screen and queues the shop order with the Consoles store preselected. Both items
 * are always offered and enabled, with no tutorial or progress gating.
 */
using System.Collections.Generic;
using UnityEngine;

public class TCollectionConsoles : TActionObject
{
  /// <summary>
  /// Actions to do with the object
  /// </summary>
  private List<OrderActions.EOrderActions> actions;
  List<UICircularMenu.MenuData> items = new List<UICircularMenu.MenuData>();

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("collection_consoles");
  }

  /// <summary>
  /// Called when object is clicked
  /// </summary>
  /// <param name="world">Position where the player clicked</param>
  public override void ClickedObject(Vector3 world)
  {
    base.ClickedObject(world);

    if (!canDoClick)
      return;

    // The items field is reused across clicks, so it is cleared first; without this each click
    // would append two more entries.
    items.Clear();
    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Collection_consoles"), 0, true));
    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Shop"), 1, true));

    UISpawner.CreateMenu(world, items.ToArray(), (index) =>
     {
       NotClickedObject();
       if (index == 0)
       {
         Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_Collection, Game.instance.player[0], this));

       }
       else if (index == 1) //tienda
       {
         UIController.instance.HideAllScreens();
         UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Consoles;
         Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_Shop, Game.instance.player[0]));
       }
     }, this);
  }
}
