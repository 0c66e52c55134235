/*
 * Sets which HUD boxes are shown for the current place, and slides the mobile and missions panels
 * out while a UI screen is open and back in when it closes. Init first enables all eight boxes and
 * then hides some. A Wedding hides all of them. Any other non-null place hides the news, missions,
 * agenda and videos boxes, and hides the mobile unless one of two gaming platforms is purchased;
 * with no place, everything stays visible.
 */
using UnityEngine;

public class UIGame : MonoBehaviour 
{ 
	public GameObject goMobile;
	public GameObject goBoxNotiAgenda;
	public GameObject goBoxNotiNews;
	public GameObject goBoxMissions;
	public GameObject goBoxRec;
	public GameObject goBoxUser;
	public GameObject goBoxActions;
	public GameObject goBoxVideos;

	public UIUserInfo userInfo;
	public UIRec uiRec;
	public UITopEventCounter uiTopEvents;
	public UIGameBoxVideosControl uiBoxVideos;

	public Animator animatorMobile;
	public Animator animatorMissions;

	public void Init()
	{
		goMobile.SetActive(true);
		goBoxNotiNews.SetActive(true);
		goBoxActions.SetActive(true);
		goBoxMissions.SetActive(true);
		goBoxNotiAgenda.SetActive(true);
		goBoxRec.SetActive(true);
		goBoxUser.SetActive(true);
		goBoxVideos.SetActive(true);

		if(Game.instance.place == null)
		{
		}
		else if(Game.instance.place is Wedding)
		{
			goMobile.SetActive(false);
			goBoxNotiNews.SetActive(false);
			goBoxActions.SetActive(false);
			goBoxMissions.SetActive(false);
			goBoxNotiAgenda.SetActive(false);
			goBoxRec.SetActive(false);
			goBoxUser.SetActive(false);
			goBoxVideos.SetActive(false);
		}
		else
		{
			if (GamingPlatformDAO.isGamingPlatformOwned(6) != StoreDAO.PuchaseState.Purchased
			    && GamingPlatformDAO.isGamingPlatformOwned(5) != StoreDAO.PuchaseState.Purchased)
				goMobile.SetActive(false);

			goBoxNotiNews.SetActive(false);
			goBoxMissions.SetActive(false);
			goBoxNotiAgenda.SetActive(false);
			goBoxVideos.SetActive(false);
		}

		uiTopEvents.CheckHasToShow();
	}

	public void HideVideos()
	{
		goBoxVideos.SetActive(false);
	}

	public void ShowVideos()
	{
		goBoxVideos.SetActive(true);
	}

	void Update()
	{
		if(Game.instance == null || Game.instance.loading) return;

		// The layer 0 state sets the direction: "out" is triggered only when the panel isn't
		// already in its out state, and "in" only when it is.
		AnimatorStateInfo mobileStateInfo = animatorMobile.GetCurrentAnimatorStateInfo(0);	
		AnimatorStateInfo missionsStateInfo = animatorMissions.GetCurrentAnimatorStateInfo(0);	
		
		if(UIController.instance.IsThereScreenVisible())
		{
			// Skipping while the animator is in transition or not yet initialized keeps a trigger
			// from being set again every frame.
			if(animatorMobile.isInitialized && !mobileStateInfo.IsName("UIMobileOut") && !animatorMobile.IsInTransition(0))
			{
				animatorMobile.SetTrigger("out");
			}

			if(animatorMissions.isInitialized && !missionsStateInfo.IsName("UIMissionsOut") && !animatorMissions.IsInTransition(0))
			{
				animatorMissions.SetTrigger("out");
			}
		}
		else
		{
			if(animatorMobile.isInitialized && mobileStateInfo.IsName("UIMobileOut") && !animatorMobile.IsInTransition(0))
			{
				animatorMobile.SetTrigger("in");
			}

			if(animatorMissions.isInitialized && missionsStateInfo.IsName("UIMissionsOut") && !animatorMissions.IsInTransition(0))
			{
				animatorMissions.SetTrigger("in");
			}
		}
	}	
}
