/*
 * Shows one notification row: Fill sets the background colour, title, date and image, resets the
 * image tint to white and collapses the detail panel.
 */
using UnityEngine;

using UnityEngine.UI;


public class UIMobileNotificationBox : MonoBehaviour {
  public Image background;
  public Image image;
  public Text title;
  public Text date;
  public GameObject detail_panel;

  public void Fill(string _tit, string _date, Sprite _img, Color bg_color) {
    background.color = bg_color;
    background.enabled = true;
    title.text = _tit;
    date.text = _date;
    image.sprite = _img;
    image.color = Color.white;
    detail_panel.SetActive(false);
  }
}
