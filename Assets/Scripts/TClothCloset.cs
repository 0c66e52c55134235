/*
 * Offers a radial menu on click that either queues an appearance change for the first player or
 * queues the shop order with the Tobby store preselected. The shop entry appears only outside the
 * tutorial and once the ClothShop progress element is unlocked. ClickedObject builds the menu and
 * OnActionClicked handles the choice. The CambiarRopa objective and the tutorial outline are
 * cleared only on the appearance branch.
 */
using System.Collections.Generic;
using UnityEngine;

using OrderActions;

public class TClothCloset : TActionObject
{
  private List<string> actions;

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("mirror");
  }

  public override void ClickedObject(Vector3 world)
  {
    // The interactable check runs before the base click, so a non-interactable youtuber never
    // reaches the base class handling.
    if (!Engine.Get().IsSelectedYoutuberInteractable())
      return;

    base.ClickedObject(world);

    if (!canDoClick)
      return;

    List<bool> enabled = new List<bool>();
    List<UICircularMenu.MenuData> items = new List<UICircularMenu.MenuData>();

    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_ChangeAppearance"), 0));

    if (!Game.instance.GetEngine().tutorial.istutorialActive && Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ClothShop))
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("buy_clothes"), 1));

    UISpawner.CreateMenu(world, items.ToArray(), OnActionClicked, this);
  }

  /// <summary>
  /// Request a queue according to the action selected
  /// </summary>
  /// <param name="index"></param>
	void OnActionClicked(int index)
  {
    // Runs before the -1 check, so dismissing the menu also clears the clicked state.
    NotClickedObject();

    if (index == -1)
      return;

    if (index == 0)
    {
      Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_ChangeAppearance, Game.instance.player[0], this));
      Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.CambiarRopa);
      // desactivar color del objeto
      OutlineObject outlineObject = GetComponent<OutlineObject>();
      outlineObject.DisableTutorialOutline();
    }

    if (index == 1)
    {
      UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Tobby;
      Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0]));
    }
  }
}
