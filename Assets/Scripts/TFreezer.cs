/*
 * Opens a menu to eat from the freezer or buy food. The choice queues an OA_Eat order targeting
 * this object, or the shop order with the Superfood store preselected. During the tutorial each
 * entry appears only while its matching objective is active, and buying also needs the FoodShop
 * progress element.
 */
using System.Collections.Generic;
using UnityEngine;

public class TFreezer : TActionObject
{
  public GameObject prefabDish;
  public GameObject prefabDrink;

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("freezer");
  }

  /// <summary>
  /// Called when object is clicked
  /// </summary>
  /// <param name="world">Position where the player clicked</param>
  public override void ClickedObject(Vector3 world)
  {
    if (!Engine.Get().IsSelectedYoutuberInteractable())
      return;

    base.ClickedObject(world);

    if (!canDoClick)
      return;

    List<bool> enabled = new List<bool>();

    List<UICircularMenu.MenuData> items = new List<UICircularMenu.MenuData>();
    if (!Game.instance.GetEngine().tutorial.istutorialActive || Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.AbreNevera))
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Eat"), 0));
    // With the tutorial running and neither AbreNevera nor AbreTiendaComida active, the menu is
    // created with no items.
    if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.FoodShop))
      if (!Game.instance.GetEngine().tutorial.istutorialActive || Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.AbreTiendaComida))
        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("buy_food"), 1));

    UISpawner.CreateMenu(world, items.ToArray(), OnActionClicked, this);
  }

  /// <summary>
  /// Request a queue 
  /// </summary>
  /// <param name="index"></param>
	void OnActionClicked(int index)
  {
    // Called before the -1 check so a dismissed menu still clears the clicked state.
    NotClickedObject();

    if (index == -1)
      return;

    if (index == 0)
      Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_Eat, Game.instance.player[0], this));

    if (index == 1)
    {
      UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Superfood;
      Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_Shop, Game.instance.player[0]));
    }
  }
}
