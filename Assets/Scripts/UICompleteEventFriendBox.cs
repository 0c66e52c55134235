/*
 * One new-friend slot on the event-complete screen: Fill looks up a youtuber by id and shows its
 * name, level and photo, and a click opens that youtuber in the Stats popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICompleteEventFriendBox : MonoBehaviour {

    public Image imageAvatar;
    public Text labelName;
    public Text labelLevel;
    DAO.Youtuber youtuber;

    
    public void Fill(int youtuber_id)
    {


        var y = YoutuberDAO.GetYoutuber(youtuber_id);
        youtuber = y;
        // An unknown id leaves the labels unchanged and the stored youtuber null, so ButtonClick
        // then does nothing.
        if (y == null)
            return;
        YoutuberController yc = new YoutuberController();
        yc.Init(y);


        labelName.text = y.Name;
        labelLevel.text = LocaleManager.getLiteral("level_n", "n", yc.GetLevel().ToString());
        // The photo is applied in a callback; only its sprite argument is used.
        Game.instance.youtubeGen.GetPhoto(yc, (s, d) =>
        {
            imageAvatar.sprite = s;
        });
    }

    
    public void ButtonClick()
    {
        if (youtuber == null)
            return;

        // A fresh controller is built from the stored record on each click.
        YoutuberController yc = new YoutuberController();
        yc.Init(youtuber);
        (UIController.instance.popups[(int)UIController.EPopup.Stats] as UIMyInfoScreen).SetYoutuber(yc);

        (UIController.instance.popups[(int)UIController.EPopup.Stats] as UIMyInfoScreen).parentScreen = UIController.EPopup.EventComplete;
        UIController.instance.ShowScreen(UIController.EPopup.Stats);
    }
}
