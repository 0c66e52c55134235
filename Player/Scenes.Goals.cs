// Scene data of the interface's goal parts, which the interface builder calls with UIController,
// its canvas and the holder of its prefabs: the opening tutorial's overlay (UITutorial) with the
// slots its lessons use (a tooltip, an objective box with its objective template and a hint box
// for each lesson slot, id 1 and 2, and the third tooltip ShowTooltip clamps to) and its popup
// with the OK button, the old me's picture in both and the lessons' highlight frames; the panel
// of missions, life objectives, stories and narrative objectives
// (UILifeObjectives: a tab each, rows of title, progress, check, details and claim buttons) and
// the mission details it opens (UIMissionHover, UIController's missionBrief). The fill gives
// every other field its object. Also the exam's mark popup (UIGenericPopupMarkExam) with its
// envelope and close button, and the notices' popups: the animators of the one- and two-button
// popups and the market's offer popups (one button, and accept or decline with the price). The
// course's results screen and the house's box of the course in progress are built here too.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Goals(UIController ui, GameObject canvas, GameObject prefabs)
	{
		ui.popHomo.animator = PopupAnimator(ui.popHomo.gameObject);
		ui.popBi.animator = PopupAnimator(ui.popBi.gameObject);
		UIGenericPopupMarketHomo offer = ui.popMarketHomo = Child<UIGenericPopupMarketHomo>(canvas, "popMarketHomo");
		offer.animator = PopupAnimator(offer.gameObject);
		Button(offer.gameObject, "buttonOk", offer.OnButtonOk, "_button_accept");
		offer.gameObject.SetActive(false);
		UIGenericPopupMarketBi sale = ui.popMarketBi = Child<UIGenericPopupMarketBi>(canvas, "popMarketBi");
		sale.animator = PopupAnimator(sale.gameObject);
		sale.labelButtonOk = Child<Text>(Button(sale.gameObject, "buttonOk", sale.OnButtonOk).gameObject, "label");
		Button(sale.gameObject, "buttonCancel", sale.OnButtonCancel, "_button_cancel");
		sale.gameObject.SetActive(false);

		UITutorial tutorial = ui.tutorial = Child<UITutorial>(canvas, "tutorial");
		const int slots = 3;
		tutorial.tooltips = new GameObject[slots];
		tutorial.tooltipstitleBox = new GameObject[slots];
		tutorial.tooltipstitle = new Text[slots];
		tutorial.tooltipstext = new Text[slots];
		tutorial.boxObjects = new GameObject[slots];
		tutorial.boxObjectsContainer = new Transform[slots];
		tutorial.objectPrefab = new GameObject[slots];
		tutorial.hintBoxes = new GameObject[slots];
		tutorial.hintTexts = new Text[slots];
		for (int i = 0; i < slots; i++)
		{
			GameObject tooltip = tutorial.tooltips[i] = Child<Image>(tutorial.gameObject, "tooltip" + i).gameObject;
			tutorial.tooltipstitleBox[i] = Child<Image>(tooltip, "titleBox").gameObject;
			tutorial.tooltipstitle[i] = Child<Text>(tutorial.tooltipstitleBox[i], "title");
			tutorial.tooltipstext[i] = Child<Text>(tooltip, "text");
			GameObject box = tutorial.boxObjects[i] = Child<Image>(tutorial.gameObject, "objectives" + i).gameObject;
			tutorial.boxObjectsContainer[i] = Child<VerticalLayoutGroup>(box, "content").transform;
			// The objective template: its text, the same text shown when done, and the animator
			// that plays its completion.
			Text objective = Child<Text>(prefabs, "objective" + i);
			objective.gameObject.AddComponent<Animator>();
			Child<Text>(objective.gameObject, "TextComplete");
			tutorial.objectPrefab[i] = objective.gameObject;
			tutorial.hintBoxes[i] = Child<Image>(tutorial.gameObject, "hint" + i).gameObject;
			tutorial.hintTexts[i] = Child<Text>(tutorial.hintBoxes[i], "text");
		}
		tutorial.popup = Child<Image>(tutorial.gameObject, "popup").gameObject;
		tutorial.popuptitleBox = Child<Image>(tutorial.popup, "titleBox").gameObject;
		tutorial.popuptitle = Child<Text>(tutorial.popuptitleBox, "title");
		tutorial.popupText = Child<Text>(tutorial.popup, "text");
		Button(tutorial.popup, "buttonOk", tutorial.ButtonPopupOK, "_button_accept");
		// The old me's picture in the popup, and with its small face in the lessons' tooltip; the
		// frames that lessons turn on start off.
		tutorial.popupPerson = Child<RawImage>(tutorial.popup, "person");
		tutorial.tooltipPerson = Child<RawImage>(tutorial.tooltips[0], "person");
		tutorial.smallAvatar = Child<Image>(tutorial.tooltips[0], "avatar");
		tutorial.marcoStats = Child<Image>(tutorial.gameObject, "marcoStats").gameObject;
		tutorial.marcoMobil = Child<Image>(tutorial.gameObject, "marcoMobil").gameObject;
		tutorial.marcoVideo = Child<Image>(tutorial.gameObject, "marcoVideo").gameObject;
		tutorial.marcoStats.SetActive(false);
		tutorial.marcoMobil.SetActive(false);
		tutorial.marcoVideo.SetActive(false);

		UILifeObjectives goals = Child<UILifeObjectives>(canvas, "lifeObjectives");
		goals.activeTabs = new System.Collections.Generic.List<GameObject>();
		goals.alertasUIMissions = new System.Collections.Generic.List<GameObject>();
		goals.numAlertasMissions = new System.Collections.Generic.List<Text>();
		goals.highlights = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			int tab = i;
			Button button = Button(goals.gameObject, "tab" + i, () => goals.tabButtonClicked(tab));
			goals.activeTabs.Add(Child<Image>(button.gameObject, "active").gameObject);
			goals.alertasUIMissions.Add(Child<Image>(button.gameObject, "alert").gameObject);
			goals.numAlertasMissions.Add(Child<Text>(goals.alertasUIMissions[i], "number"));
			goals.highlights[i] = Child<Image>(button.gameObject, "highlight").gameObject;
		}
		goals.activeMissions = new System.Collections.Generic.List<GameObject>();
		goals.misTitleTexts = new System.Collections.Generic.List<Text>();
		goals.misProgressTexts = new System.Collections.Generic.List<Text>();
		goals.misChecks = new System.Collections.Generic.List<Image>();
		goals.plusButtons = new System.Collections.Generic.List<GameObject>();
		goals.rewardButtons = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 6; i++)
		{
			int row = i;
			GameObject go = Child<LayoutElement>(goals.gameObject, "row" + i).gameObject;
			goals.activeMissions.Add(go);
			goals.misTitleTexts.Add(Child<Text>(go, "title"));
			goals.misProgressTexts.Add(Child<Text>(go, "progress"));
			goals.misChecks.Add(Child<Image>(go, "check"));
			goals.plusButtons.Add(Button(go, "buttonPlus", () => goals.plusButtonClicked(row)).gameObject);
			goals.rewardButtons.Add(Button(go, "buttonReward", () => goals.claimMission(row)).gameObject);
			go.SetActive(false);
		}
		UIMissionHover brief = ui.missionBrief = goals.missionBrief = Child<UIMissionHover>(canvas, "missionBrief");
		Button(brief.gameObject, "buttonClose", brief.CloseWindow);
		// An offered commission's boxes: accept it, or decline it.
		brief.boxAccept = Button(brief.gameObject, "boxAccept", brief.AcceptStory, "_button_accept").gameObject;
		brief.boxCancel = Button(brief.gameObject, "boxCancel", brief.CancelStory, "_button_cancel").gameObject;

		UIGenericPopupMarkExam mark = ui.popMarkExam = Child<UIGenericPopupMarkExam>(canvas, "popMarkExam");
		mark.animatorEnvelope = Child<Animator>(mark.gameObject, "envelope");
		Button(mark.gameObject, "buttonClose", mark.ButtonClose, "_button_accept");
		mark.gameObject.SetActive(false);
	}

	// The results of a finished course: the skills' bars fill (a bar a second, one skill after
	// another every half second) under the course's stars, then its button completes the course.
	static void CourseResult(UICourseResult result)
	{
		result.goButton = Button(result.gameObject, "buttonClose", result.OnButtonClose, "_button_accept").gameObject;
		result.stars = Objects(Many<Image>(result.gameObject, "star", 3));
		result.effectDuration = 1f;
		result.effectPeriod = 0.5f;
	}

	// The box over the character that takes a course, with its name and progress, in the canvas
	// of the house's menus; its own canvas shows and hides it.
	static void CourseStatus(UISpawner spawner)
	{
		UIBoxCourseStatus box = Child<UIBoxCourseStatus>(spawner.gameObject, "uiBoxCourseStatus");
		box.thisCanvas = box.gameObject.AddComponent<Canvas>();
	}

	// A popup plays its "in" and "out" clips, whose ends call it back: the end of "out" hides it.
	static Animator PopupAnimator(GameObject popup)
	{
		Animator animator = popup.AddComponent<Animator>();
		animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { Clip("in", "OnAnimationInEnded"), Clip("out", "OnAnimationOutEnded") } };
		return animator;
	}
}
