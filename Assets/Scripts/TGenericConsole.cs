using System.Collections.Generic;
using UnityEngine;

public class TGenericConsole : TActionObject
{
  [Header("Generic console")]
  public GamingPlatformDAO.GamingPlatform platform;
  public int group;
  public Transform trDuoPassive;
  /// <summary>
  /// Actions to do with the object
  /// </summary>
  protected List<string> actions;
  public CameraWebCamRealtimeRT cameraWebRT;

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("console_name_" + platform.ToString().ToLower());
  }

  public override CameraWebCamRealtimeRT GetCameraWebcamController() { return cameraWebRT; }

  public override int GetUniqueID()
  {
    // Joins the group digits with the platform number in two digits: group 2, platform 5 gives
    // 205, so 1 and 12 (112) and 11 and 2 (1102) stay apart.
    return int.Parse(group.ToString() + ((int)platform).ToString("00"));
  }

  /// <summary>
  /// Called when object is clicked
  /// </summary>
  /// <param name="world">Position where the player clicked</param>
  public override void ClickedObject(Vector3 world)
  {
    base.ClickedObject(world);

    List<bool> enabled = new List<bool>();

    actions = new List<string>();
    // PC and mobile platforms cannot be sold, so for them the menu starts with repair or is empty.
    if(platform != GamingPlatformDAO.GamingPlatform.PC && platform != GamingPlatformDAO.GamingPlatform.MobileB1G1 && 
      platform != GamingPlatformDAO.GamingPlatform.MobileB1G2 && platform != GamingPlatformDAO.GamingPlatform.MobileB2G1 && 
      platform != GamingPlatformDAO.GamingPlatform.MobileB2G2)
    {
      actions.Add(LocaleManager.getLiteral("_sell"));
      enabled.Add(true);
    }

    bool broken = false;
    // A health value under 0.0001 counts as broken; objects with no health entry are never broken.
    if (Game.instance.GetEngine().techHealth.objects.ContainsKey(GetUniqueID()) && Game.instance.GetEngine().techHealth.objects[GetUniqueID()] < 0.0001f)
      broken = true;
    //console broken
    if (broken && platform != GamingPlatformDAO.GamingPlatform.PC)
    {
      actions.Add(LocaleManager.getLiteral("repair") + " ($20)");
      // Repair is shown but disabled when the player has less than 20 money.
      enabled.Add(Game.instance.GetEngine().Money >= 20);
    }

    string[] items = new string[actions.Count];
    for (int i = 0; i < items.Length; i++)
      items[i] = actions[i].ToString();

    // With no actions, no menu is spawned at all.
    if (items.Length > 0)
      UISpawner.CreateMenu(world, items, OnActionClicked, this, enabled.ToArray());
  }

  public override int GetGroup()
  {
    return group;
  }

  /// <summary>
  /// Request a queue 
  /// </summary>
  /// <param name="index"></param>
	void OnActionClicked(int index)
  {
    NotClickedObject();

    if (index == -1)
      return;

    // Indices are positions in the actions list, so the chosen entry is matched by its text.
    if (actions[index] == LocaleManager.getLiteral("_sell"))
    { //Sell Console
      OpenSellMenu();
    }

    if (actions[index] != LocaleManager.getLiteral("_sell")) //repair
      Repair();
  }

  /// <summary>
  /// Open sell menu
  /// </summary>
  void OpenSellMenu()
  {
    // The sell screen reads these static fields, so they must be set before it is shown.
    UISellItem.wantToSellType = UISellItem.SellType.Platform;
    UISellItem.sellId = (int)platform;
    UIController.instance.ShowScreen(UIController.EPopup.SellItem);
  }
}
