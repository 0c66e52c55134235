// Scene data of the video-making screens, as the interface holds them: the planning screen
// (popups[VideoPlanning]), the recording mini-game and the card game (screens the interface holds
// beside its popups), the editor that the computer's monitor copies (UIController.prefabUiEditor),
// the result, comments and details screens, the promotion screens and the strike popup. A screen
// the interface already made is completed; one it lacks is made here, hidden. The fill gives every
// other field its object; set here is what it cannot guess: the editor's timeline (which holds only
// its clips and the separator), the templates the code copies, the rows it walks and the buttons'
// calls.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EPopup = UIController.EPopup;

public static partial class Scenes
{
	public static void VideoScreens(UIController ui)
	{
		GameObject canvas = ui.popups[(int)EPopup.Stats] != null ? ui.popups[(int)EPopup.Stats].transform.parent.gameObject : ui.gameObject;

		UIVideoCreativity planning = VideoScreen<UIVideoCreativity>(ui, canvas, EPopup.VideoPlanning);
		planning.buttonStart = Call(planning.gameObject, "buttonStart", planning.StartVideoButton);
		planning.buttonNext = Call(planning.gameObject, "buttonNext", planning.ButtonNext);
		Call(planning.gameObject, "buttonClose", planning.ButtonClose);
		// Made by hand or by the collaborator: a side each, with its check mark and label.
		CustomToggle toggle = planning.toggle = Child<CustomToggle>(planning.gameObject, "toggleAutomatic");
		toggle.checkmarks = new[] { new GameObject("checkManual"), new GameObject("checkAutomatic") };
		foreach (GameObject check in toggle.checkmarks) check.transform.SetParent(toggle.transform, false);
		toggle.labels = VideoRows<Text>(toggle.gameObject, "label", 2);
		Call(toggle.gameObject, "button", toggle.OnButtonPress);

		// The recording mini-game: the puzzle, played with clicks on its tiles.
		UIVideoMiniGame mini = Child<UIVideoMiniGame>(canvas, "UIVideoMiniGame");
		mini.gameObject.SetActive(false);
		mini.lifes = new[] { Child<Image>(mini.gameObject, "life0"), Child<Image>(mini.gameObject, "life1"), Child<Image>(mini.gameObject, "life2"), Child<Image>(mini.gameObject, "life3") };
		mini.startGameTelon = Child<Image>(mini.gameObject, "startGameTelon").gameObject;
		Call(mini.startGameTelon, "buttonStart", mini.ButtonStartGame);
		mini.endGameTelon = Child<Image>(mini.gameObject, "endGameTelon").gameObject;
		Call(mini.endGameTelon, "buttonContinue", mini.ButtonQuitMinigame);
		mini.miniGameParent = Child<RectTransform>(mini.gameObject, "miniGameParent");
		MiniGamePuzzle puzzle = Child<MiniGamePuzzle>(mini.gameObject, "puzzle");
		puzzle.gameObject.SetActive(false);
		puzzle.board = Child<RectTransform>(puzzle.gameObject, "board");
		puzzle.tilePrefab = Button(puzzle.gameObject, "tile", null, "");
		puzzle.tilePrefab.gameObject.SetActive(false);
		mini.miniGames = new System.Collections.Generic.List<MiniGameAbstract> { puzzle };
		MiniGames(canvas, mini);

		UIVideoCardsGame cards = Child<UIVideoCardsGame>(canvas, "UIVideoCardsGame");
		cards.gameObject.SetActive(false);
		cards.nextButton = Call(cards.gameObject, "buttonNext", cards.ButtonNext);
		Call(cards.gameObject, "buttonClose", cards.ButtonClose);

		// The editor the monitor copies: clips to drop on the timeline, effects to drop on its slot.
		if (ui.prefabUiEditor == null)
		{
			GameObject prefabs = new GameObject("videoPrefabs");
			prefabs.transform.SetParent(ui.transform, false);
			prefabs.SetActive(false);
			ui.prefabUiEditor = Child<UIVideoEditor>(prefabs, "UIVideoEditor").gameObject;
		}
		UIVideoEditor editor = ui.prefabUiEditor.GetComponent<UIVideoEditor>();
		VideoEditManager timeline = editor.editor = Child<VideoEditManager>(editor.gameObject, "timeline");
		timeline.clipWidth = 100f;
		timeline.separator = new GameObject("separator");
		timeline.separator.transform.SetParent(timeline.transform, false);
		timeline.render_points = Child<Text>(editor.gameObject, "renderPoints");
		timeline.render_points_bar = Child<Image>(editor.gameObject, "renderPointsBar");
		timeline.render_time = Child<Text>(editor.gameObject, "renderTime");
		timeline.upload_time = Child<Text>(editor.gameObject, "uploadTime");
		timeline.effectsSlot = Child<RectTransform>(editor.gameObject, "effectsSlot");
		GameObject[] tutorial = new GameObject[4];
		for (int i = 0; i < tutorial.Length; i++) (tutorial[i] = new GameObject("panelTutorial" + (i + 1))).transform.SetParent(editor.transform, false);
		timeline.panelTutorial1 = tutorial[0];
		timeline.panelTutorial2 = tutorial[1];
		timeline.panelTutorial3 = tutorial[2];
		timeline.panelTutorial4 = tutorial[3];
		timeline.publish_button = editor.publishButton = Call(editor.gameObject, "buttonPublish", editor.OnPublishButton);
		Call(editor.gameObject, "buttonClose", editor.closeButton);
		editor.clipsContainer = Child<RectTransform>(editor.gameObject, "clips");
		editor.effectsContainer = Child<RectTransform>(editor.gameObject, "effects").gameObject;
		ClipMaker clip = Child<ClipMaker>(editor.gameObject, "clip");
		clip.gameObject.AddComponent<DragHandler>();
		// Three cuts on each side (white, scene, black), under their own holder; an icon and a
		// colour a skill (script, acting, video, audio, edition).
		clip.labels_in = VideoRows<Image>(Child<RectTransform>(clip.gameObject, "in").gameObject, "label", 3);
		clip.labels_out = VideoRows<Image>(Child<RectTransform>(clip.gameObject, "out").gameObject, "label", 3);
		clip.skillImageColor = VideoRows<Image>(clip.gameObject, "skillColor", 2);
		clip.skillIcons = SkillArt();
		clip.skillColor = new Color[5];
		clip.gameObject.SetActive(false);
		editor.defaultClip = clip.gameObject;
		UIVideoEditorEffectsItem effect = Button(editor.gameObject, "effect", null).gameObject.AddComponent<UIVideoEditorEffectsItem>();
		effect.gameObject.AddComponent<DragHandler>();
		effect.skillIcons = SkillArt();
		effect.skillColor = new Color[5];
		effect.GetComponent<Button>().onClick.AddListener(effect.ButtonClick);
		effect.gameObject.SetActive(false);
		editor.effectsItemsPrefab = effect.gameObject;

		// The video covers' generator, made from its resource prefab on the first cover.
		GameObject covers = Resources.AddPrefab("Prefabs/VideoCaratulaGenerator");
		covers.AddComponent<Camera>();
		covers.AddComponent<VideoCaratulaGenerator>();
		EngineHost.FillSerializedFields(covers);

		// The portraits of the youtubers (the comments' and popups' faces): a figure, dressed as
		// each youtuber asked for, that the instance's camera films.
		RealtimeCharacterGenerator studio = ui.GetComponentInChildren<RealtimeCharacterGenerator>(true);
		if (studio != null)
		{
			RealtimeCharacterInstance portrait = studio.prefabInstance = Child<RealtimeCharacterInstance>(studio.gameObject, "instance");
			portrait.camera = Child<Camera>(portrait.gameObject, "camera");
			portrait.player = new GameObject("figure");
			portrait.player.transform.SetParent(portrait.transform, false);
			PlayerCustomizer figure = portrait.player.AddComponent<PlayerCustomizer>();
			figure.smc = Child<SkinnedMeshCombiner>(portrait.player, "root_smr");
			figure.smc.gameObject.AddComponent<Animator>();
			figure.animatorsBasic = new System.Collections.Generic.List<Animator>();
			figure.smc.originalRoot = Skeleton(Point(portrait.gameObject, "Bip001").gameObject);
			figure.smc.root = Skeleton(Point(figure.smc.gameObject, "Bip001").gameObject);
		}

		UIVideoResult result = ui.videoResult = VideoScreen<UIVideoResult>(ui, canvas, EPopup.VideoResult);
		result.goButtonPublish = Call(result.gameObject, "buttonPublish", result.publishButton).gameObject;
		result.goButtonCancel = Call(result.gameObject, "buttonClose", result.OnButtonClose).gameObject;

		UIVideoComments comments = ui.videoComments = VideoScreen<UIVideoComments>(ui, canvas, EPopup.VideoComments);
		comments.commentRows = VideoRows<UICommentBox>(comments.gameObject, "comment", 5);
		comments.buttonobject = Call(comments.gameObject, "buttonClose", comments.OnButtonClose).gameObject;

		UIVideoDetailsScreen details = ui.videoDetails = VideoScreen<UIVideoDetailsScreen>(ui, canvas, EPopup.VideoDetails);
		Call(details.gameObject, "buttonClose", details.OnButtonClose);
		Call(details.gameObject, "buttonNextComment", details.OnButtonNextComment);
		Call(details.gameObject, "buttonPrevComment", details.OnButtonPrevComment);
		details.prefabComment = Child<UIVideoDetailsComment>(details.gameObject, "commentTemplate").gameObject;
		details.prefabComment.SetActive(false);
		details.prefabGraphicBar = Child<Image>(details.gameObject, "barTemplate").gameObject;
		details.prefabGraphicBar.SetActive(false);

		UIPromocionar promo = VideoScreen<UIPromocionar>(ui, canvas, EPopup.Promocionar);
		promo.buttonPromo1 = Call(promo.gameObject, "buttonPromo1", () => promo.onButtonPromo(0));
		promo.buttonPromo2 = Call(promo.gameObject, "buttonPromo2", () => promo.onButtonPromo(1));
		promo.buttonPromo3 = Call(promo.gameObject, "buttonPromo3", () => promo.onButtonPromo(2));
		Call(promo.gameObject, "buttonClose", promo.OnButtonClose);

		UIStrikeResolvePopup strike = ui.popup_resolve != null ? ui.popup_resolve : ui.popup_resolve = Child<UIStrikeResolvePopup>(canvas, "popup_resolve");
		strike.gameObject.SetActive(false);
		Call(strike.gameObject, "buttonLeave", strike.ButtonLeave);
		Call(strike.gameObject, "buttonDelete", strike.ButtonDelete);
		Call(strike.gameObject, "buttonPay", strike.ButtonPay);
		Call(strike.gameObject, "buttonNetwork", strike.ButtonNetwork);
	}

	// A screen of UIController at its place in popups: the interface's, or a new one, hidden.
	static T VideoScreen<T>(UIController ui, GameObject canvas, EPopup popup) where T : UIGenericScreen
	{
		T screen = ui.popups[(int)popup] as T;
		if (screen == null)
		{
			screen = Child<T>(canvas, popup.ToString());
			ui.popups[(int)popup] = screen;
			screen.gameObject.SetActive(false);
		}
		return screen;
	}

	static Button Call(GameObject parent, string name, UnityAction call)
	{
		return Button(parent, name, call);
	}

	static Sprite[] SkillArt()
	{
		Sprite[] art = new Sprite[5];
		for (int i = 0; i < art.Length; i++) art[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
		return art;
	}

	static T[] VideoRows<T>(GameObject parent, string name, int count) where T : Component
	{
		T[] rows = new T[count];
		for (int i = 0; i < count; i++) rows[i] = Child<T>(parent, name + i);
		return rows;
	}
}
