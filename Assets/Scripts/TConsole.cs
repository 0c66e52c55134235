/*
 * A TGenericConsole with a fixed health decrease rate of -25 and a linked television.
 */
using UnityEngine;

public class TConsole : TGenericConsole
{
  public TTelevision associatedTelevision;
  protected override float GetDecreaseHealthRate() { return -25; }
}
