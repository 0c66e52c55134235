// Scene data of the video-making screens, as the interface holds them: the planning screen
// (popups[VideoPlanning]), the recording mini-game and the card game (screens the interface holds
// beside its popups), the editor that the computer's monitor copies (UIController.prefabUiEditor),
// the top panel of the video's steps, the result, comments and details screens, the promotion
// screens and the strike popup, the experience sparks and level-up notice and popup, the game's
// top bar and video cards, and the channel screen. A screen the interface already made is
// completed; one it lacks is made here, hidden. The fill gives every other field its object; set
// here is what it cannot guess: the editor's timeline (which holds only its clips and the
// separator), the templates the code copies, the rows it walks and the buttons' calls.
using UnityEditor.Events;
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
		// The workstation, webcam resolution and microphone filter and direction; Next opens the
		// name's popup, whose start makes the video.
		planning.dropPCGroups = Child<DropDownImproved>(planning.gameObject, "dropPCGroups");
		planning.dropPCGroups.onValueChanged.AddListener(v => planning.changedPCGroup());
		planning.dropResolution = Child<DropDownImproved>(planning.gameObject, "dropResolution");
		planning.dropResolution.onValueChanged.AddListener(v => planning.ChangedResolution());
		planning.dropMicFilter = Child<DropDownImproved>(planning.gameObject, "dropMicFilter");
		planning.dropMicFilter.onValueChanged.AddListener(v => planning.ChangedFilter());
		planning.dropMicRecording = Child<DropDownImproved>(planning.gameObject, "dropMicRecording");
		planning.dropMicRecording.onValueChanged.AddListener(v => planning.ChangedOrient());
		planning.goPopupName = Child<RectTransform>(planning.gameObject, "popupName").gameObject;
		planning.inputNameVideo = Child<InputField>(planning.goPopupName, "inputNameVideo");
		planning.buttonStart = Call(planning.goPopupName, "buttonStart", planning.StartVideoButton);
		planning.buttonNext = Call(planning.gameObject, "buttonNext", planning.ButtonNext);
		Call(planning.gameObject, "buttonClose", planning.ButtonClose);
		// Made by hand or by the collaborator: a side each, with its check mark and label.
		CustomToggle toggle = planning.toggle = Child<CustomToggle>(planning.gameObject, "toggleAutomatic");
		toggle.checkmarks = new[] { new GameObject("checkManual"), new GameObject("checkAutomatic") };
		foreach (GameObject check in toggle.checkmarks) check.transform.SetParent(toggle.transform, false);
		toggle.labels = VideoRows<Text>(toggle.gameObject, "label", 2);
		Call(toggle.gameObject, "button", toggle.OnButtonPress);

		// The recording mini-games: the puzzle, played with clicks on its tiles, and flappy (made
		// with the other mini-games).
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
		// The card game: the clip's animations (a played card's clip comes in, its match and
		// skill show, the process completes), the situations' row, the hand, the clip slots and
		// the four skill scores with the audience bars (five bands each) and target arrows.
		cards.anima = cards.gameObject.AddComponent<Animator>();
		cards.anima.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = System.Array.ConvertAll(new[] { "ClipIdle", "ClipIn", "ClipIconSuccess", "ClipIconError", "AnimNum", "ShowClipTransition", "SkillIconSuccess", "SkillIconError", "ProcessComplete" }, n => new AnimationClip { name = n }) };
		cards.situationsContainer = Child<RectTransform>(cards.gameObject, "situations");
		cards.cardsContainer = Child<HorizontalLayoutGroup>(cards.gameObject, "hand").transform;
		cards.clipContainer = Child<HorizontalLayoutGroup>(cards.gameObject, "clipSlots").transform;
		cards.clipBox = Clip(cards.gameObject, "clipBox");
		cards.clipBox.gameObject.SetActive(true);
		cards.clip_start_transform = cards.clipBox.GetComponent<RectTransform>();
		GameObject cardPrefabs = new GameObject("cardPrefabs");
		cardPrefabs.transform.SetParent(cards.transform, false);
		cardPrefabs.SetActive(false);
		cards.emptySlotPrefab = Child<Image>(cardPrefabs, "clipSlot").gameObject;
		UISituationBox situation = Child<UISituationBox>(cardPrefabs, "situation");
		situation.anim = situation.gameObject.AddComponent<Animator>();
		situation.skill_colors = new Color[5];
		situation.skill_icons = SkillArt();
		situation.types = SkillArt(4);
		cards.situationPrefab = situation.gameObject;
		// A card of the hand: its click plays it, and the end of its "AddCard" animation hands it
		// to the game (the animation's event).
		Button cardButton = Button(cardPrefabs, "card", null);
		UICardBox card = cardButton.gameObject.AddComponent<UICardBox>();
		UnityEventTools.AddPersistentListener(cardButton.onClick, card.CardClicked);
		card.gameObject.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "RenoveCard" }, Clip("AddCard", "EndCardDestroy") } };
		card.skillImageColor = VideoRows<Image>(card.gameObject, "skillColor", 2);
		card.skillColor = new Color[5];
		card.skillIcons = SkillArt();
		card.sections = SkillArt(4);
		cards.cardPrefab = card.gameObject;
		cards.totalScores = VideoRows<Text>(cards.gameObject, "score", 4);
		cards.barAnims = System.Array.ConvertAll(cards.totalScores, t => t.gameObject.AddComponent<Animator>());
		cards.bar1 = VideoRows<Image>(cards.gameObject, "barAge", 5);
		cards.bar2 = VideoRows<Image>(cards.gameObject, "barSex", 5);
		cards.bar3 = VideoRows<Image>(cards.gameObject, "barTone", 5);
		cards.bar4 = VideoRows<Image>(cards.gameObject, "barStyle", 5);
		RectTransform targets = Child<RectTransform>(cards.gameObject, "targets");
		cards.pos1 = Child<RectTransform>(targets.gameObject, "targetAge");
		cards.pos2 = Child<RectTransform>(targets.gameObject, "targetSex");
		cards.pos3 = Child<RectTransform>(targets.gameObject, "targetTone");
		cards.pos4 = Child<RectTransform>(targets.gameObject, "targetStyle");

		// The editor the monitor copies: clips to drop on the timeline, effects to drop on its slot.
		if (ui.prefabUiEditor == null)
		{
			GameObject prefabs = new GameObject("videoPrefabs");
			prefabs.transform.SetParent(ui.transform, false);
			prefabs.SetActive(false);
			ui.prefabUiEditor = Child<UIVideoEditor>(prefabs, "UIVideoEditor").gameObject;
		}
		UIVideoEditor editor = ui.prefabUiEditor.GetComponent<UIVideoEditor>();
		// The timeline takes the clips dropped on it (its slot), in the order of their drop points.
		VideoEditManager timeline = editor.editor = Child<RectTransform>(editor.gameObject, "timeline").gameObject.AddComponent<VideoEditManager>();
		timeline.gameObject.AddComponent<Slot>().videoManager = timeline;
		timeline.clipWidth = 100f;
		timeline.separator = new GameObject("Separator");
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
		ClipMaker clip = Clip(editor.gameObject, "clip");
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
			portrait.player = Figure(portrait.gameObject);
		}

		// The steps of the video on its way (planning, recording, editing) at the top, where the
		// bulbs fly to; it comes in and goes out on its triggers.
		UIPanelTopPasosVideo steps = Child<UIPanelTopPasosVideo>(canvas, "panelTopPasosVideo");
		steps.animator = steps.gameObject.AddComponent<Animator>();
		steps.animator.runtimeAnimatorController = new RuntimeAnimatorController { states = new[] { State("panel_top_out", null), State("panel_top_in", null) }, anyStateTransitions = new[] { On("in", "panel_top_in"), On("out", "panel_top_out") } };
		steps.steps = VideoRows<Image>(steps.gameObject, "step", 3);
		steps.step_titles = VideoRows<Text>(steps.gameObject, "stepTitle", 3);
		steps.name_titles = VideoRows<Text>(steps.gameObject, "nameTitle", 3);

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
		// A comment slides in and out (its animator); its face opens the commenter's profile.
		UIVideoDetailsComment comment = Child<UIVideoDetailsComment>(details.gameObject, "commentTemplate");
		comment.gameObject.AddComponent<Animator>();
		UnityEventTools.AddPersistentListener(Button(comment.gameObject, "buttonProfile", null).onClick, comment.verPerfil);
		details.prefabComment = comment.gameObject;
		details.prefabComment.SetActive(false);
		details.prefabGraphicBar = Child<Image>(details.gameObject, "barTemplate").gameObject;
		details.prefabGraphicBar.SetActive(false);

		UIPromocionar promo = VideoScreen<UIPromocionar>(ui, canvas, EPopup.Promocionar);
		promo.buttonPromo1 = Call(promo.gameObject, "buttonPromo1", () => promo.onButtonPromo(0));
		promo.buttonPromo2 = Call(promo.gameObject, "buttonPromo2", () => promo.onButtonPromo(1));
		promo.buttonPromo3 = Call(promo.gameObject, "buttonPromo3", () => promo.onButtonPromo(2));
		Call(promo.gameObject, "buttonClose", promo.OnButtonClose);

		// The experience sparks (the spawners of the house and the places are given them) fly
		// from the character to the bar; each spark is an animated copy of the template.
		UIExpParticlesFX exp = Child<RectTransform>(canvas, "uiExpParticles").gameObject.AddComponent<UIExpParticlesFX>();
		exp.originalPrefab = Child<RectTransform>(exp.gameObject, "spark").gameObject;
		exp.originalPrefab.AddComponent<Animator>();
		exp.originalPrefab.AddComponent<ParticleFX>();
		// The level-up notice (its button opens the popup) and the popup's reward slots, one
		// picture for each kind of reward.
		UIInfoLevelUp notice = Child<UIInfoLevelUp>(canvas, "uiInfoLevelUp");
		notice.objImage = Child<Image>(notice.gameObject, "image").gameObject;
		notice.btnLevelUp = Call(notice.gameObject, "buttonLevelUp", notice.NotificationClicked);
		UIGenericPopupLevelup levelup = ui.popLevelup = Child<UIGenericPopupLevelup>(canvas, "popLevelup");
		levelup.gameObject.SetActive(false);
		levelup.animator = levelup.gameObject.AddComponent<Animator>();
		levelup.content = Child<RectTransform>(levelup.gameObject, "content");
		levelup.list = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 8; i++)
		{
			UILevelUpItem slot = Child<UILevelUpItem>(levelup.content.gameObject, "reward" + i);
			slot.image = Child<Image>(slot.gameObject, "image");
			slot.textNum = Child<Text>(Child<Image>(slot.gameObject, "badge").gameObject, "number");
			levelup.list.Add(slot.gameObject);
		}
		levelup.listSprites = new System.Collections.Generic.List<Sprite>(SkillArt(System.Enum.GetValues(typeof(UIGenericPopup.Data.DataLevelUpItem.IconTypes)).Length));
		Call(levelup.gameObject, "buttonClose", levelup.ButtonClose);

		UIStrikeResolvePopup strike = ui.popup_resolve != null ? ui.popup_resolve : ui.popup_resolve = Child<UIStrikeResolvePopup>(canvas, "popup_resolve");
		strike.gameObject.SetActive(false);
		strike.button_leave = Call(strike.gameObject, "buttonLeave", strike.ButtonLeave);
		strike.button_delete_video = Call(strike.gameObject, "buttonDelete", strike.ButtonDelete);
		strike.button_pay = Call(strike.gameObject, "buttonPay", strike.ButtonPay);
		Child<Text>(strike.button_pay.gameObject, "Text");
		strike.button_network = Call(strike.gameObject, "buttonNetwork", strike.ButtonNetwork);
		ChannelScreen(ui, canvas);
	}

	// The channel: the top bar (totals, strikes alert, the button to the channel) and the channel
	// screen with a section for each channel and its tabs: summary (0), videos (1), ranking (2),
	// networks (3).
	static void ChannelScreen(UIController ui, GameObject canvas)
	{
		UIGame game = ui.uiGame = ui.uiGame ?? Child<UIGame>(ui.gameObject, "uiGame");
		game.goBoxRec = Child<Image>(game.gameObject, "boxRec").gameObject;
		UIRec rec = game.uiRec = Child<UIRec>(game.goBoxRec, "uiRec");
		rec.subscribers_status = VideoRows<Image>(rec.gameObject, "status", 4);
		rec.alert_strikes = Child<Image>(rec.gameObject, "alertStrikes").gameObject;
		rec.buttonPause = Call(rec.gameObject, "buttonPause", rec.TogglePause);
		Call(rec.gameObject, "buttonMyChannel", rec.OnMyChannelButtonClicked);

		// The cards of the videos on their way (the scene's calls, which the copies keep): the
		// strike to resolve, the promotion, the result; a chart bar and a comment face a day.
		UIGameBoxVideosControl cards = game.uiBoxVideos = Child<UIGameBoxVideosControl>(game.gameObject, "uiBoxVideos");
		cards.trContent = Child<VerticalLayoutGroup>(cards.gameObject, "content").transform;
		UIGameBoxVideo card = Child<UIGameBoxVideo>(cards.trContent.gameObject, "boxVideo");
		card.animBox = card.gameObject.AddComponent<Animator>();
		card.promoteButton = Button(card.gameObject, "buttonPromote", null);
		UnityEventTools.AddPersistentListener(card.promoteButton.onClick, card.OnPromote);
		card.goButtonResults = Button(card.gameObject, "buttonResults", null).gameObject;
		UnityEventTools.AddPersistentListener(card.goButtonResults.GetComponent<Button>().onClick, card.OnButtonViewResult);
		card.panelStrikedVideo = Child<Image>(card.gameObject, "panelStrike").gameObject;
		UnityEventTools.AddPersistentListener(Button(card.panelStrikedVideo, "buttonResolve", null).onClick, card.OnButtonResolveStrike);
		card.progress_bars = new System.Collections.Generic.List<Image>(VideoRows<Image>(card.gameObject, "barViews", 8));
		card.progress_bars_subscribers = new System.Collections.Generic.List<Image>(VideoRows<Image>(card.gameObject, "barSubscribers", 8));
		card.comments = VideoRows<Image>(card.gameObject, "comment", 5);
		// A published video's comments.
		card.moreDetails = Button(card.gameObject, "buttonMoreDetails", null);
		UnityEventTools.AddPersistentListener(card.moreDetails.onClick, card.ShowVideoCommentsOnly);
		cards.originalBoxVideo = card.gameObject;

		UIChannelScreen screen = VideoScreen<UIChannelScreen>(ui, canvas, EPopup.Channel);
		int types = System.Enum.GetValues(typeof(ChannelDAO.ChannelType)).Length;
		screen.channelSections = new GameObject[types];
		for (int i = 0; i < types; i++)
		{
			int section = i;
			GameObject button = screen.channelSections[i] = Call(screen.gameObject, "channel" + i, () => screen.OnButtonSectionClicked(section)).gameObject;
			Child<Text>(button, "Text");
			Child<Image>(button, "Selected");
		}
		Call(screen.gameObject, "buttonClose", screen.OnButtonClose);

		UIChannelScreenSectionInfo info = Child<UIChannelScreenSectionInfo>(screen.gameObject, "tabInfo");
		info.status_icons = SkillArt(4);
		info.rankingAlias = VideoRows<Text>(info.gameObject, "rankingAlias", 3);
		info.rankingChannel = VideoRows<Text>(info.gameObject, "rankingChannel", 3);
		info.rankingNumber = VideoRows<Text>(info.gameObject, "rankingNumber", 3);
		info.rankingAvatar = VideoRows<Image>(info.gameObject, "rankingAvatar", 3);
		// A strike's row: its video's title and the button that resolves it.
		info.strikeResolveButtons = new GameObject[3];
		info.strikeResolveVideoTitles = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			int strikeRow = i;
			info.strikeResolveButtons[i] = Call(info.gameObject, "buttonResolve" + i, () => info.ButtonResolveClicked(strikeRow)).gameObject;
			info.strikeResolveVideoTitles[i] = Child<Text>(info.strikeResolveButtons[i], "title");
		}
		info.network_icons = SkillArt(2);

		UIChannelScreenSectionVideos videos = Child<UIChannelScreenSectionVideos>(screen.gameObject, "tabVideos");
		videos.parent = screen;
		videos.videosContainer = Child<VerticalLayoutGroup>(videos.gameObject, "content").transform;
		// A video's card (the scene's calls, which its copies keep): its details, its strike.
		UIBoxVideo box = Child<UIBoxVideo>(videos.videosContainer.gameObject, "boxVideo");
		box.buttonVideo = Button(box.gameObject, "buttonVideo", null);
		UnityEventTools.AddPersistentListener(box.buttonVideo.onClick, box.OnVideoClick);
		box.strikeButton = Button(box.gameObject, "buttonStrike", null).gameObject;
		UnityEventTools.AddPersistentListener(box.strikeButton.GetComponent<Button>().onClick, box.OnStrikeButtonClick);
		box.gameObject.SetActive(false);
		videos.boxVideoPrefab = box.gameObject;

		UIChannelScreenSectionRanking ranking = Child<UIChannelScreenSectionRanking>(screen.gameObject, "tabRanking");
		ranking.rankingContainer = Child<VerticalLayoutGroup>(ranking.gameObject, "content").transform;
		UIBoxRanking row = Child<UIBoxRanking>(ranking.gameObject, "boxRanking");
		row.gameObject.AddComponent<Image>();
		row.network_icons = SkillArt(2);
		row.channelTypeSprites = SkillArt(types);
		UnityEventTools.AddPersistentListener(Button(row.gameObject, "buttonProfile", null).onClick, row.ButtonVerPerfil);
		row.gameObject.SetActive(false);
		ranking.boxRankingPrefab = row.gameObject;

		// The networks: the offers (a row each, with its join button) and, once joined, the
		// network's panel with its members (a row each) and its leave button; the two panels'
		// buttons.
		UIChannelScreenSectionNetwork network = Child<UIChannelScreenSectionNetwork>(screen.gameObject, "tabNetwork");
		network.panelList = Child<RectTransform>(network.gameObject, "panelList").gameObject;
		network.panelNetwork = Child<RectTransform>(network.gameObject, "panelNetwork").gameObject;
		network.panelListButton = Call(network.gameObject, "buttonList", () => network.FillPanel(true));
		network.panelNetworkButton = Call(network.gameObject, "buttonNetwork", () => network.FillPanel(false));
		network.network_icons = SkillArt(2);
		network.networksContainer = Child<VerticalLayoutGroup>(network.panelList, "content").transform;
		UIBoxNetwork offer = Child<UIBoxNetwork>(network.networksContainer.gameObject, "boxNetwork");
		offer.buttonJoin = Button(offer.gameObject, "buttonJoin", null);
		Child<Text>(offer.buttonJoin.gameObject, "Text");
		UnityEventTools.AddPersistentListener(offer.buttonJoin.onClick, offer.OnJoinButton);
		offer.gameObject.SetActive(false);
		network.boxNetworkPrefab = offer.gameObject;
		network.membersContainer = Child<VerticalLayoutGroup>(network.panelNetwork, "content").transform;
		network.boxMemberPrefab = Child<UIBoxMember>(network.membersContainer.gameObject, "boxMember").gameObject;
		network.boxMemberPrefab.SetActive(false);
		Call(network.panelNetwork, "buttonLeave", network.ButtonAbandonarNetwork);

		screen.tabs = new UIChannelScreenSection[] { info, videos, ranking, network };
		screen.tabsBackgrounds = new GameObject[screen.tabs.Length];
		screen.ButtonsTabs = new GameObject[screen.tabs.Length];
		for (int i = 0; i < screen.tabs.Length; i++)
		{
			int tab = i;
			screen.tabsBackgrounds[i] = Child<Image>(screen.gameObject, "tabBackground" + i).gameObject;
			screen.ButtonsTabs[i] = Child<Image>(screen.gameObject, "tabSelected" + i).gameObject;
			Call(screen.gameObject, "buttonTab" + i, () => screen.OnButtonTabClicked(tab));
		}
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

	// A figure that a portrait's camera films, dressed as each youtuber asks for: its customizer
	// with the body's animator and mesh combiner, over the skeleton.
	static GameObject Figure(GameObject parent)
	{
		GameObject player = new GameObject("figure");
		player.transform.SetParent(parent.transform, false);
		PlayerCustomizer figure = player.AddComponent<PlayerCustomizer>();
		figure.smc = Child<SkinnedMeshCombiner>(player, "root_smr");
		figure.smc.gameObject.AddComponent<Animator>();
		figure.animatorsBasic = new System.Collections.Generic.List<Animator>();
		figure.smc.originalRoot = Skeleton(Point(parent, "Bip001").gameObject);
		figure.smc.root = Skeleton(Point(figure.smc.gameObject, "Bip001").gameObject);
		return player;
	}

	// A clip, dragged in the editor: three cuts on each side (white, scene, black), under their
	// own holder; an icon and a colour a skill (script, acting, video, audio, edition).
	static ClipMaker Clip(GameObject parent, string name)
	{
		ClipMaker clip = Child<RectTransform>(parent, name).gameObject.AddComponent<ClipMaker>();
		clip.gameObject.AddComponent<DragHandler>();
		clip.gameObject.AddComponent<CanvasGroup>();
		clip.labels_in = VideoRows<Image>(Child<RectTransform>(clip.gameObject, "in").gameObject, "label", 3);
		clip.labels_out = VideoRows<Image>(Child<RectTransform>(clip.gameObject, "out").gameObject, "label", 3);
		clip.skillImageColor = VideoRows<Image>(clip.gameObject, "skillColor", 2);
		clip.skillIcons = SkillArt();
		clip.skillColor = new Color[5];
		clip.gameObject.SetActive(false);
		return clip;
	}

	static Button Call(GameObject parent, string name, UnityAction call)
	{
		return Button(parent, name, call);
	}

	static Sprite[] SkillArt(int count = 5)
	{
		Sprite[] art = new Sprite[count];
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
