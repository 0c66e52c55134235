/*
 * Names the object with the action literal and, when it has a Collider, makes that collider solid
 * rather than a trigger.
 */
using UnityEngine;

public class TFloor : TActionObject
{
  private Collider collider;

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("action");
    collider = gameObject.GetComponent<Collider>();
    if (collider != null)
      collider.isTrigger = false;
  }
}
