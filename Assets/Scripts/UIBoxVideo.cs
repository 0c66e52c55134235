/*
 * Fills one video row. It requests a cover texture, shows the title and counts, makes the row
 * clickable only for videos with a strike, and sets three bar fills. Each bar rescales its value
 * into the range returned by Utils.GetMaxForNum, so the fill shows progress within that range. The
 * strike button opens the resolve popup passed to Init and hides itself once the strike is
 * reported fixed.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;


public class UIBoxVideo : MonoBehaviour {

    public Image photo;
    public Image fillViews;
    public Image fillSubs;
    public Image fillMoney;

    public Text videoName;
    public Text views;
    public Text subscriptors;
    public Text money;
    public Text thumbsup;
    public Text thumbsdown;

    public GameObject strikeButton;

    public Button buttonVideo;


    Video video;
    UIStrikeResolvePopup popup_resolve;
    public void Init(Video vid, UIStrikeResolvePopup _popup_resolve) {
        video = vid;

        popup_resolve = _popup_resolve;

        YoutuberController yc = YoutuberDAO.GetYoutuberController((int)video.Id_youtuber);

        VideoCaratulaGenerator.Instance.GetCaratulaForVideo(yc, video, this, delegate (Texture tex, object data) {
            // The cover arrives as a Texture and is cast to Texture2D to build a full-size sprite
            // with a centred pivot.
            Sprite s = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height ), new Vector2(.5f, .5f));
            photo.sprite = s;
        });
        
        float _money = video.Money;
        videoName.text = video.Title;
        views.text = LocaleManager.formatNumberShort(video.Views, 0);
        subscriptors.text = LocaleManager.formatNumberShort(video.Subscribers, 0);
        money.text = LocaleManager.formatMoneyShort(_money);
        thumbsup.text = LocaleManager.formatNumberShort(video.Likes, 0);
        thumbsdown.text = LocaleManager.formatNumberShort(video.Dislikes, 0);

        // Only videos with a positive strike count can be clicked.
        if( video.Strike <= 0) {
            buttonVideo.interactable = false;
        } else {
            buttonVideo.interactable = true;
        }

        // Maps the range from oldMin to max onto 0 to 1, giving fill = (v - oldMin) / (max -
        // oldMin). For example, oldMin 1000, max 10000 and 5500 views give 0.5.
        float oldMin = 0;
        float max = Utils.GetMaxForNum(video.Views, out oldMin);
        float valor = 1f / (max - oldMin);
        float offset = -valor * oldMin;
        float newValue = valor * video.Views + offset;

        fillViews.fillAmount = newValue;

        oldMin = 0;
        max = Utils.GetMaxForNum(video.Subscribers, out oldMin);
        valor = 1f / (max - oldMin);
        offset = -valor * oldMin;
        newValue = valor * video.Subscribers + offset;
        fillSubs.fillAmount = newValue;

        oldMin = 0;
        max = Utils.GetMaxForNum(_money, out oldMin);
        valor = 1f / (max - oldMin);
        offset = -valor * oldMin;
        newValue = valor * _money + offset;
        fillMoney.fillAmount = newValue;

        // The strike button stays visible while a strike exists and Strike_fixed is below 3.
        if( video.Strike > 0 && video.Strike_fixed < 3) {
            strikeButton.SetActive(true);
        } else {
            strikeButton.SetActive(false);
        }
    }

    public void OnStrikeButtonClick() {
        popup_resolve.Fill(video.Id, 0, delegate (bool is_fixed) {
            if (is_fixed) {
                strikeButton.SetActive(false);
            }
        });
    }

    public void OnVideoClick()
    {
        // The active popup is closed before the video detail is opened.
        UIController.instance.activePopup.Out(null);
        UIController.instance.ShowVideoDetail(video);
    }
	
}
