/*
 * One comment entry in the video details list; verPerfil opens the stats popup for the commenter
 * and records parentScreen as lastPopup so returning leads back to the details screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIVideoDetailsComment : MonoBehaviour {

	public Text comment;
	public Image photo;
	public Image imageComment;
	public Sprite imageGood;
	public Sprite imageBad;
	public Text user;

	public YoutuberController youtuber;

    public UIVideoDetailsScreen parentScreen;
	public void verPerfil ()
	{
		UIController.instance.HideAllScreens ();
		UIController.instance.popups [(int)UIController.EPopup.Stats].GetComponent<UIMyInfoScreen> ().SetYoutuber (youtuber);
		UIController.instance.ShowScreen (UIController.EPopup.Stats);
        UIController.instance.lastPopup = parentScreen;
	}


}
