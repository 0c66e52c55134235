/*
 * A TObject subclass whose Start and ReUpdateMuseum methods run no code.
 */
using UnityEngine;

public class TMuseumConsoles : TObject
{
  public virtual void Start()
  {
  }

  public void ReUpdateMuseum()
  {
  }
}
