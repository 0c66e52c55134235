using UnityEngine;

/// <summary>
/// Generic decoration
/// </summary>
public class TDecoration : TObject
{
  public DecorationDAO.TYPE type;

  public override int GetUniqueID()
  {
    // The decoration type doubles as the unique ID, so two decorations of the same type share one
    // ID.
    return ((int)type);
  }
}
