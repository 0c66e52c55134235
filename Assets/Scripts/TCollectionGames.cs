/*
 * Clicking opens a menu to browse the game collection or the shop, with both entries gated by the
 * tutorial. Choosing the collection resets the multiplayer state held in popup 15 and a static
 * flag, then queues the order with the selected youtuber's id and completes the Estanteria
 * objective. The shop entry hides all screens and queues the shop order with the AmazingOn store
 * preselected.
 */
using System.Collections.Generic;
using UnityEngine;

public class TCollectionGames : TActionObject
{
  /// <summary>
  /// Actions to do with the object
  /// </summary>
  private List<OrderActions.EOrderActions> actions;
  List<UICircularMenu.MenuData> items = new List<UICircularMenu.MenuData>();
  public Transform trDestiny;

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("collection_games");
    // Falls back to this object's own transform when no destination is assigned, so trDestiny is
    // set after Start.
    if (!trDestiny)
      trDestiny = transform;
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

    items.Clear();

    // The collection entry is hidden only while the SeleccionarColaborador objective is active;
    // the shop entry is hidden for the whole tutorial.
    if (!Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.SeleccionarColaborador))
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Collection"), 0, true));

    if (!Game.instance.GetEngine().tutorial.istutorialActive)
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Shop"), 1, true));

    UISpawner.CreateMenu(world, items.ToArray(), (index) =>
    {
      NotClickedObject();

      if (index == 0)
      {
        OutlineObject outlineObject = gameObject.GetComponent<OutlineObject>();
        outlineObject.DisableTutorialOutline();
        // reset control de posibilidad jugar multi
        ((UIVideoCreativity)UIController.instance.popups[15]).id_pc_group = 0;
        //control de la multijugadora
        UIGamesCollection.MultiplayerGamePending = false;
        Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_Collection, Game.instance.player[0], this, Engine.Get().youtuber.GetID()));
        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Estanteria);        
      }
      else if (index == 1) //tienda
      {
        UIController.instance.HideAllScreens();
        UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.AmazingOn;
        Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_Shop, Game.instance.player[0]));
      }
    }, this);
  }
}
