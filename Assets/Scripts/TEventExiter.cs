/*
 * Offers one photocall door action per click: entering when the current scene is Photocall_Cine,
 * and leaving otherwise. The menu list is created in Start and cleared on each click. The choice
 * queues OA_PhotocallEnter or OA_PhotocallExit with this object as target.
 */
using System.Collections.Generic;
using UnityEngine;

public class TEventExiter : TActionObject
{
  List<UICircularMenu.MenuData> items;

  public override void Start()
  {
    base.Start();
    
    items = new List<UICircularMenu.MenuData>();
  }

  public override void ClickedObject(Vector3 world)
  {
    if (!Engine.Get().IsSelectedYoutuberInteractable())
      return;

    // No canDoClick check follows the base click here.
    base.ClickedObject(world);

    items.Clear();
    if (Loader.ActualScene == Loader.Escenario.Photocall_Cine)
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_door_event_photocall"), 0));
    else
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_door_event_photocall_present"),1));

    UISpawner.CreateMenu(world, items.ToArray(), OnActionClicked, this);
  }

  void OnActionClicked(int index)
  {
    NotClickedObject();

    if (index == 0)
      Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_PhotocallEnter, Game.instance.player[0], this));

    else if (index == 1)
      Game.instance.player[0].EnqueueAction(new OrderQueue(OrderActions.EOrderActions.OA_PhotocallExit, Game.instance.player[0], this));
  }
}
