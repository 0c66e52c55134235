/*
 * Shows a level-up notification and, when it is clicked, closes it and opens the level-up popup
 * with the items for the youtuber's current main level, except while the tutorial is active. The
 * button stays non-interactable from Awake until OpenNotification runs.
 */
using System.Collections.Generic;
using DAO;
using DAOData;
using UnityEngine;

public class UIInfoLevelUp : MonoBehaviour
{
	public GameObject objImage;
	public UnityEngine.UI.Button btnLevelUp;

	public void Awake ()
	{
		btnLevelUp.interactable = false;

	}

	public void NotificationClicked ()
	{    

		// cierro la notificacion
		this.CloseNotification ();

		objImage.gameObject.SetActive (false);
		btnLevelUp.interactable = false;

		// During the tutorial the notification is still dismissed, but no popup is shown.
		if (!Engine.Get().tutorial.istutorialActive) {
			List<UIGenericPopup.Data.DataLevelUpItem> data = YoutuberDAO.GetItemsForLevel (Engine.Get ().youtuber.mainLevel);
            
			UIController.instance.ShowPopupLevelup (Engine.Get ().youtuber.mainLevel, "", data.ToArray ());
		}       
	}

	public void OpenNotification ()
	{

		base.gameObject.SetActive (true);


		objImage.gameObject.SetActive (true);
		btnLevelUp.interactable = true;

	}

	public void CloseNotification ()
	{

		objImage.gameObject.SetActive (false);
		btnLevelUp.interactable = false;
	}

}
