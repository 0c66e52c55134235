/*
 * Runs an in-game phone screen with five tabs (wall, friends, agenda, selfie, notifications). Each
 * tab has a panel, a nav button, an "active" marker and a lock overlay. In opens the tab held in
 * the static screenToOpen and then resets it to Wall. Each tab's Show method hides every panel
 * through HideAllScreens, enables its own panel and fills it. List rows are pooled and reused
 * rather than destroyed: wall, friend and agenda rows are cached by record id in dictionaries, and
 * notification rows by list position. Button lock state comes from progress flags and the tutorial
 * objective, and is recomputed whenever the tutorial loads or changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
public class UIMobileDevice : UIGenericScreen
{
	public enum ScreenType
	{
		Wall,
		Friends,
		Agenda,
		Selfie,
		Notifications
	}

	#region Buttons
	[Header("Buttons")]
	public Button wallButton;
	public Button friendsButton;
	public Button agendaButton;
	public Button selfieButton;
	public Button notificationsButton;
	/// <summary>
	/// Markers shown next to the button of the tab that is currently open.
	/// </summary>
	public GameObject wallActive, friendsActive, agendaActive, selfieActive, notisActive;
	/// <summary>
	/// Lock overlays for gated tabs. SetAllButtonsActive and HideAllScreens only turn them on; only
	/// the open coroutine below clears them.
	/// </summary>
	public GameObject wallLock, friendsLock, agendaLock, selfieLock, notisLock;
	#endregion
	#region Mobile_Common

	[Header("Mobile common")]
	public GameObject wallScreen;
	public GameObject friendsScreen;
	public GameObject agendaScreen;
	public GameObject selfieScreen;
	public GameObject notificationsScreen;
	public UIMobileEventFriends eventFriendsScreen;

	/// <summary>
	/// Player picture used as the author image in PrepareNewMessage. It is requested on the first
	/// open and stored by the GetPhoto callback, so it stays null until that callback runs.
	/// </summary>
	Sprite avatar;

	public Image frame;
	public Sprite KoniaFrame;
	public Sprite BlackberryFrame;
	public Sprite SamsungFrame;
	public Sprite IPhoneFrame;

	/// <summary>
	/// Stripe colour for alternating rows; the Color32 value converts implicitly to Color.
	/// </summary>
	public Color pijamaGray = new Color32(216,216,216,255);
	/// <summary>
	/// Kept across LoadFriends calls, so striping continues from the previous load instead of
	/// restarting at the first row.
	/// </summary>
	bool isPairRow = true;

	AnimatorStateInfo[] animatorInfos;

	/// <summary>
	/// Static so other code can choose the tab before the phone opens; In consumes it and resets it
	/// to Wall.
	/// </summary>
	public static ScreenType screenToOpen = ScreenType.Wall;

	/// <summary>
	/// These are static events, so the matching unsubscribe in OnDestroy stops them from calling
	/// into a destroyed component.
	/// </summary>
	private void Awake() {
		TutorialManager.OnTutorialLoaded += OnTutorialReady;
		TutorialManager.OnTutorialChange += OnTutorialChange;
	}

	private void OnDestroy() {
		TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
	}

	private void OnTutorialReady() {
		SetAllButtonsActive();
	}

	/// <summary>
	/// The completed objective is not used; any tutorial change just recomputes which buttons are
	/// locked.
	/// </summary>
	private void OnTutorialChange(TutorialState.EObjective objCompleted) {
		SetAllButtonsActive();
	}

	void ShowMobile(ScreenType where)
	{
		SetAllButtonsActive();
		SetMobileFrame ();
		StartCoroutine(LoadAllFuckingAsync(where));
	}
	/// <summary>
	/// There is no yield before the final yield break, so the whole body runs synchronously inside
	/// StartCoroutine. It clears every marker and lock, then opens the requested tab, disables that
	/// tab's button and shows its marker. The Show call's HideAllScreens then turns locks back on
	/// for tabs that are still gated.
	/// </summary>
	public IEnumerator LoadAllFuckingAsync(ScreenType where)
	{
		if(avatar == null)
		{
			Game.instance.youtubeGen.GetPhoto(Game.instance.GetEngine().youtuber, delegate(Sprite s, UnityEngine.Object d) {	avatar = s;	}, null);
		}

		// The wall needs the MobileMuro progress flag. For example, a Wall request made before
		// that flag is reached opens Friends instead.
		if(!Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MobileMuro))
		{
			if(where == ScreenType.Wall)
			{
				where = ScreenType.Friends;
			}
		}

		wallActive.SetActive(false);
		friendsActive.SetActive(false);
		agendaActive.SetActive(false);
		notisActive.SetActive(false);
		selfieActive.SetActive(false);
		wallLock.SetActive(false);
		friendsLock.SetActive(false);
		agendaLock.SetActive(false);
		notisLock.SetActive(false);
		selfieLock.SetActive(false);



		if(where == ScreenType.Wall)
		{
			ShowWall();
			wallButton.interactable = false;
			wallActive.SetActive(true);
		}
		else if(where == ScreenType.Friends)
		{
			ShowFriends();
			friendsButton.interactable = false;
			friendsActive.SetActive(true);
		}
		else if(where == ScreenType.Agenda)
		{
			ShowAgenda();
			agendaButton.interactable = false;
			agendaActive.SetActive(true);
		}
		else if(where == ScreenType.Notifications)
		{
			ShowNotifications();
			notificationsButton.interactable = false;
			notisActive.SetActive(true);
		}
		else if(where == ScreenType.Selfie)
		{
			ShowSelfie();
			selfieActive.SetActive(true);
		}
		yield break;
	}



	public void HideMobile()
	{
		Out(null);
	}
	#endregion

	/// <summary>
	/// Purchases are checked in a fixed order and the first one owned wins. If both MobileB1G2 and
	/// MobileB2G2 are owned, the Samsung frame is shown. With none owned, the Konia frame stays.
	/// </summary>
	private void SetMobileFrame()
	{
		Sprite mobileFrame = KoniaFrame;
		if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB1G2) == StoreDAO.PuchaseState.Purchased) {
			mobileFrame = SamsungFrame;
		} else if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB2G2) == StoreDAO.PuchaseState.Purchased) {
			mobileFrame = IPhoneFrame;
		} else if (GamingPlatformDAO.isGamingPlatformOwned ((int)GamingPlatformDAO.GamingPlatform.MobileB2G1) == StoreDAO.PuchaseState.Purchased) {
			mobileFrame = BlackberryFrame;
		}
		frame.sprite = mobileFrame;
	}

	/// <summary>
	/// The base call gets null; the caller's callback is invoked here once the tab has been opened.
	/// The time literals are loaded first because Update reads them every frame.
	/// </summary>
	public override void In(UIGenericScreen.delegate_InFinished callback = null)
	{
		base.In(null);

		literal_hora_short = LocaleManager.getLiteral ("_hora_short");
		literal_dia_short = LocaleManager.getLiteral ("_dia_short");

		ShowMobile(screenToOpen);
		// Resetting here means the next open defaults to the wall unless something sets
		// screenToOpen again.
		screenToOpen = ScreenType.Wall;

		if(callback != null) callback();
	}

	public override void Out(UIGenericScreen.delegate_OutFinished callback = null)
	{
		base.Out(null);

		//SOLO VOLVEMOS A ACTUALIZAR ALGO QUE TARDA, SI YA HA TERMINADO ALGO DE IR CARGANDO DE FORMA ASINCRONA
		if (!Game.instance.loading) {
			Game.instance.itemsAssigner.ReUpdateComputer ();
		}

		if(callback != null) callback();
	}


	#region Notifications
	[Header("Notifications")]
	public Transform notificationsContainer;
	public GameObject notificationsRowPrefab;
	/// <summary>
	/// Rows are indexed by list position, not by notification id.
	/// </summary>
	List<UIMobileNotificationBox> notificationsBoxes;

	/// <summary>
	/// Hides every pooled row, then fills one row per News notification in list order. If the list
	/// is null or empty, all rows stay hidden. The date text is left empty when deliveryDate is not
	/// positive. Rows alternate: index 0 is grey, index 1 is white, and so on.
	/// </summary>
	void LoadNotifications()
	{
		if(notificationsBoxes == null)
		{
			notificationsBoxes = new List<UIMobileNotificationBox>();
		}
		else
		{
			foreach(UIMobileNotificationBox box in notificationsBoxes)
			{
				if(box.gameObject.activeSelf) box.gameObject.SetActive(false);
			}
		}
		
		int index = 0;

		List<SystemNotification> notifications = Game.instance.GetEngine().notifications.getList(SystemNotifications.NotificationType.News);
		

		if(notifications == null ||  notifications.Count < 1)
		{
			return;
		}

		foreach(SystemNotification data in notifications)
		{	
			UIMobileNotificationBox box = GetNotificationBox(index);
			string strDate = string.Empty;

			if(data.deliveryDate>0) {
				strDate = LocaleManager.formatDate (data.deliveryDate
					,"default"
				);
			}

			box.Fill(data.text, strDate, data.img, index % 2==0?pijamaGray:Color.white);
			index++;
		}
	}



	/// <summary>
	/// An index below Count reactivates the cached row; otherwise a new row is instantiated and
	/// appended. Callers request 0, 1, 2… in sequence, so the appended row ends up at index ida;
	/// for example, with three rows pooled, a request for 3 creates the fourth.
	/// </summary>
	UIMobileNotificationBox GetNotificationBox(int ida)
	{
		if(notificationsBoxes.Count > ida)
		{
			notificationsBoxes[ida].gameObject.SetActive(true);
			return notificationsBoxes[ida];
		}
		else
		{
			GameObject obj = Instantiate(notificationsRowPrefab, Vector3.one, Quaternion.identity);
			obj.transform.SetParent(notificationsContainer, false);
			
			UIMobileNotificationBox box = obj.GetComponent<UIMobileNotificationBox>();
			notificationsBoxes.Add(box);
			return box;
		}
	}

	void ShowNotifications()
	{
		HideAllScreens();
		notificationsScreen.SetActive(true);

		LoadNotifications();
	}


	#endregion
	#region Wall

	[Header("Facebook")]
	public Button sendWall;
	public Button cancelWall;
	public Image 	newWallAvatar;
	public Text 	newWallText;
	public Image 	newWallimage;
	public GameObject wallnewMessageContainer;
	public Transform wallContainer;
	public GameObject wallRowPrefab;
	
	/// <summary>
	/// Keyed by social network message Id, so reloading updates existing rows in place.
	/// </summary>
	Dictionary<int, UIMobileWallBox> wallBoxes;
	bool hasPreparedMessage = false;
	/// <summary>
	/// Counts posts added since the last LoadWall; its parity picks the stripe colour of the next
	/// new post.
	/// </summary>
	int extraWallInserted = 0;
	
	/// <summary>
	/// Does nothing while the game is loading. Each row is moved to its position in the message
	/// list and initialised, and the loop waits for one row's Init to finish before starting the
	/// next. Even positions are grey and odd ones light grey.
	/// </summary>
	public IEnumerator LoadWall()
	{
		if(Game.instance.loading)
		{
			yield break;
		}
		if(wallBoxes == null)
		{
			wallBoxes = new Dictionary<int, UIMobileWallBox>();
		}
		
		List<DAO.Social_network> socialEntries = Game.instance.GetEngine().socialNetworkDAO.GetMessages();
		int index = 0;

		extraWallInserted = 0;
		
		Color colorRow = new Color32(231,230,230,255);

		foreach( DAO.Social_network data in socialEntries)
		{
			UIMobileWallBox box = GetWallBox((int)data.Id);

			box.transform.SetSiblingIndex(index);
			
			if(index % 2 == 0)
			{
				colorRow = pijamaGray;
			}
			else
			{
				colorRow = new Color32(231,230,230,255);
			}
			
			
			yield return StartCoroutine(box.Init(data, colorRow));
			
			index++;
		}
	}
	
	public UIMobileWallBox GetWallBox(int idw)
	{
		if(wallBoxes.ContainsKey(idw))
		{
			return wallBoxes[idw];
		}
		else
		{
			GameObject obj = Instantiate(wallRowPrefab, Vector3.one, Quaternion.identity);
			obj.transform.SetParent(wallContainer, false);
			
			UIMobileWallBox box = obj.GetComponent<UIMobileWallBox>();
			wallBoxes.Add(idw, box);
			return box;
		}
	}

	
	public void ShowWall()
	{
		HideAllScreens();
		wallScreen.SetActive(true);

		// A message prepared by PrepareNewMessage stays visible in the composer until it is sent
		// or cancelled.
		if(!hasPreparedMessage)
		{
			wallnewMessageContainer.SetActive(false);
		}

		
		StartCoroutine(LoadWall());
	}
	
	/// <summary>
	/// Fills the composer and opens the phone popup. Text is shown only when non-empty. An image
	/// advances the mis_selfie mission objective by 1. Setting hasPreparedMessage keeps ShowWall
	/// from hiding the composer.
	/// </summary>
	public void PrepareNewMessage(string text, Sprite img)
	{
		if(text!=null && text!="") {
			newWallText.gameObject.SetActive(true);
		}
		else 
		{
			newWallText.gameObject.SetActive(false);
		}
		newWallText.text = text;

		if(img!=null)
		{
			newWallimage.gameObject.SetActive(true);
			Engine.Get().missions.SetProgressByObjective("mis_selfie", 1);
		}
		else
		{
			newWallimage.gameObject.SetActive(false);
		}
		newWallimage.sprite = img;

		newWallAvatar.sprite = avatar;


		UIController.instance.ShowScreen(UIController.EPopup.Mobile);

		wallnewMessageContainer.SetActive(true);
		hasPreparedMessage = true;
	}
	
	/// <summary>
	/// New posts alternate stripes starting from light grey: the first post after a load is light
	/// grey and the second is grey.
	/// </summary>
	public void ButtonSendNewMessageWall()
	{
		Color colorRow = new Color32(231,230,230,255);
		if(extraWallInserted % 2== 0 )
		{
			colorRow = new Color32(231,230,230,255);
		}
		else
		{
			colorRow = pijamaGray;
		}
		
		// A post with an image takes precedence and includes the text; a text-only post is created
		// only when the text is non-empty.
		if(newWallimage.sprite!=null)
		{
			DAO.Social_network social = Game.instance.GetEngine().socialNetworkDAO.CreateNewRow(Game.instance.GetEngine().youtuber.GetID(), newWallText.text, newWallimage.sprite);
			newWallText.text = string.Empty;
			newWallimage.sprite = null;

			UIMobileWallBox box = GetWallBox((int)social.Id);
			StartCoroutine(box.Init(social, colorRow));
			// New posts are placed at the top of the list.
			box.transform.SetAsFirstSibling();
			extraWallInserted ++;
		}
		else if(!string.IsNullOrEmpty(newWallText.text))
		{
			DAO.Social_network social = Game.instance.GetEngine().socialNetworkDAO.CreateNewRow(Game.instance.GetEngine().youtuber.GetID(), newWallText.text, null);
			newWallText.text = string.Empty;
			UIMobileWallBox box = GetWallBox((int)social.Id);
			StartCoroutine(box.Init(social, colorRow));
			box.transform.SetAsFirstSibling();
			extraWallInserted ++;
		}

		// This runs on every press, whichever branch above was taken.
		Game.instance.GetEngine().missions.SetProgressByObjective("mis_publish_post", 1);

		wallnewMessageContainer.SetActive(false);
		hasPreparedMessage = false;
	}
	
	/// <summary>
	/// Clears the composer text and hides the composer; hasPreparedMessage is reset so the next
	/// ShowWall keeps it hidden.
	/// </summary>
	public void ButtonCancelMessageWall()
	{
		newWallText.text = string.Empty;
		hasPreparedMessage = false;
		wallnewMessageContainer.SetActive(false);
	}

	#endregion
	#region Friends

	[Header("Friends")]
	public Transform friendsContainer;
	public GameObject friendRowPrefab;
	/// <summary>
	/// Keyed by the friend's youtuber ID.
	/// </summary>
	Dictionary<int, UIMobileFriendBox> friendBoxes;


	/// <summary>
	/// Hides every cached row, then fills a row for each friend in the DAO list. Entries that are
	/// null or have no youtuber are skipped. Each Fill finishes before the next one starts.
	/// </summary>
	public IEnumerator LoadFriends()
	{
		if(friendBoxes == null)
		{
			friendBoxes = new Dictionary<int, UIMobileFriendBox>();
		}
		List<SocialNetworkFriend> friends = Game.instance.GetEngine().socialNetworkDAO.friendList;
		
		foreach(UIMobileFriendBox fbox in friendBoxes.Values)
		{
			if(fbox.gameObject.activeSelf) fbox.gameObject.SetActive(false);	
		}

		foreach(SocialNetworkFriend data in friends)
		{
			if(data == null || data.youtuber == null)
			{
				continue;
			}
			
			UIMobileFriendBox box = GetFriendBox(data.youtuber.GetID());
			Color32 colorRow = new Color32(231,230,230,255);
			if(!isPairRow)
			{
				colorRow = pijamaGray;
			}
			
			isPairRow = !isPairRow;
			
			yield return StartCoroutine(box.Fill(data.youtuber.GetID(), colorRow, false, null));
		}
		
		yield break;
	}
	
	public UIMobileFriendBox GetFriendBox(int idf)
	{
		if(friendBoxes.ContainsKey(idf))
		{
			return friendBoxes[idf];
		}
		else
		{
			GameObject obj = Instantiate(friendRowPrefab, Vector3.one, Quaternion.identity);
			obj.transform.SetParent(friendsContainer, false);
			
			UIMobileFriendBox box = obj.GetComponent<UIMobileFriendBox>();
			friendBoxes.Add(idf, box);
			return box;
		}
	}

	
	public void ShowFriends()
	{
		// While the game is loading, the panels are left unchanged.
		if(Game.instance.loading)
		{
			return;
		}


		HideAllScreens();
		friendsScreen.SetActive(true);
		StartCoroutine(LoadFriends());
	}

	#endregion
	#region Agenda

	[Header("Agenda")]
	public Transform agendaContainer;
	public GameObject agendaRowPrefab;
	/// <summary>
	/// Keyed by the agenda entry Id.
	/// </summary>
	Dictionary<int, UIMobileAgendaBox> agendaBoxes;
	public Text monthName;
	int agendaYear;
	
	/// <summary>
	/// Shows at most the entries returned by GetNextTen for the current day. Each row is placed at
	/// its list position and activated; rows not returned stay hidden.
	/// </summary>
	public void LoadAgenda()
	{
		if(agendaBoxes == null)
		{
			agendaBoxes = new Dictionary<int, UIMobileAgendaBox>();
		}
		else
		{
			foreach(UIMobileAgendaBox box in agendaBoxes.Values)
			{
				if(box.gameObject.activeSelf) box.gameObject.SetActive(false);	
			}
		}
		
		monthName.text = LocaleManager.getLiteral ("agenda_next_events_title");

		int index = 0;
		
		List<DAO.Agenda> agendas = Game.instance.GetEngine().agendaDAO.GetNextTen(Game.instance.GetEngine().current_day);

		foreach(DAO.Agenda data in agendas)
		{
			UIMobileAgendaBox box = GetAgendaBox((int)data.Id);
			box.Init(data);
			box.transform.SetSiblingIndex(index);
			box.gameObject.SetActive(true);
			index++;
		}
	}
	
	
	public void ShowAgenda()
	{
		HideAllScreens();
		// Resets the container's vertical offset so the list starts at the top.
		agendaContainer.localPosition = new Vector3 (agendaContainer.localPosition.x, 0, agendaContainer.localPosition.z);
		agendaScreen.SetActive(true);
		LoadAgenda();
	}


	public UIMobileAgendaBox GetAgendaBox(int ida)
	{
		if(agendaBoxes.ContainsKey(ida))
		{
			return agendaBoxes[ida];
		}
		else
		{
			GameObject obj = Instantiate(agendaRowPrefab, Vector3.one, Quaternion.identity);
			obj.transform.SetParent(agendaContainer, false);

			UIMobileAgendaBox box = obj.GetComponent<UIMobileAgendaBox>();
			// Every agenda row shares this one event-friends overlay.
			box.eventFriendsScreen = eventFriendsScreen;
			agendaBoxes.Add(ida, box);
			return box;
		}
	}

	/// <summary>
	/// Goes back one month, stopping at month 1 of year 0. January wraps to December of the
	/// previous year; for example, month 1 of year 2 becomes month 12 of year 1.
	/// </summary>
	public void ButtonAgendaPrevMonth()
	{
		if(agendaMonth == 1 && agendaYear == 0)
		{
			return;
		}
		agendaMonth--;
		if(agendaMonth < 1)
		{
			agendaMonth = 12;
			agendaYear --;
		}
		LoadAgenda();
	}
	
	/// <summary>
	/// December wraps to January and the year goes up by one.
	/// </summary>
	public void ButtonAgendaNextMonth()
	{

		agendaMonth++;
		if(agendaMonth > 12)
		{
			agendaMonth = 1;
			agendaYear ++;
		}
		LoadAgenda();
	}

	int agendaMonth = -1;
	#endregion
	#region Selfie

	public SelfieCamera selfieCam;

	/// <summary>
	/// Switches the first player into the selfie state, then refreshes the buttons and shows the
	/// selfie marker.
	/// </summary>
	public void LoadSelfie()
	{
		Debug.Log ("LoadSelfie");

		Game.instance.player[0].ChangeState(EPlayerStates.PS_Selfie);
		
		SetAllButtonsActive();

		selfieActive.SetActive(true);
	}

	/// <summary>
	/// Out closes the phone UI before the selfie state is entered, and the selfie panel is then
	/// activated.
	/// </summary>
	public void ShowSelfie()
	{
		Out(null);
		LoadSelfie();
		selfieScreen.SetActive(true);
	}


	#endregion

	/// <summary>
	/// Hides every panel, the event-friends overlay and all markers, then recomputes button
	/// availability. The wall requires MobileMuro. The selfie tab requires MobileSelfie or an
	/// active AbreSelfie tutorial objective. The notifications button is not touched here.
	/// </summary>
	public void HideAllScreens()
	{
		wallScreen.SetActive(false);
		friendsScreen.SetActive(false);
		agendaScreen.SetActive(false);
		selfieScreen.SetActive(false);
		notificationsScreen.SetActive(false);
		eventFriendsScreen.gameObject.SetActive(false);

		wallActive.SetActive(false);
		friendsActive.SetActive(false);
		agendaActive.SetActive(false);
		selfieActive.SetActive(false);
		notisActive.SetActive(false);
		
		if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MobileMuro))
		{
			wallButton.interactable = true;
		}
		else
		{
			wallButton.interactable = false;
			wallLock.SetActive(true);
		}
		
		friendsButton.interactable = true;
		agendaButton.interactable = true;
		
		if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MobileSelfie) ||
		   Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.AbreSelfie))
		{
			selfieButton.interactable = true;
		}
		else
		{
			selfieButton.interactable = false;
			selfieLock.SetActive(true);
		}
	}

	public void ButtonOpenWall()
	{
		// ShowWall goes through HideAllScreens, which resets the buttons and markers, so the
		// wall's marker and disabled button are set afterwards.
		ShowWall();

		SetAllButtonsActive();
		this.wallButton.interactable = false;
		this.wallActive.SetActive(true);
	}

	public void ButtonOpenFriends()
	{
		ShowFriends();

		SetAllButtonsActive();
		this.friendsButton.interactable = false;
		this.friendsActive.SetActive(true);
	}

	/// <summary>
	/// HideAllScreens leaves the notifications button alone, so it can be disabled before
	/// ShowNotifications runs.
	/// </summary>
	public void ButtonOpenNotifications()
	{
		SetAllButtonsActive();
		this.notificationsButton.interactable = false;
		ShowNotifications();
		this.notisActive.SetActive(true);
	}

	public void ButtonOpenAgenda()
	{
		SetAllButtonsActive();
		this.agendaButton.interactable = false;
		ShowAgenda();
		this.agendaActive.SetActive(true);
	}

	public void ButtonOpenSelfie()
	{
		ShowSelfie();
	}


	/// <summary>
	/// Uses the same gating rules as HideAllScreens and also re-enables the notifications button;
	/// it only adds lock overlays and never clears them.
	/// </summary>
	public void SetAllButtonsActive()
	{
		if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MobileMuro) )
		{
			wallButton.interactable = true;
		}
		else
		{
			wallButton.interactable = false;
			wallLock.SetActive(true);
		}
		
		friendsButton.interactable = true;
		agendaButton.interactable = true;

		TutorialManager tut = Engine.Get().tutorial;
		if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MobileSelfie) ||
		   tut.IsActiveObjective(TutorialState.EObjective.AbreSelfie)
		   )
		{
			selfieButton.interactable = true;
		}
		else
		{
			selfieButton.interactable = false;
			selfieLock.SetActive(true);
		}

		notificationsButton.interactable = true;
	}




	#region Hora
	[Header("Hora")]
	public Text textDate;
	public Text textTime;
	
	
	
	string literal_hora_short, literal_dia_short;

	/// <summary>
	/// current_day is a fractional day count. For example, 12.75 gives day 12 and 0.75 × 24 = 18,
	/// so the clock shows "18" followed by the hour literal. Nothing updates while the game is
	/// loading.
	/// </summary>
	void Update() {

		if(Game.instance.loading) return;

		int fecha = (int)Mathf.Floor( Game.instance.GetEngine().current_day );
		float hora = Game.instance.GetEngine().current_day- fecha;
		hora *=24;

		textTime.text = (int)Mathf.Floor(hora) +" "+literal_hora_short;
		textDate.text = LocaleManager.formatDate (Game.instance.GetEngine().current_day, "default");
	}
	#endregion

}
