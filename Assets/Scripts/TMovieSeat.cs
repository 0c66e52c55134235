/*
 * A cinema seat that creates its own trStart child at a fixed offset and links to neighbouring
 * seats when it starts. Clicking offers a single sit action. That action sets the first player's
 * current order and action directly to the seat state instead of queuing them.
 */
using System.Collections.Generic;
using UnityEngine;

public class TMovieSeat : TActionObject
{
  public List<TMovieSeat> adjacentSeats;
  public PlayerStateManager associatedPlayer;

  public override void Start()
  {
    base.Start();

    associatedPlayer = null;

    //create start position
    GameObject go = new GameObject("trStart");
    go.transform.SetParent(transform);
    go.transform.localPosition = Vector3.zero;
    go.transform.localRotation = Quaternion.identity;
    go.transform.localScale = Vector3.one;
    trStart = go.transform;

    trStart.localPosition = new Vector3(-0.445f, 0, -0.32f);
    trStart.localRotation = Quaternion.Euler(0, -90, -90);

    literalName = LocaleManager.getLiteral("_seat_cine");


    //locate adjacent seats
    adjacentSeats = new List<TMovieSeat>();

    // Only seats already listed in Game.instance.tObjects when this Start runs are checked; the
    // cast in the loop holds because the list was filtered to TMovieSeat.
    List<TObject> objects = Game.instance.tObjects.FindAll((o) => { return (o is TMovieSeat); });
    foreach(TMovieSeat tobj in objects)
    {
      if (tobj == this)
        continue;

      Vector3 posDir = tobj.transform.position - transform.position;
      posDir.y = 0;
      // A seat counts as adjacent if it lies within 0.65 on the ground plane and mostly along z:
      // an offset of (0.1, 0, 0.5) qualifies, while (0.5, 0, 0.1) does not.
      if(posDir.magnitude < 0.65f && Mathf.Abs(posDir.z) > Mathf.Abs(posDir.x))
        adjacentSeats.Add(tobj);
    }
  }

  public override void ClickedObject(Vector3 world)
  {
    if (!Engine.Get().IsSelectedYoutuberInteractable())
      return;

    base.ClickedObject(world);

    if (!canDoClick)
      return;

    List<UICircularMenu.MenuData> items = new List<UICircularMenu.MenuData>();        
    items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_seat_cine_action"), 0));
    
    UISpawner.CreateMenu(world, items.ToArray(), (index) =>
    {
      NotClickedObject();

      if (index == 0)
      {    
        OrderQueue order = new OrderQueue(OrderActions.EOrderActions.OA_None, Game.instance.player[0], this);
        order.wantedState = EPlayerStates.PS_Butaca;
        Game.instance.player[0].currentOrderQueue = order;
        Game.instance.player[0].currentAction = EPlayerActions.PA_Butaca;
      }
    }, this);
  }
}
