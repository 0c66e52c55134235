/*
 * Sets the three inventory pictures on the profile screen (mobile, PC and house) and opens the PC
 * or house info screens. The pictures come from purchased platforms, the active monitor and the
 * current house index. When nothing matches, the image keeps its previous sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIMyInfoInventary : MonoBehaviour {
  public Image imageMobile;
  public Image imagePC;
  public Image imageHouse;
  public void SetInventary(YoutuberController youtuber)
  {
    //MOBILE
    Gaming_platforms_owneds platformsOwned = GamingPlatformDAO.GetPlatformsOwned(StoreDAO.PuchaseState.Purchased);
    Gaming_platforms gamingPlatforms = GamingPlatformDAO.GetAllPlatforms();
    Sprite mobileImage = null;
    // Only mobile platforms are checked. If several are owned, the last owned one in list order
    // supplies the picture.
    foreach (Gaming_platform platform in gamingPlatforms)
    {
      if (platform.Is_mobile == 0) continue;
      if (platformsOwned.Find((o) => o.Id_platform == platform.Id) != null)
      {
        mobileImage = GamingPlatformDAO.GetPlatformImage(platform);
      }
    }
    if (mobileImage != null)
    {
      imageMobile.sprite = mobileImage;
    }

    //PC
    Technology_item activePC = TechnologyDAO.getMonitorActive(0);
    if (activePC != null)
    {
      // The PC picture changes only when its image path is already loaded in AssetsLoader.
      if (AssetsLoader.images.ContainsKey(activePC.Image_path))
        imagePC.sprite = AssetsLoader.images[activePC.Image_path].sprite;
    }

    //HOUSE
    
    int house_active = Game.instance.GetEngine().current_house;
    // Only house indices 0 and 1 have a picture here. Any other index leaves imageHouse unchanged.
    if (house_active == 0 && AssetsLoader.images.ContainsKey("Store/Places/store_party_Home"))
    {
      imageHouse.sprite = AssetsLoader.images["Store/Places/store_party_Home"].sprite;
    }else if (house_active == 1 && AssetsLoader.images.ContainsKey("Store/Places/store_home_01"))
    {
      imageHouse.sprite = AssetsLoader.images["Store/Places/store_home_01"].sprite;
    }


  }

  public void ButtonPCClicked()
  {
    UIController.instance.HideAllScreens();
    ((UIInfoPC)UIController.instance.popups[(int)UIController.EPopup.InfoPC]).groupPC = 0;
    UIController.instance.ShowScreen(UIController.EPopup.InfoPC);
    

  }

  public void ButtonHouseClicked()
  {
    UIController.instance.HideAllScreens();
    // Opening the house screen completes the matching tutorial objective.
    Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreHouse);
    UIController.instance.ShowScreen(UIController.EPopup.InfoHouse);
  }

}
