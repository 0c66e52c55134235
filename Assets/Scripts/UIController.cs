using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's interface: the screens (popups, indexed by EPopup), the active one and the previous
/// one, and the generic popups, which are queued while another one is in view.
/// </summary>
public class UIController : MonoBehaviour
{
	/// <summary>
	/// Index of each screen in popups. Some code uses the numbers directly
	/// (CreateVideo 1, Shop 4, Events 5, VideoPlanning 15, InfoPC 20, InfoHouse 21, Mobile 23,
	/// GenericPopup 30).
	/// </summary>
	public enum EPopup
	{
		Stats,
		CreateVideo,
		Channel,
		Friends,
		Shop,
		Events,
		Food,
		Closet,
		Corses,
		CourseResults,
		ExamPreview,
		Work,
		WeeklyExpenses,
		CollectionGames,
		CollectionConsoles,
		VideoPlanning,
		Promocionar,
		SellItem,
		Options,
		TimeWait,
		InfoPC,
		InfoHouse,
		EventComplete,
		Mobile,
		Selfie,
		VideoDetails,
		VideoComments,
		VideoResult,
		Party,
		Promote,
		GenericPopup,
		Courses = Corses
	}

	// Names other files ask for the phone's screen by.
	public enum POPUPS { Mobile = EPopup.Mobile }
	public enum Popups { IPhoneWallpapper = EPopup.Mobile }

	public static UIController instance = null;

	public UIGenericScreen[] popups = new UIGenericScreen[(int)EPopup.GenericPopup + 1];
	public UIGenericScreen activePopup = null;
	public UIGenericScreen lastPopup = null;

	public UIGenericPopupHomo popHomo;
	public UIGenericPopupBi popBi;
	public UIGenericPopupInfo popInfo;
	public UIGenericPopupRival popRival;
	public UIGenericPopupLevelup popLevelup;
	public UIGenericPopupMarkExam popMarkExam;
	public UIGenericPopupRelationChange popRelation;
	public UIGenericPopupMiniHistoria popMiniHistoria;
	public UIGenericPopupMarketHomo popMarketHomo;
	public UIGenericPopupMarketBi popMarketBi;

	public UIMissionHover missionBrief;
	public UIVideoDetailsScreen videoDetails;
	public UIVideoComments videoComments;
	public UIVideoResult videoResult;
	public UIStrikeResolvePopup popup_resolve;

	public UITutorial tutorial;
	public UIGame uiGame;
	public Camera uiCamera;
	public Transform HoverContainer;

	public GameObject prefabUiEditor;
	public GameObject prefabUiWebShop;

	// the computer opens the shop or the editor when the player sits down
	public bool openStore = false;
	public bool openVideoEditor = false;

	private List<UIGenericPopup.Data> popupQueue = new List<UIGenericPopup.Data>();

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		// The next popup of the queue shows once none is left in view.
		if (popupQueue.Count > 0 && !IsTherePopupVisible())
		{
			UIGenericPopup.Data data = popupQueue[0];
			popupQueue.RemoveAt(0);
			Display(data);
		}
	}

	/// <summary>
	/// On loading a scene: no screens or popups open or queued.
	/// </summary>
	public void Reset()
	{
		popupQueue.Clear();
		foreach (UIGenericPopup p in GetGenericPopups())
		{
			if (p != null)
				p.OutSilent();
		}
		foreach (UIGenericScreen s in popups)
		{
			if (s != null)
				s.gameObject.SetActive(false);
		}
		activePopup = null;
		lastPopup = null;
		openStore = false;
		openVideoEditor = false;
	}

	#region Screens

	public void ShowScreen(EPopup popup)
	{
		Show(popups[(int)popup]);
	}

	/// <summary>
	/// The screen that was open (or none) becomes the previous one, which HideAndActiveLastScreen
	/// goes back to; the new one may change it as it fills.
	/// </summary>
	private void Show(UIGenericScreen screen)
	{
		UIGenericScreen previous = activePopup;
		if (previous != screen)
		{
			if (previous != null)
				previous.Out();
			lastPopup = previous;
		}
		activePopup = screen;
		screen.In();
	}

	public void HideScreen(EPopup popup)
	{
		UIGenericScreen screen = popups[(int)popup];
		if (screen.gameObject.activeSelf)
			screen.Out();
		if (activePopup == screen)
			activePopup = null;
	}

	/// <summary>
	/// Closes the active screen; with resetLast the previous one is forgotten too.
	/// </summary>
	public void HideActiveScreen(bool resetLast = true)
	{
		if (activePopup != null)
			activePopup.Out();
		activePopup = null;
		if (resetLast)
			lastPopup = null;
	}

	/// <summary>
	/// Closes the active screen and goes back to the previous one, if any.
	/// </summary>
	public void HideAndActiveLastScreen()
	{
		UIGenericScreen last = lastPopup;
		if (activePopup != null)
			activePopup.Out();
		activePopup = null;
		lastPopup = null;
		if (last != null)
		{
			activePopup = last;
			last.In();
		}
	}

	/// <summary>
	/// Activates every screen (so that they initialize during the loading).
	/// </summary>
	public void ShowAllScreens()
	{
		foreach (UIGenericScreen s in popups)
		{
			if (s != null)
				s.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Closes every screen but an open video result: the editor opens it on publishing, when the
	/// character leaves the computer and its monitor closes the screens.
	/// </summary>
	public void HideAllScreens()
	{
		UIGenericScreen keep = activePopup == videoResult ? videoResult : null;
		foreach (UIGenericScreen s in popups)
		{
			if (s != null && s.gameObject.activeSelf && s != keep)
				s.Out();
		}
		activePopup = keep;
		lastPopup = null;
	}

	public bool IsThereScreenVisible()
	{
		foreach (UIGenericScreen s in popups)
		{
			if (s != null && s.gameObject.activeInHierarchy)
				return true;
		}
		return false;
	}

	public bool IsThereSomePopupOrScreenVisible()
	{
		return IsTherePopupVisible() || IsThereScreenVisible();
	}

	public bool isMobileActive()
	{
		return popups[(int)EPopup.Mobile].gameObject.activeInHierarchy;
	}

	public void ShowMissionBrief(Story story)
	{
		missionBrief.FillStory(story, false);
		Show(missionBrief);
	}

	public void ShowVideoDetail(DAO.Video video)
	{
		videoDetails.video = video;
		Show(videoDetails);
	}

	public void ShowVideoComments(DAO.Video video)
	{
		videoComments.video = video;
		Show(videoComments);
	}

	public void ShowVideoResult(VideoMaker videoMaker)
	{
		UIVideoResult.videoMaker = videoMaker;
		Show(videoResult);
	}

	#endregion

	#region Generic popups

	private UIGenericPopup[] GetGenericPopups()
	{
		return new UIGenericPopup[] { popHomo, popBi, popInfo, popRival, popLevelup, popMarkExam, popRelation, popMiniHistoria, popMarketHomo, popMarketBi };
	}

	public bool IsTherePopupVisible()
	{
		foreach (UIGenericPopup p in GetGenericPopups())
		{
			if (p != null && p.isVisible)
				return true;
		}
		return false;
	}

	public bool IsTherePopupOrQueue()
	{
		return IsTherePopupVisible() || popupQueue.Count > 0;
	}

	public bool IsPopupQueued(UIGenericPopup.EType type)
	{
		return popupQueue.Exists(d => d.type == type);
	}

	public void HideAllPopups()
	{
		popupQueue.Clear();
		foreach (UIGenericPopup p in GetGenericPopups())
		{
			if (p != null && p.isVisible)
				p.Out(null);
		}
	}

	/// <summary>
	/// Shows the popup now or, if one is already in view, puts it in the queue.
	/// </summary>
	private void ShowPopup(UIGenericPopup.Data data)
	{
		if (IsTherePopupVisible())
			popupQueue.Add(data);
		else
			Display(data);
	}

	private void Display(UIGenericPopup.Data data)
	{
		switch (data.type)
		{
		case UIGenericPopup.EType.BI: popBi.Show(data); break;
		case UIGenericPopup.EType.INFO: popInfo.Show(data); break;
		case UIGenericPopup.EType.RIVAL: popRival.Show(data); break;
		case UIGenericPopup.EType.LEVELUP: popLevelup.Show(data); break;
		case UIGenericPopup.EType.EXAM: popMarkExam.Show(data); break;
		case UIGenericPopup.EType.RELATION_CHANGE: popRelation.Show(data); break;
		case UIGenericPopup.EType.MINI_HISTORIAS: popMiniHistoria.Show(data); break;
		case UIGenericPopup.EType.MARKET_HOMO: popMarketHomo.Show(data); break;
		case UIGenericPopup.EType.MARKET_BI: popMarketBi.Show(data); break;
		default: popHomo.Show(data); break;
		}
	}

	public void ShowGenericPopupHomo(string title, string des, Sprite sprite, UIGenericPopup.delegate_Result genericPopupCallback = null, float duration = 8f)
	{
		ShowPopup(new UIGenericPopup.Data(title, des, UIGenericPopup.EType.HOMO, sprite, genericPopupCallback, duration));
	}

	public void ShowGenericPopupBi(string title, string des, Sprite sprite, UIGenericPopup.delegate_Result callback)
	{
		ShowPopup(new UIGenericPopup.Data(title, des, UIGenericPopup.EType.BI, sprite, callback));
	}

	/// <summary>
	/// One-button popup with the portrait of the youtuber speaking.
	/// </summary>
	public void ShowGenericPopupHomoYoutuber(string title, string des, YoutuberController youtuber, UIGenericPopup.delegate_Result callback = null)
	{
		ShowPopup(new UIGenericPopup.Data(UIGenericPopup.EType.RIVAL, title, des, youtuber, callback));
	}

	public void ShowGenericPopupRival(string title, string des, YoutuberController youtuber, UIGenericPopup.delegate_Result callback)
	{
		ShowPopup(new UIGenericPopup.Data(UIGenericPopup.EType.RIVAL, title, des, youtuber, callback));
	}

	/// <summary>
	/// Black-market offer: the message above, the mission's name below.
	/// </summary>
	public void ShowGenericPopupSuperHomoYoutuber(string title, string missionName, string message, Sprite spriteItem, YoutuberController youtuber)
	{
		Game.instance.youtubeGen.GetPhoto(youtuber, (Sprite face, Object d) => {
			UIGenericPopup.Data data = new UIGenericPopup.Data(title, message, missionName, string.Empty, UIGenericPopup.EType.MARKET_HOMO, face, spriteItem, null);
			data.youtuber = youtuber;
			ShowPopup(data);
		});
	}

	/// <summary>
	/// Black-market offer with a price on the accept button.
	/// </summary>
	public void ShowGenericPopupSuperBiYoutuber(string title, string missionName, string message, string price, Sprite spriteItem, YoutuberController youtuber, UIGenericPopup.delegate_Result callback)
	{
		Game.instance.youtubeGen.GetPhoto(youtuber, (Sprite face, Object d) => {
			UIGenericPopup.Data data = new UIGenericPopup.Data(title, message, missionName, price, UIGenericPopup.EType.MARKET_BI, face, spriteItem, callback);
			data.youtuber = youtuber;
			ShowPopup(data);
		});
	}

	public void ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint keyPoint)
	{
		ShowPopup(new UIGenericPopup.Data(keyPoint.ToString(), string.Empty, UIGenericPopup.EType.INFO, null, null));
	}

	public void ShowPopupLevelup(long level, string message, UIGenericPopup.Data.DataLevelUpItem[] items)
	{
		ShowPopup(new UIGenericPopup.Data(message, UIGenericPopup.EType.LEVELUP, (int)level, items, null));
	}

	public void ShowPopupMark(int mark, UIGenericPopup.delegate_Result callback)
	{
		ShowPopup(new UIGenericPopup.Data(mark, callback));
	}

	public void ShowPopupRelation(string des, Sprite sprite, bool isIncrease, FriendData.EFriendRelation relationFrom, FriendData.EFriendRelation relationTo, string namenpc, UIGenericPopup.delegate_Result callback)
	{
		ShowPopup(new UIGenericPopup.Data(string.Empty, des, UIGenericPopup.EType.RELATION_CHANGE, sprite, (int)relationFrom, (int)relationTo, isIncrease, namenpc, callback));
	}

	public void ShowMiniHistoria(string title, string question, string textOk, string textNo, Sprite sprite, UIGenericPopup.delegate_Result callback)
	{
		ShowPopup(new UIGenericPopup.Data(UIGenericPopup.EType.MINI_HISTORIAS, title, question, textOk, textNo, sprite, callback));
	}

	/// <summary>
	/// The answer shows in the same popup as the question.
	/// </summary>
	public void ShowMiniHistoriaResult(DAO.Mini_historia historia, string result, bool positive)
	{
		popMiniHistoria.Response(historia, result, positive);
	}

	/// <summary>
	/// Leave for the main menu, after confirming it.
	/// </summary>
	public void ShowExitPopup()
	{
		GetOldMeFace((Sprite s, Object data) => {
			ShowGenericPopupBi(LocaleManager.getLiteral("_confirm_exit"), string.Empty, s, (bool ok) => {
				if (ok)
					Loader.LoadScene("main");
			});
		});
	}

	/// <summary>
	/// Game over for not paying the expenses: back to the main menu.
	/// </summary>
	public void ShowGameOver()
	{
		popupQueue.Clear();
		GetOldMeFace((Sprite s, Object data) => {
			ShowGenericPopupHomo(LocaleManager.getLiteral("_game_over_title"), LocaleManager.getLiteral("_game_over_desc"), s, (bool ok) => {
				Loader.LoadScene("main");
			}, -1);
		});
	}

	#endregion

	#region Faces

	/// <summary>
	/// Photo of the narrative's friend.
	/// </summary>
	public void GetFriendFace(GenerateYoutubers.OnComplete callback)
	{
		Game.instance.youtubeGen.GetPhoto(Narrativa.GetYoutuberController(), callback);
	}

	/// <summary>
	/// Photo of the future self.
	/// </summary>
	public void GetOldMeFace(GenerateYoutubers.OnComplete callback)
	{
		Game.instance.youtubeGen.GetPhoto(Narrativa.GetOldMeController(), callback);
	}

	public void GetPersonRender(YoutuberController youtuber, RealtimeCharacterGenerator.OnComplete callback)
	{
		RealtimeCharacterGenerator.Instance.GetRT(youtuber, callback);
	}

	public void ReleasePersonRender(int id)
	{
		RealtimeCharacterGenerator.Instance.Release(id);
	}

	#endregion
}
