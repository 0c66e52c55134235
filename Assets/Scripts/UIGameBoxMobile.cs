/*
 * Runs the phone widget on the game HUD. Once loading ends, it picks the highest phone tier owned,
 * shows the matching frame sprite, and starts a polling coroutine that turns the five app buttons
 * on or off by room, party state, phone tier and tutorial objective. Update writes the in-game
 * hour and date each frame and hides the widget's content while the full mobile screen is open.
 * Tutorial events keep the whole object hidden until the study tutorial is done, then show it and
 * restart the coroutine. The Open*Button handlers choose a mobile screen for the first player,
 * queue a mobile order, and three of them complete a tutorial objective.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIGameBoxMobile : MonoBehaviour
{
	public Text textDate;
	public Text textTime;

	/// <summary>
	/// Localized short labels stay empty until StartInGame loads them; the hour label is appended
	/// to textTime.
	/// </summary>
	string literal_hora_short = "";
	string literal_dia_short = "";

	/// <summary>
	/// StartInGame resets this to MobileB1G1 and then raises it to the best owned tier; cUpdate
	/// reads it to gate the Selfie and Social buttons.
	/// </summary>
	public GamingPlatformDAO.GamingPlatform mobile = GamingPlatformDAO.GamingPlatform.MobileB1G1;

	public Button buttonSelfie;
	public Button buttonSocial;
	public Button buttonFriends;
	public Button buttonNews;
	public Button buttonAgenda;

	public GameObject content;

	public Image frame;
	public Sprite KoniaFrame;
	public Sprite BlackberryFrame;
	public Sprite SamsungFrame;
	public Sprite IPhoneFrame;

	/// <summary>
	/// False until Update has run StartInGame after loading; Game_eventLoadingCompleted clears it,
	/// so every finished load runs StartInGame again.
	/// </summary>
	bool initialized = false;

	/// <summary>
	/// True only when the loaded scene name contains "habitacio", ignoring case; outside that scene
	/// cUpdate disables every button.
	/// </summary>
	bool isHabitacio = false;
    
    void Awake()
    {
		// Handlers are subscribed here and removed in OnDestroy, so they keep getting events after
		// OnTutorialReady deactivates the object.
		TutorialManager.OnTutorialLoaded += OnTutorialReady;
		TutorialManager.OnTutorialChange += OnTutorialChange;

		Game.eventLoadingCompleted += Game_eventLoadingCompleted;

	}

	void Game_eventLoadingCompleted ()
	{
		initialized = false;
	}


	/// <summary>
	/// Each call that gets past the loading check starts another cUpdate; only OnTutorialChange
	/// stops earlier ones with StopAllCoroutines.
	/// </summary>
	void StartInGame(){

		if (Game.instance.loading) {
			return;
		}
		
		literal_hora_short = LocaleManager.getLiteral("_hora_short");
		literal_dia_short = LocaleManager.getLiteral("_dia_short");
		
		mobile = GamingPlatformDAO.GamingPlatform.MobileB1G1;
		// Priority is B2G2, then B1G2, then B2G1, else B1G1, the same order SetMobileFrame uses
		// for the sprite.
		if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB2G2) == StoreDAO.PuchaseState.Purchased) {
			mobile = GamingPlatformDAO.GamingPlatform.MobileB2G2;
		} else if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB1G2) == StoreDAO.PuchaseState.Purchased) {
			mobile = GamingPlatformDAO.GamingPlatform.MobileB1G2;
		} else if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB2G1) == StoreDAO.PuchaseState.Purchased) {
			mobile = GamingPlatformDAO.GamingPlatform.MobileB2G1;
		} 

		SetMobileFrame ();

		isHabitacio = (Application.loadedLevelName.ToLower ().Contains ("habitacio"));

		StartCoroutine (cUpdate ());

	}

    void OnDestroy()
    {
		TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
		Game.eventLoadingCompleted -= Game_eventLoadingCompleted;
    }
    
    /// <summary>
    /// Loops forever. While loading, it only yields one frame per pass. Outside the tutorial, a
    /// party or any scene but the room disables all five buttons. In the room, Friends, News and
    /// Agenda are enabled, Selfie only for B2G2 or B1G2, and Social for any tier above B1G1 or
    /// while the AbreMuro objective is active. During the tutorial only Selfie changes, enabled
    /// while AbreSelfie is the active objective.
    /// </summary>
    IEnumerator cUpdate()
    {
		while (true)
		{
			if (!Game.instance.loading)
			{
				if ( !Game.instance.GetEngine().tutorial.istutorialActive ){

					if (Game.instance.isParty || !isHabitacio){
						buttonSelfie.interactable = false;
						buttonSocial.interactable = false;
						buttonFriends.interactable = false;
						buttonNews.interactable = false;
						buttonAgenda.interactable = false;
					}else{
						buttonFriends.interactable = true;
						buttonNews.interactable = true;
						buttonAgenda.interactable = true;

						if (mobile == GamingPlatformDAO.GamingPlatform.MobileB2G2 || mobile == GamingPlatformDAO.GamingPlatform.MobileB1G2){
							buttonSelfie.interactable = true;
						}else{
							buttonSelfie.interactable = false;
						}

						if (mobile != GamingPlatformDAO.GamingPlatform.MobileB1G1 || Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.AbreMuro)){
							buttonSocial.interactable = true;
						}else{
							buttonSocial.interactable = false;
						}
					}

				}else{

					if (Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.AbreSelfie)){
						buttonSelfie.interactable = true;
					}else{
						buttonSelfie.interactable = false;
					}
				}
            
				// After this wait the loop still yields null, so each refresh takes 0.35 seconds
				// plus one frame.
				yield return new WaitForSeconds( 0.35f );
			}
			yield return null;
		}
    }

	/// <summary>
	/// Falls back to the Konia sprite when no higher tier is owned; for the B2G2 and B2G1 tiers it
	/// also asks narrativa to check starting a story step, and does so on every call.
	/// </summary>
	public void SetMobileFrame(){
		Sprite fr = KoniaFrame;
		GamingPlatformDAO.GamingPlatform mob = GamingPlatformDAO.GamingPlatform.MobileB1G1;
		if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB2G2) == StoreDAO.PuchaseState.Purchased) {
			fr = IPhoneFrame;
			Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa4_IPhoneBuy, true, 0L);
		} else if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB1G2) == StoreDAO.PuchaseState.Purchased) {
			fr = SamsungFrame;
		} else if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB2G1) == StoreDAO.PuchaseState.Purchased) {
			fr = BlackberryFrame;
			Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa2_EventoblackBerryBuy, true, 0L);
		}
		frame.sprite = fr;
	}
    
	/// <summary>
	/// Deactivating the object also stops its Update and coroutine until OnTutorialChange turns it
	/// back on.
	/// </summary>
	void OnTutorialReady()
	{    
		// Control Tutorial
		if (!Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateEstudiar>())
		{
			gameObject.SetActive(false);
		}
	}
	
	void OnTutorialChange(TutorialState.EObjective objCompleted)
	{	
		// Also fires when Estudiar2 has just been completed, before IsCompleted may report the
		// study state as done.
		if (Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateEstudiar>() || objCompleted == TutorialState.EObjective.Estudiar2)
		{
			gameObject.SetActive(true);
			isHabitacio = (Application.loadedLevelName.ToLower ().Contains ("habitacio"));
			// Stopping first leaves exactly one cUpdate running after the restart.
			StopAllCoroutines();
			StartCoroutine (cUpdate ());
		}
	}
    
    /// <summary>
    /// Worked example: current_day 10.75 gives d = 10 and a fraction of 0.75, so t = 18 and
    /// textTime reads "18 " followed by the hour label.
    /// </summary>
    void Update()
    {
		if (Game.instance.loading) { return; }

		if (!initialized) {

			StartInGame();
			
			initialized = true;
		}

		int d = (int)Mathf.Floor (Game.instance.GetEngine ().current_day);
		int w = (int)d / 7;

		float t = Game.instance.GetEngine().current_day - d;
		d = d % 7;

		t = t * 24f;
        
		float m = t - Mathf.Floor (t); m = m * 60f;

		textTime.text = Mathf.Floor(t) + " " + literal_hora_short;

		
		textDate.text = LocaleManager.formatDate(Game.instance.GetEngine().current_day, "default");
        
        bool active = UIController.instance.isMobileActive();

		// The activeSelf checks mean SetActive is called only when the content must change, not
		// every frame.
		if ( active && content.activeSelf ){
			content.SetActive(false);
		}else if (!active && !content.activeSelf ){
			content.SetActive(true);
		}
    }

	// control

	public void OpenAgendaButton(){
		
		// The screen is stored on the first player before the OA_Mobile order for that same player
		// is queued; the other Open handlers follow this pattern with a different screen.
		Game.instance.player[0].SetMobileScreen (UIMobileDevice.ScreenType.Agenda);
		Game.instance.player[0].EnqueueAction (new OrderQueue (EOrderActions.OA_Mobile, Game.instance.player[0]));

		// The agenda button is what completes the AbreFiestas objective.
		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreFiestas);
	}

	public void OpenNewsButton(){
		Game.instance.player[0].SetMobileScreen (UIMobileDevice.ScreenType.Notifications);
		Game.instance.player[0].EnqueueAction (new OrderQueue (EOrderActions.OA_Mobile, Game.instance.player[0]));
	}
	
	public void OpenSelfieButton(){
		Game.instance.player[0].SetMobileScreen (UIMobileDevice.ScreenType.Selfie);
		Game.instance.player[0].EnqueueAction (new OrderQueue (EOrderActions.OA_Mobile, Game.instance.player[0]));

		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreSelfie);
	}

	public void OpenFriendsButton(){
		Game.instance.player[0].SetMobileScreen (UIMobileDevice.ScreenType.Friends);
		Game.instance.player[0].EnqueueAction (new OrderQueue (EOrderActions.OA_Mobile, Game.instance.player[0]));
	}
	
	public void OpenNetworkButton(){
		Game.instance.player[0].SetMobileScreen (UIMobileDevice.ScreenType.Wall);
		Game.instance.player[0].EnqueueAction (new OrderQueue (EOrderActions.OA_Mobile, Game.instance.player[0]));

		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreMuro);
	}
}
