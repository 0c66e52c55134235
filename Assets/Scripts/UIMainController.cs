using UnityEngine;

/// <summary>
/// Main menu: switches between its screens (menu, load game, options) and shows the confirmation
/// panel.
/// </summary>
public class UIMainController : MonoBehaviour {

	public enum MAIN_SCREEN {
		MAIN,
		LOAD,
		OPTIONS_MAIN,
		OPTIONS_GRAPHICS,
		OPTIONS_GAME,
		OPTIONS_CONTROL
	}

	public static UIMainController instance = null;

	public UIMain screenMain;
	public UIMainLoad screenLoad;
	public UIMainOptions screenOptions;
	public UIMainGraphicOptions screenGraphicOptions;
	public UIMainGameOptions screenGameOptions;
	public UIMainScreen screenControlOptions;
	public UIMenuConfirmation popupConfirmation;

	private UIMainScreen currentScreen = null;

	void Awake() {
		instance = this;
	}

	void Start() {
		screenLoad.gameObject.SetActive(false);
		screenOptions.gameObject.SetActive(false);
		screenGraphicOptions.gameObject.SetActive(false);
		screenGameOptions.gameObject.SetActive(false);
		screenControlOptions.gameObject.SetActive(false);
		popupConfirmation.gameObject.SetActive(false);
		UILoading.instance.HideLoading();
		ChangeScreen(MAIN_SCREEN.MAIN);
	}

	void OnDestroy() {
		if (instance == this)
			instance = null;
	}

	public UIMainScreen GetScreen(MAIN_SCREEN screen) {
		switch (screen) {
		case MAIN_SCREEN.LOAD: return screenLoad;
		case MAIN_SCREEN.OPTIONS_MAIN: return screenOptions;
		case MAIN_SCREEN.OPTIONS_GRAPHICS: return screenGraphicOptions;
		case MAIN_SCREEN.OPTIONS_GAME: return screenGameOptions;
		case MAIN_SCREEN.OPTIONS_CONTROL: return screenControlOptions;
		default: return screenMain;
		}
	}

	/// <summary>
	/// The current screen leaves and the new one is prepared (PreInit, Init) and comes in.
	/// </summary>
	public void ChangeScreen(MAIN_SCREEN screen) {
		if (currentScreen != null)
			currentScreen.Out();
		currentScreen = GetScreen(screen);
		currentScreen.PreInit();
		currentScreen.Init();
		currentScreen.In();
	}

	/// <summary>
	/// The three texts are locale keys.
	/// </summary>
	public void showPopupConfirmation(string title, string acceptBut, string cancelBut, UIMenuConfirmation.delegate_Result callback) {
		popupConfirmation.In(title, acceptBut, cancelBut, callback);
	}
}
