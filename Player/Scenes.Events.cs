// Scene data of the event screens of the game's interface, whose screens Scenes.Interface.cs makes
// (UIController's popups): the coming events (a box for each, with its pay and invite buttons,
// and the picker of the friends to invite), the summary after an event (its comment card and the
// new friends' boxes), the event's countdown with its leave button, and the mini story popup.
// Set here is what the fill cannot guess: the boxes the screens reuse, the slots they walk, and
// the buttons' calls.
using System.Collections.Generic;
using System.Linq;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EPopup = UIController.EPopup;

public static partial class Scenes
{
	static void EventScreens(UIController ui)
	{
		UIEventScreen events = (UIEventScreen)ui.popups[(int)EPopup.Events];
		events.contentScroll = Child<VerticalLayoutGroup>(events.gameObject, "content").gameObject;
		// The screen reuses its boxes, one for each coming event.
		events.prefabBoxes = new List<GameObject>();
		for (int i = 0; i < 4; i++)
			events.prefabBoxes.Add(EventBox(events.contentScroll, "event" + i));
		events.prefabBoxFiesta = events.prefabBoxes[0];
		events.friendsBox = Child<Image>(events.gameObject, "friendsBox").gameObject;
		events.friendsParent = Child<VerticalLayoutGroup>(events.friendsBox, "content").transform;
		UIEventFriendBox friend = Child<UIEventFriendBox>(events.friendsParent.gameObject, "friend");
		friend.uievent = events;
		friend.relationImages = Slots<Image>(friend.gameObject, "relation", 8);
		Button(friend.gameObject, "buttonAdd", friend.OnclickButtonAdd);
		events.prefabFriends = friend.gameObject;
		events.textNoFriends = Child<Text>(events.friendsBox, "textNoFriends").gameObject;
		events.friendsBox.SetActive(false);
		Button(events.gameObject, "buttonClose", events.OnButtonClose);

		UICompleteEventScreen summary = (UICompleteEventScreen)ui.popups[(int)EPopup.EventComplete];
		summary.labelNameEvent = Child<Text>(summary.gameObject, "labelNameEvent");
		summary.BoxComments = Child<Image>(summary.gameObject, "comments").gameObject;
		summary.trContent = Child<VerticalLayoutGroup>(summary.BoxComments, "content").transform;
		UICompleteEventComment comment = Child<UICompleteEventComment>(summary.trContent.gameObject, "comment");
		comment.gameObject.AddComponent<Animator>();
		comment.comment = Child<Text>(comment.gameObject, "comment");
		comment.user = Child<Text>(comment.gameObject, "user");
		Button(comment.gameObject, "buttonProfile", comment.ButtonClick);
		summary.prefabComment = comment.gameObject;
		summary.numberComment = Child<Text>(summary.BoxComments, "numberComment");
		summary.commentsArrowLeft = Button(summary.BoxComments, "buttonPrevComment", summary.OnButtonPrevComment).gameObject;
		summary.commentsArrowRight = Button(summary.BoxComments, "buttonNextComment", summary.OnButtonNextComment).gameObject;
		summary.friendBoxes = Slots<UICompleteEventFriendBox>(summary.gameObject, "friend", 3);
		foreach (UICompleteEventFriendBox box in summary.friendBoxes)
		{
			box.labelName = Child<Text>(box.gameObject, "labelName");
			box.labelLevel = Child<Text>(box.gameObject, "labelLevel");
			Button(box.gameObject, "buttonProfile", box.ButtonClick);
		}
		summary.friendArrowLeft = Button(summary.gameObject, "buttonPrevFriend", summary.ButtonFriendPrev).gameObject;
		summary.friendArrowRgiht = Button(summary.gameObject, "buttonNextFriend", summary.ButtonFriendNext).gameObject;
		Button(summary.gameObject, "buttonClose", () => UIController.instance.HideScreen(EPopup.EventComplete));

		UIGame game = ui.uiGame = ui.uiGame ?? Child<UIGame>(ui.gameObject, "uiGame");
		game.uiTopEvents = Child<UITopEventCounter>(game.gameObject, "uiTopEvents");
		game.uiTopEvents.timeLeftBox = Child<Text>(game.uiTopEvents.gameObject, "timeLeft");
		Button(game.uiTopEvents.gameObject, "buttonLeave", game.uiTopEvents.ButtonIrseYa);
		// The game's events button opens the list of the coming events.
		Button(game.gameObject, "buttonEvents", () => UIController.instance.ShowScreen(EPopup.Events));
		// The player's box: the player's own profile, and the friends screen.
		game.goBoxUser = Child<Image>(game.gameObject, "goBoxUser").gameObject;
		Button(game.goBoxUser, "buttonMyProfile", () => game.userInfo.OnButtonProfile());
		Button(game.goBoxUser, "buttonFriendList", () => UIController.instance.ShowScreen(EPopup.Friends));
		game.goBoxNotiAgenda = NotificationBox(game, "boxNotiAgenda", SystemNotifications.NotificationType.Agenda);
		game.goBoxNotiNews = NotificationBox(game, "boxNotiNews", SystemNotifications.NotificationType.News);

		// The mini story asks, then shows what the answer changed: up to four results.
		UIGenericPopupMiniHistoria story = ui.popMiniHistoria = Child<UIGenericPopupMiniHistoria>(ui.popHomo.transform.parent.gameObject, "popMiniHistoria");
		story.animator = PopupAnimator(story.gameObject);
		story.panelQuestion = Child<Image>(story.gameObject, "question").gameObject;
		Button(story.panelQuestion, "buttonOk", story.OnButtonOk);
		Button(story.panelQuestion, "buttonCancel", story.OnButtonCancel, "_button_cancel");
		story.panelAnswer = Child<Image>(story.gameObject, "answer").gameObject;
		Button(story.panelAnswer, "buttonExit", story.OnButtonExit);
		story.cajas = Slots<Image>(story.panelAnswer, "result", 4).Select(c => c.gameObject).ToArray();
		story.iconos = story.cajas.Select(c => Child<Image>(c, "icon")).ToArray();
		story.flechasGood = story.cajas.Select(c => Child<Image>(c, "up").gameObject).ToArray();
		story.flechasBad = story.cajas.Select(c => Child<Image>(c, "down").gameObject).ToArray();
		story.cambios = story.cajas.Select(c => Child<Text>(c, "change")).ToArray();
		story.hovers = story.cajas.Select(c => Child<Text>(c, "hover")).ToArray();
		story.gameObject.SetActive(false);
		Phone(ui, game);
	}

	// The phone: the widget in the corner of the game (its apps' buttons open the phone's screen
	// on their tab), the phone's new post with its send and cancel buttons, the rows its tabs copy
	// (with their buttons), the friends picker of an event's invite slot, and the selfie camera
	// with its buttons (it shows only while the camera is on).
	static void Phone(UIController ui, UIGame game)
	{
		UIGameBoxMobile widget = Child<UIGameBoxMobile>(game.gameObject, "goMobile");
		game.goMobile = widget.gameObject;
		widget.content = Child<Image>(widget.gameObject, "content").gameObject;
		widget.buttonSocial = Button(widget.content, "buttonSocial", widget.OpenNetworkButton);
		widget.buttonFriends = Button(widget.content, "buttonFriends", widget.OpenFriendsButton);
		widget.buttonAgenda = Button(widget.content, "buttonAgenda", widget.OpenAgendaButton);
		widget.buttonSelfie = Button(widget.content, "buttonSelfie", widget.OpenSelfieButton);
		widget.buttonNews = Button(widget.content, "buttonNews", widget.OpenNewsButton);

		UIMobileDevice mobile = (UIMobileDevice)ui.popups[(int)EPopup.Mobile];
		mobile.wallnewMessageContainer = Child<Image>(mobile.wallScreen, "newMessage").gameObject;
		mobile.newWallText = Child<Text>(mobile.wallnewMessageContainer, "newWallText");
		mobile.newWallimage = Child<Image>(mobile.wallnewMessageContainer, "newWallimage");
		mobile.sendWall = Button(mobile.wallnewMessageContainer, "buttonSend", mobile.ButtonSendNewMessageWall);
		mobile.cancelWall = Button(mobile.wallnewMessageContainer, "buttonCancel", mobile.ButtonCancelMessageWall);
		UIMobileWallBox post = mobile.wallRowPrefab.GetComponent<UIMobileWallBox>();
		Persist(Button(post.gameObject, "buttonProfile", null).onClick, post.ButtonOpenProfile);

		UIMobileFriendBox friend = mobile.friendRowPrefab.GetComponent<UIMobileFriendBox>();
		friend.chatButton = Button(friend.gameObject, "buttonChat", null).gameObject;
		Persist(friend.chatButton.GetComponent<Button>().onClick, friend.OnButtonChatPressed);
		friend.profileButton = Button(friend.gameObject, "buttonProfile", null).gameObject;
		Persist(friend.profileButton.GetComponent<Button>().onClick, friend.ButtonViewPerfil);
		friend.inviteButton = Button(friend.gameObject, "buttonInvite", null).gameObject;
		Persist(friend.inviteButton.GetComponent<Button>().onClick, friend.OnButtonInvitePressed);
		friend.relationImages = Slots<Image>(friend.gameObject, "relation", 8);

		// An agenda row: its details (an event's pay button, attend and not-attend toggles and
		// invite slots; an exam's marks) open from its detail button.
		UIMobileAgendaBox row = mobile.agendaRowPrefab.GetComponent<UIMobileAgendaBox>();
		row.detailButton = Button(row.gameObject, "buttonDetail", null);
		Persist(row.detailButton.onClick, row.toggleDetail);
		row.eventDetails = Child<Image>(row.gameObject, "eventDetails").gameObject;
		row.buyButton = Button(row.eventDetails, "buttonBuy", null);
		Persist(row.buyButton.onClick, row.toggleAssistEvent);
		row.eventAssistToggle = Child<Toggle>(row.eventDetails, "toggleAssist");
		UnityEventTools.AddPersistentListener(row.eventAssistToggle.onValueChanged, on => row.toggleAssistEvent());
		row.eventNotAssistToggle = Child<Toggle>(row.eventDetails, "toggleNotAssist");
		row.friend1Button = Button(row.eventDetails, "buttonFriend0", null);
		row.friend2Button = Button(row.eventDetails, "buttonFriend1", null);
		row.friend3Button = Button(row.eventDetails, "buttonFriend2", null);
		Button[] slots = { row.friend1Button, row.friend2Button, row.friend3Button };
		for (int i = 0; i < 3; i++)
		{
			int slot = i;
			Persist(slots[i].onClick, () => row.buttonFriendClicked(slot));
		}
		row.avatarFriend = slots.Select(s => Child<Image>(s.gameObject, "avatar")).ToList();
		row.plusFriends = slots.Select(s => Child<Text>(s.gameObject, "plus")).ToList();
		row.hoverRelations = Slots<Text>(row.eventDetails, "hoverRelation", 3);
		row.relationIcons = EventSprites(8);
		row.examDetails = Child<Image>(row.gameObject, "examDetails").gameObject;

		UIMobileEventFriends picker = mobile.eventFriendsScreen = Child<UIMobileEventFriends>(mobile.gameObject, "eventFriends");
		picker.friendsParent = Child<VerticalLayoutGroup>(picker.gameObject, "content").transform;
		picker.prefabFriends = mobile.friendRowPrefab;
		picker.textNoFriends = Child<Text>(picker.gameObject, "textNoFriends").gameObject;
		Button(picker.gameObject, "buttonClose", picker.OnCloseFriends);
		picker.gameObject.SetActive(false);

		UISelfieScreen selfie = (UISelfieScreen)ui.popups[(int)EPopup.Selfie];
		Camera camera = Child<Camera>(ui.gameObject, "selfieCam");
		mobile.selfieCam = camera.gameObject.AddComponent<SelfieCamera>();
		Button(camera.gameObject, "buttonPhoto", selfie.OnTakePhoto);
		Button(camera.gameObject, "buttonCancel", selfie.OnCancel);
		camera.gameObject.SetActive(false);

	}

	// A box of the game's notifications of one type, clicked to open what it tells of. Its
	// animator waits in "Disabled" until told "in", shows the message for the "In" clip's time
	// (or until clicked, which plays "Out"), and goes out back to "Disabled", where the next
	// message may come in.
	static GameObject NotificationBox(UIGame game, string name, SystemNotifications.NotificationType type)
	{
		Button button = Button(game.gameObject, name, null);
		UIGameNotification box = button.gameObject.AddComponent<UIGameNotification>();
		button.onClick.AddListener(box.OnNotificationClicked);
		box.ListeningTo = type;
		box.animBox = box.gameObject.AddComponent<Animator>();
		box.animBox.runtimeAnimatorController = new RuntimeAnimatorController
		{
			animationClips = new[] { new AnimationClip { name = "In", length = 5f } },
			states = new[] { State("Disabled", null, On("in", "In")), State("In", null, Exit("Out")), State("Out", null, Exit("Disabled")) },
		};
		return box.gameObject;
	}

	// A coming event's box: its title, conditions, cost, dress code and three invite slots.
	static GameObject EventBox(GameObject parent, string name)
	{
		UIEventBox box = Child<UIEventBox>(parent, name);
		// The title's images: the cinema, the fairs, and the party by dress code from index 5.
		box.eventImages = EventSprites(10);
		box.payButton = Button(box.gameObject, "buttonPay", box.buttonPay);
		box.relationIcons = Slots<Image>(box.gameObject, "relation", 8).Select(r => r.gameObject).ToArray();
		box.dressCodes = EventSprites(5);
		box.dressColors = EventSprites(5);
		box.friend1Button = Button(box.gameObject, "buttonFriend0", () => box.buttonFriendClicked(0));
		box.friend2Button = Button(box.gameObject, "buttonFriend1", () => box.buttonFriendClicked(1));
		box.friend3Button = Button(box.gameObject, "buttonFriend2", () => box.buttonFriendClicked(2));
		Button[] slots = { box.friend1Button, box.friend2Button, box.friend3Button };
		box.avatarFriend = slots.Select(s => Child<Image>(s.gameObject, "avatar")).ToList();
		box.plusFriends = slots.Select(s => Child<Text>(s.gameObject, "plus")).ToList();
		box.gameObject.SetActive(false);
		return box.gameObject;
	}

	static T[] Slots<T>(GameObject parent, string name, int count) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => Child<T>(parent, name + i)).ToArray();
	}

	static Sprite[] EventSprites(int count)
	{
		return Enumerable.Range(0, count).Select(i => Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f))).ToArray();
	}
}
