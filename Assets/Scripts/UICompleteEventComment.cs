/*
 * A comment card on the event-complete screen; clicking it loads its youtuber into the Stats
 * popup, marks EventComplete as that popup's parent screen, then shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICompleteEventComment : MonoBehaviour {

    public Text comment;
    public Image photo;
    public Text user;
    public YoutuberController youtuber;

    public UICompleteEventScreen parentScreen;


    public void ButtonClick()
    {
        (UIController.instance.popups[(int)UIController.EPopup.Stats] as UIMyInfoScreen).SetYoutuber(youtuber);
        (UIController.instance.popups[(int)UIController.EPopup.Stats] as UIMyInfoScreen).parentScreen = UIController.EPopup.EventComplete;
        UIController.instance.ShowScreen(UIController.EPopup.Stats);
    }
    
}
