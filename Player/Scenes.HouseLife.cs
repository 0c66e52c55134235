// Scene data of the house's furniture for everyday life: the closet with its mirror (dressing),
// the bookshelf with its book (courses and study), the armchair (sitting), the things the
// mother cleans and the dance floor's spots (where guests and idle collaborators dance). House()
// calls this after its own furniture. Also the interface's parts of life in the house, which the
// interface builder calls: the rival's (or old self's) popup with its close button, the contract
// button of another youtuber's profile, the order queue's boxes (each with its cancel, pause and
// resume buttons), the notification box of the month's expenses and the weekly expenses
// screen's collaborator rows and close button.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EPopup = UIController.EPopup;

public static partial class Scenes
{
	static void HouseLife()
	{
		Furniture<TClothCloset>("closet", new Vector3(-3f, 0f, -1f)).gameObject.AddComponent<MirrorEffect>();
		// The book the character takes from the shelf, and its cover, which the hand holds apart.
		TShelvesBooks shelves = Furniture<TShelvesBooks>("bookshelf", new Vector3(3f, 0f, -1f));
		shelves.book = Point(shelves.gameObject, "book");
		Point(shelves.book.gameObject, "book_l");
		// The armchair makes its own sitting point.
		Furniture<TMovieSeat>("armchair", new Vector3(0f, 0f, 3f));
		Furniture<TCleanable>("shelf", new Vector3(-2f, 0f, 3f));
		Furniture<TCleanable>("table", new Vector3(2f, 0f, 3f));
		// The dance floor: spots a dancer walks to (no collider: they are not clicked).
		ActionPositions positions = Object.FindObjectOfType<ActionPositions>();
		positions.trDanceFloor = new Transform[4];
		for (int i = 0; i < positions.trDanceFloor.Length; i++)
		{
			TActionObject spot = Root<TActionObject>("danceSpot" + i);
			spot.transform.position = new Vector3(i - 1.5f, 0f, 0.5f);
			spot.canDoClick = false;
			spot.trStart = spot.transform;
			positions.trDanceFloor[i] = spot.transform;
		}
	}

	static void HouseLifeInterface(UIController ui, GameObject canvas)
	{
		UIGenericPopupRival rival = ui.popRival = Child<UIGenericPopupRival>(canvas, "popRival");
		rival.animator = PopupAnimator(rival.gameObject);
		rival.textTitle = Child<Text>(Child<Image>(rival.gameObject, "titleBox").gameObject, "title");
		rival.textDes = Child<Text>(rival.gameObject, "text");
		rival.imagePerson = Child<RawImage>(rival.gameObject, "person");
		Button(rival.gameObject, "buttonClose", rival.OnButtonClose, "_button_accept");
		rival.gameObject.SetActive(false);

		// Another youtuber's profile hires him (or fires him) with its contract button.
		UIMyInfoScreen profile = (UIMyInfoScreen)ui.popups[(int)EPopup.Stats];
		profile.btnContract = Button(profile.gameObject, "btnContract", profile.OnButtonContratar);

		// The order queue's boxes: hidden until "in" shows one, "out" takes it away, and the end of
		// its out clip frees the box.
		UIGame game = ui.uiGame = ui.uiGame ?? Child<UIGame>(ui.gameObject, "uiGame");
		UIGameActions actions = Child<UIGameActions>(game.gameObject, "goBoxActions");
		game.goBoxActions = actions.gameObject;
		actions.boxAction = new List<UIGameBoxAction>();
		for (int i = 0; i < 4; i++)
		{
			UIGameBoxAction box = Child<Image>(actions.gameObject, "boxAction" + i).gameObject.AddComponent<UIGameBoxAction>();
			box.animBox = box.gameObject.AddComponent<Animator>();
			box.animBox.runtimeAnimatorController = new RuntimeAnimatorController
			{
				animationClips = new[] { Clip("BoxActionOut", "Disable") },
				states = new[] { State("hidden", null, On("in", "visible")), State("visible", null, On("out", "BoxActionOut")), State("BoxActionOut", null) },
			};
			box.text = Child<Text>(box.gameObject, "text");
			box.buttonClose = Button(box.gameObject, "buttonCancelOrder", box.OnButtonCancelOrderClicked);
			box.buttonPause = Button(box.gameObject, "buttonPauseOrder", box.OnButtonPauseClicked);
			box.buttonPlay = Button(box.gameObject, "buttonResumeOrder", box.OnButtonResumClicked);
			actions.boxAction.Add(box);
		}

		NotificationBox(game, "boxNotiMoney", SystemNotifications.NotificationType.Money);
		UIWeeklyExpenses expenses = (UIWeeklyExpenses)ui.popups[(int)EPopup.WeeklyExpenses];
		GameObject[] rows = Objects(Many<LayoutElement>(expenses.gameObject, "colab", 4));
		expenses.colabsName = Parts<Text>(rows, "name");
		expenses.colabsSalary = Parts<Text>(rows, "salary");
		expenses.colabsImage = Parts<Image>(rows, "image");
		Button(expenses.gameObject, "buttonClose", expenses.OnButtonClose);
	}
}
