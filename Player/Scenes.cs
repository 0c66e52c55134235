// Scene data: the scenes are not files here, so each scene the code loads by name is registered
// with a small method that creates its root objects holding the project's own components, as the
// scene file would. The engine then fills every other serialized field (EngineHost's scene fill).
// What a scene file also holds and the fill cannot guess is set here: objects a script reads
// with GetComponent, arrays the scripts walk, and the buttons' click calls.
// The order is the build order: scene 0 starts, and CommonClon shows its children only in the
// scenes built after "main" (the house and the event places).
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		SceneManager.Register("start", Start);
		SceneManager.Register("splashscreen", Splashscreen);
		SceneManager.Register("Intro Cinematic 2", IntroCinematic);
		SceneManager.Register("characterCreation", CharacterCreationScene);
		SceneManager.Register("main", MainMenu);
		for (int i = 0; i < 6; i++)
		{
			int house = i;
			SceneManager.Register("habitacio_marc_house" + i, () => House(house));
		}
		foreach (string place in new[] { "cinema", "discoteca", "sala_actes", "convenciones1", "convenciones2", "convenciones3", "Cinematica Boda", "barco", "Photocall", "Photocall Eventos" })
		{
			string name = place;
			SceneManager.Register(name, () => EventPlace(name));
		}
		SceneManager.Register("developer", Developer);
	}

	// Scene 0: applies the saved settings and goes on to the splash screen.
	static void Start()
	{
		Root<SceneQualtyChanger>("SceneQualtyChanger");
	}

	// The splash opens the database and goes to the menu; the loading screen, the cursor (with
	// the sound and the analytics tracker) and the database stay for the whole game.
	static void Splashscreen()
	{
		Root<Splashscreen>("Splashscreen");
		Root<SqliteDatabase>("SqliteDatabase");
		GameCursor cursor = Root<GameCursor>("GameCursor");
		Child<SoundManager>(cursor.gameObject, "SoundManager");
		Child<Tracker>(cursor.gameObject, "Tracker");
		UILoading loading = Root<UILoading>("UILoading");
		loading.screen = Child<UILoadingScreen>(loading.gameObject, "screen");
		loading.progressBar = Child<Image>(loading.screen.gameObject, "progressBar");
		loading.textPercent = Child<Text>(loading.screen.gameObject, "textPercent");
		Root<EventSystem>("EventSystem");
	}

	static void IntroCinematic()
	{
		Root<IntroCinematicController>("IntroCinematic");
	}

	// The main menu's screens and confirmation popup, and CommonClon with what lives on through
	// the game (its children show only in the scenes after this one).
	static void MainMenu()
	{
		UIMainController menu = Root<UIMainController>("MainMenu");
		GameObject canvas = menu.gameObject;

		UIMain main = MenuScreen<UIMain>(canvas, "screenMain");
		main.buttonContinue = Button(main.gameObject, "buttonContinue", main.OnButtonContinueClicked, "_main_continue");
		main.buttonNew = Button(main.gameObject, "buttonNew", main.OnButtonNewClicked, "_main_new_game");
		main.buttonLoad = Button(main.gameObject, "buttonLoad", main.OnButtonLoadClicked, "_main_load");
		Button(main.gameObject, "buttonOptions", main.OnButtonOptionsClicked, "_main_options");
		Button(main.gameObject, "buttonQuit", main.OnButtonQuitClicked, "_main_exit");
		menu.screenMain = main;

		UIMainLoad load = MenuScreen<UIMainLoad>(canvas, "screenLoad");
		load.uiSlots = new UIMainPanelSlot[4];
		for (int i = 0; i < load.uiSlots.Length; i++)
		{
			UIMainPanelSlot slot = Child<UIMainPanelSlot>(load.gameObject, "slot" + i);
			slot.slot = i;
			slot.buttonLoad = Button(slot.gameObject, "buttonLoad", slot.OnButtonLoadClicked, "_button_load");
			slot.buttonDelete = Button(slot.gameObject, "buttonDelete", slot.OnButtonDeleteClicked, "_button_delete");
			load.uiSlots[i] = slot;
		}
		Button(load.gameObject, "buttonBack", load.OnButtonBackClicked, "_button_back");
		menu.screenLoad = load;

		UIMainOptions options = MenuScreen<UIMainOptions>(canvas, "screenOptions");
		Button(options.gameObject, "buttonGame", options.ButtonGame, "_options_game");
		Button(options.gameObject, "buttonGraphics", options.ButtonGraphics, "_options_graphics");
		Button(options.gameObject, "buttonControls", options.ButtonControls, "_options_controls");
		Button(options.gameObject, "buttonBack", options.OnButtonBack, "_button_back");
		menu.screenOptions = options;

		UIMainGameOptions game = GameOptions(MenuScreen<UIMainGameOptions>(canvas, "screenGameOptions"));
		Button(game.gameObject, "buttonBack", game.OnButtonBack, "_button_back");
		menu.screenGameOptions = game;

		UIMainGraphicOptions graphics = MenuScreen<UIMainGraphicOptions>(canvas, "screenGraphicOptions");
		graphics.buttonApply = Button(graphics.gameObject, "buttonApply", graphics.OnApplyButton, "_button_apply");
		graphics.dropdownRes = Child<Dropdown>(graphics.gameObject, "dropdownRes");
		graphics.dropdownRes.onValueChanged.AddListener(graphics.ResolutionChanged);
		// The quality levels, lighting and shadows offered, as locale keys the screen translates.
		graphics.dropdownGraphics = Options(graphics.gameObject, "dropdownGraphics", "_quality_", 6);
		graphics.dropdownLighting = Options(graphics.gameObject, "dropdownLighting", "_lighting_", 2);
		graphics.dropdownShadows = Options(graphics.gameObject, "dropdownShadows", "_shadows_", 3);
		foreach (Dropdown d in new[] { graphics.dropdownGraphics, graphics.dropdownLighting, graphics.dropdownShadows })
			d.onValueChanged.AddListener(v => graphics.OnSomethingchanged());
		graphics.labelAttributeShadows = Child<Text>(graphics.dropdownShadows.gameObject, "label");
		graphics.toggleWindowed = Child<Toggle>(graphics.gameObject, "toggleWindowed");
		graphics.toggleSync = Child<Toggle>(graphics.gameObject, "toggleSync");
		graphics.toggleAniso = Child<Toggle>(graphics.gameObject, "toggleAniso");
		// The post-processing effects: antialiasing, bloom, ambient occlusion.
		graphics.togglePostProcessings = new[] { Child<Toggle>(graphics.gameObject, "toggleFXAA"), Child<Toggle>(graphics.gameObject, "toggleBloom"), Child<Toggle>(graphics.gameObject, "toggleSSAO") };
		foreach (Toggle t in new[] { graphics.toggleWindowed, graphics.toggleSync, graphics.toggleAniso }.Concat(graphics.togglePostProcessings))
			t.onValueChanged.AddListener(v => graphics.OnSomethingchanged());
		Button(graphics.gameObject, "buttonBack", graphics.OnBackButton, "_button_back");
		menu.screenGraphicOptions = graphics;

		UIMainScreen controls = MenuScreen<UIMainScreen>(canvas, "screenControlOptions");
		Button(controls.gameObject, "buttonBack", main.OnButtonOptionsClicked, "_button_back");
		menu.screenControlOptions = controls;

		UIMenuConfirmation popup = Child<UIMenuConfirmation>(canvas, "popupConfirmation");
		popup.acceptBut = Child<Text>(Button(popup.gameObject, "buttonAccept", popup.OnButtonAccept).gameObject, "acceptBut");
		popup.cancelBut = Child<Text>(Button(popup.gameObject, "buttonCancel", popup.OnButtonCancel).gameObject, "cancelBut");
		menu.popupConfirmation = popup;

		// The game's interface (UIController, whose screens are its children) and the game itself
		// wait here, hidden, for the house.
		CommonClon common = Root<CommonClon>("CommonClon");
		common.gameObject.AddComponent<UIController>();
		Child<EventSystem>(common.gameObject, "EventSystem");
		Child<SqliteDatabase>(common.gameObject, "SqliteDatabase");
		Child<Game>(common.gameObject, "Game");
		Child<RealtimeCharacterGenerator>(common.gameObject, "RealtimeCharacterGenerator");
		Interface(common);
	}

	// A menu screen plays its "in" and "out" animations, whose ends call back the screen (the
	// clips' animation events): "in" tells it has come in, "out" hides it.
	static T MenuScreen<T>(GameObject parent, string name) where T : UIMainScreen
	{
		T screen = Child<T>(parent, name);
		Animator animator = screen.gameObject.AddComponent<Animator>();
		animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { Clip("in", "OnAnimationFinish_In"), Clip("out", "OnAnimationFinish_DisableImmediately") } };
		return screen;
	}

	static AnimationClip Clip(string name, string endCall)
	{
		return new AnimationClip { name = name, events = new[] { new AnimationEvent { functionName = endCall, time = 1f } } };
	}

	// The game options (the volumes and the language), of the menu's screen and of the game's
	// options screen.
	static UIMainGameOptions GameOptions(UIMainGameOptions game)
	{
		game.sliderGeneral = Child<Slider>(game.gameObject, "sliderGeneral");
		game.sliderGeneral.onValueChanged.AddListener(v => game.OnSliderGeneralChanged());
		game.sliderMusic = Child<Slider>(game.gameObject, "sliderMusic");
		game.sliderMusic.onValueChanged.AddListener(v => game.OnSliderMusicChanged());
		game.sliderEffects = Child<Slider>(game.gameObject, "sliderEffects");
		game.sliderEffects.onValueChanged.AddListener(v => game.OnSliderEffectChanged());
		game.dropLanguage = Child<Dropdown>(game.gameObject, "dropLanguage");
		game.dropLanguage.onValueChanged.AddListener(v => game.OnLanguageChanged());
		return game;
	}

	// A dropdown whose options are the locale keys prefix0, prefix1...
	static Dropdown Options(GameObject parent, string name, string prefix, int count)
	{
		Dropdown dropdown = Child<Dropdown>(parent, name);
		for (int i = 0; i < count; i++) dropdown.options.Add(new Dropdown.OptionData(prefix + i));
		return dropdown;
	}

	// --- helpers: objects as a scene file holds them ---

	public static T Root<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	// A button with its image, whose click calls the given method, and with a label that shows
	// the text of a locale key when one is given.
	public static Button Button(GameObject parent, string name, UnityAction onClick, string label = null)
	{
		Image image = Child<Image>(parent, name);
		Button button = image.gameObject.AddComponent<Button>();
		button.targetGraphic = image;
		if (onClick != null) button.onClick.AddListener(onClick);
		if (label != null)
		{
			Text text = Child<Text>(button.gameObject, "label");
			text.text = label;
			text.gameObject.AddComponent<LocaleTextReplacer>();
		}
		return button;
	}
}
