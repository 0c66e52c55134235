/*
 * One selectable youtuber entry in a profile menu. Fill shows the name, level and avatar, colours
 * the row by odd/even position, stores the click callback and starts deselected. SetActive and
 * SetInactive toggle the selection marker, and OnClick passes the stored youtuber to the callback.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIMyInfoMenuYoutuberItem : MonoBehaviour {

  public UnityEngine.UI.Image imageAvatar;
  public UnityEngine.UI.Text labelName;
  public UnityEngine.UI.Text labelLevel;
  public GameObject goActive;
  public UnityEngine.UI.Image bgImage;
  public Color oddColor;
  public Color evenColor;
  public delegate void delgate_OnClick(YoutuberController _youtuber);
  delgate_OnClick callback;
  YoutuberController _youtuber;
  public long yid = -1;

  public void Fill(YoutuberController youtuber, delgate_OnClick _callback, bool odd)
  {
    callback = _callback;
    _youtuber = youtuber;
    yid = _youtuber.GetID();
    labelName.text = youtuber.name;
    labelLevel.text = LocaleManager.getLiteral("level_n", "n", youtuber.GetLevel().ToString());

    // The photo is cached on the youtuber itself, so it is fetched once no matter how many items
    // show it. imageAvatar is null-checked because the callback may run later.
    if (youtuber.spritePhoto == null) {
      Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite s, Object d) {
          youtuber.spritePhoto = (Sprite)s;
          if (imageAvatar != null) {
            imageAvatar.sprite = s;
          }
        });
    } else if (imageAvatar != null) {
      imageAvatar.sprite = youtuber.spritePhoto;
    }

    if (odd)
      bgImage.color = oddColor;
    else
      bgImage.color = evenColor;

    goActive.SetActive(false);
  }

  public void SetActive() {
    goActive.SetActive(true);
  }

  public void SetInactive() {
    goActive.SetActive(false);
  }

  public void OnClick() {
    // The null check covers a click that arrives before Fill has set a callback.
    if (callback != null)
      callback(_youtuber);
  }
}
