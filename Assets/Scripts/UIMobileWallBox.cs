/*
 * Draws one social network post as a row, showing the author's name and photo, the post's age, and
 * its optional text and photo. Clicking the row opens the author's profile. Rows can be refilled,
 * so Init keeps the author's face across refills as long as the author stays the same.
 */
using UnityEngine;
using System.Collections;
using DAO;
using UnityEngine.UI;

public class UIMobileWallBox : MonoBehaviour {
  public Image background;
  public Text userName;
  public Image avatar;
  public Text timeAgo;
  public Text message;
  public Image messagePhoto;

  private DAO.Social_network  socialEntry;
  private YoutuberController youtuber;

  private Sprite loadedFace = null;
  /// <summary>
  /// Coroutine that finishes in one step. The face is requested only once per author shown in the row
  /// and only while the row is active.
  /// </summary>
  public IEnumerator Init(DAO.Social_network  snet, Color color)
  {
    socialEntry = snet;
    // The previous author is kept so the cached face is dropped only when the author id actually
    // changes.
    YoutuberController previousYoutuber = youtuber;
    youtuber = YoutuberDAO.GetYoutuberController((int)socialEntry.Youtuber_id);
    if (previousYoutuber == null || previousYoutuber.GetID() != youtuber.GetID()) {
      loadedFace = null;
    }
    
    userName.text = youtuber.name;
    if (loadedFace == null && gameObject.activeSelf) {
      // The callback stores the sprite in loadedFace, so later Init calls for the same author skip
      // the request. An inactive row sends no request and loadedFace stays null, so the next
      // active Init asks again.
      Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite s, Object d) { loadedFace = s; avatar.sprite = loadedFace; });
    }

    timeAgo.text = LocaleManager.getLiteral("today");
    // The age is the current day minus the post day. Day 12 and a post on day 9 give "3 days ago".
    // Zero or a negative result keeps "today".
    int time = (int)Game.instance.GetEngine().current_day - (int)socialEntry.Date;
    if (time > 0) {
      timeAgo.text = LocaleManager.getLiteral("_days_ago", "n", LocaleManager.formatNumber(time));
    }

    // Text and photo are hidden before each fill so a reused row never shows the previous post's
    // content.
    message.gameObject.SetActive(false);
    if (!string.IsNullOrEmpty(socialEntry.Message)) {
      message.text = socialEntry.Message;
      message.gameObject.SetActive(true);
    }

    messagePhoto.gameObject.SetActive(false);
    if (!string.IsNullOrEmpty(socialEntry.Photo_id)) {
      messagePhoto.sprite = Game.instance.GetEngine().socialNetworkDAO.GetPhoto(socialEntry);
      messagePhoto.gameObject.SetActive(true);
    }

    background.color = color;
    yield break;
  }



  /// <summary>
  /// Opens the stats screen for the author that the last Init stored.
  /// </summary>
  public void ButtonOpenProfile()
  {
    UIMyInfoScreen infoScreen = (UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats];
    infoScreen.SetYoutuber(this.youtuber);
    UIController.instance.ShowScreen(UIController.EPopup.Stats);
  }

}
