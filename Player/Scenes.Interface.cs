// Scene data of the game's interface, which CommonClon holds from the main menu on: UIController
// with its screens (popups, by EPopup), its generic popups and the prefabs it copies (the web
// shop and the video editor, opened on the computer's monitor). The fill gives every other field its object; set here is what it cannot guess: the objects a screen
// shows or hides that are the objects of its parts, the item templates that the code copies (with
// the components it takes from the copies), the slots the code walks, and the buttons' calls.
using System.Linq;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EPopup = UIController.EPopup;

public static partial class Scenes
{
	static void Interface(CommonClon common)
	{
		// The controller and the canvas both sit under CommonClon's object. Each screen below is
		// looked up under the canvas by name, and its reference is stored in a field or popups
		// slot of ui.
		UIController ui = common.GetComponent<UIController>();
		GameObject canvas = Child<Canvas>(common.gameObject, "UI").gameObject;
		// The prefabs are not in the scene: they wait in a holder that is never shown.
		GameObject prefabs = new GameObject("prefabs");
		// Passing false keeps the holder's local transform as it is under common. Because the
		// holder is inactive, templates kept under it stay out of view without hiding themselves.
		// Copies made from them keep their own active flag.
		prefabs.transform.SetParent(common.transform, false);
		prefabs.SetActive(false);

		ui.popHomo = Child<UIGenericPopupHomo>(canvas, "popHomo");
		Button(ui.popHomo.gameObject, "buttonOk", ui.popHomo.OnButtonOk, "_button_accept");
		ui.popBi = Child<UIGenericPopupBi>(canvas, "popBi");
		Button(ui.popBi.gameObject, "buttonOk", ui.popBi.OnButtonOk, "_button_accept");
		Button(ui.popBi.gameObject, "buttonCancel", ui.popBi.OnButtonCancel, "_button_cancel");
		// Both generic popups are hidden only after their buttons have been wired.
		ui.popHomo.gameObject.SetActive(false);
		ui.popBi.gameObject.SetActive(false);
		Goals(ui, canvas, prefabs);

		// The web shop and the video editor are both taken from the hidden holder and kept as the
		// prefab fields of ui, not as popups.
		ShopPrefab(ui, prefabs);
		ui.prefabUiEditor = Child<UIVideoEditor>(prefabs, "UIVideoEditor").gameObject;

		// The screens, each hidden until the code that opens it shows it.
		UIMyInfoScreen stats = Screen<UIMyInfoScreen>(ui, canvas, EPopup.Stats);
		Button(stats.gameObject, "buttonClose", stats.OnButtonClose);
		// The Talents button is kept on the screen as well as wired, so the screen can reach it
		// later.
		stats.talentsButton = Button(stats.gameObject, "buttonTalents", stats.ButtonTalents);
		UITalentTree tree = Child<UITalentTree>(stats.gameObject, "talents");
		tree.talentType = UITalentTree.treeType.Gaming;
		// The tree is a tab of its own, hidden until the Talents button shows it.
		stats.goTalents = tree.gameObject;
		tree.gameObject.SetActive(false);
		// Sixteen boxes named talent1 to talent16, one-based unlike the names Many gives. Box i
		// gets talentID i + 1, so talentBoxes[0] is talent1 with ID 1.
		tree.talentBoxes = new UITalent[16];
		for (int i = 0; i < tree.talentBoxes.Length; i++)
		{
			UITalent talent = tree.talentBoxes[i] = Child<UITalent>(tree.gameObject, "talent" + (i + 1));
			talent.talentID = i + 1;
			talent.buttonLevelup = Button(talent.gameObject, "buttonLevelup", talent.OnButtonRankUp);
			// The rank-2 text sits one level deeper, under the box's "ranks" image.
			talent.descriptionRank2 = Child<Text>(Child<Image>(talent.gameObject, "ranks").gameObject, "descriptionRank2");
		}
		// A bar for each skill, a slot for each channel type.
		stats.skills = Many<UICustomBar>(stats.gameObject, "skill", 5);
		// The slot count is the number of ChannelType values. With n values the slots are channel0
		// to channel(n-1), and Sprites(types) below gives the icon array the same length.
		int types = System.Enum.GetValues(typeof(ChannelDAO.ChannelType)).Length;
		stats.channels = Objects(Many<Image>(stats.gameObject, "channel", types));
		// Each of the next five arrays is built from stats.channels in order. Index k of
		// channelLvl, tChannelLvl, tChannelName, channelImage and channelLocks all belong to the
		// object channelk.
		stats.channelLvl = stats.channels.Select(c => Child<Image>(c, "level")).ToArray();
		stats.tChannelLvl = stats.channels.Select(c => Child<Text>(c, "textLevel")).ToArray();
		stats.tChannelName = stats.channels.Select(c => Child<Text>(c, "textName")).ToArray();
		stats.channelImage = stats.channels.Select(c => Child<Image>(c, "icon")).ToArray();
		stats.channelLocks = stats.channels.Select(c => Child<Image>(c, "lock").gameObject).ToArray();
		stats.channelIcons = Sprites(types);
		// Another youtuber's relation with the player: its status and the actions on offer.
		stats.relationInfo = Child<UIMyInfoRelation>(stats.gameObject, "relation");
		// Eight status images, status0 to status7. Only their objects are kept.
		stats.relationInfo.imgsFriendStatus = Objects(Many<Image>(stats.relationInfo.gameObject, "status", 8));
		// Eight action buttons, action0 to action7, made with no call here. The array keeps their
		// objects, not the Buttons.
		stats.relationInfo.buttonBlues = Enumerable.Range(0, 8).Select(i => Button(stats.relationInfo.gameObject, "action" + i, null).gameObject).ToArray();
		foreach (GameObject action in stats.relationInfo.buttonBlues) Child<Text>(action, "Text");
		// The left lists (my team, friends, followed): a row is a button that shows its youtuber.
		stats.menuMyTeam = YoutuberList(stats.gameObject, "menuMyTeam");
		stats.menuFriends = YoutuberList(stats.gameObject, "menuFriends");
		stats.menuFollowing = YoutuberList(stats.gameObject, "menuFollowing");
		// The channel screen is only registered and hidden; it needs nothing else set here.
		Screen<UIChannelScreen>(ui, canvas, EPopup.Channel);

		UIFriendsScreen friends = Screen<UIFriendsScreen>(ui, canvas, EPopup.Friends);
		// The friend row template is taken from under this layout's transform, which is also kept
		// as the list's content.
		friends.content = Child<VerticalLayoutGroup>(friends.gameObject, "content").transform;
		UIFriendElement friend = Child<UIFriendElement>(friends.content.gameObject, "friend");
		// The chat button is made without a call and then given OnButtonChatPressed through
		// Persist. goButtonChat keeps only the object, so GetComponent fetches the Button back.
		friend.goButtonChat = Button(friend.gameObject, "buttonChat", null).gameObject;
		Persist(friend.goButtonChat.GetComponent<Button>().onClick, friend.OnButtonChatPressed);
		// Nine relation icons, relation0 to relation8. Only relation0 stays active after the next
		// line.
		friend.relationImages = Many<Image>(friend.gameObject, "relation", 9);
		// Only the unknown relation's icon shows until the row is filled.
		foreach (Image icon in friend.relationImages.Skip(1)) icon.gameObject.SetActive(false);
		friends.prefab = friend.gameObject;
		friends.popuplist_friend_channel = PopupList(friends.gameObject, "popupChannel");
		friends.popuplist_friend_relation = PopupList(friends.gameObject, "popupRelation");
		Button(friends.gameObject, "buttonClose", friends.OnButtonClose);

		Screen<UIEventScreen>(ui, canvas, EPopup.Events);

		UIFoodScreen food = Screen<UIFoodScreen>(ui, canvas, EPopup.Food);
		// The food template sits inside the screen's own content, so it is hidden on its own
		// rather than through the holder.
		food.trContent = Child<VerticalLayoutGroup>(food.gameObject, "content").transform;
		food.origianlBoxItem = Child<UIFreezerItemBox>(food.trContent.gameObject, "food");
		food.origianlBoxItem.btn = Button(food.origianlBoxItem.gameObject, "buttonEat", null);
		// Three arrows, arrow0 to arrow2. The eat button's call is added through Persist, like the
		// other copied templates.
		food.origianlBoxItem.arrow = Many<Image>(food.origianlBoxItem.gameObject, "arrow", 3);
		Persist(food.origianlBoxItem.btn.onClick, food.origianlBoxItem.OnEatButton);
		food.origianlBoxItem.gameObject.SetActive(false);
		// The store button is kept as shopButton as well as wired to OnButtonStore.
		food.shopButton = Button(food.gameObject, "buttonStore", food.OnButtonStore);
		Button(food.gameObject, "buttonClose", food.OnButtonClose);

		UIClosetScreen closet = Screen<UIClosetScreen>(ui, canvas, EPopup.Closet);
		closet.trContent = Child<VerticalLayoutGroup>(closet.gameObject, "content").transform;
		// A piece is a button itself (the box takes its own Button when it starts).
		UICCEditorBox piece = Button(prefabs, "closetItem", null).gameObject.AddComponent<UICCEditorBox>();
		piece.button = piece.GetComponent<Button>();
		Persist(piece.button.onClick, piece.OnButtonClicked);
		// The piece's hover waits hidden until the pointer is over the piece.
		piece.hover = Child<UIClothHover>(piece.gameObject, "hover");
		piece.hover.gameObject.SetActive(false);
		// The template lives in the hidden holder, not in trContent, which is kept separately.
		closet.prefabEditorBoxItem = piece.gameObject;
		// Seven section buttons, section0 to section6. The copy into section is needed because a
		// for loop's i is one variable for all passes. A lambda that captured i itself would see 7
		// in every button after the loop.
		closet.sectionsButtonsSelected = new Button[7];
		for (int i = 0; i < closet.sectionsButtonsSelected.Length; i++)
		{
			int section = i;
			closet.sectionsButtonsSelected[i] = Button(closet.gameObject, "section" + i, () => closet.OnButtonSectionClicked(section));
		}
		// A total for each dress code and for each of the first colours (the screen counts codes 1-4
		// of both in labels of the same index).
		int codes = System.Enum.GetValues(typeof(ClothDAO.Dresscode)).Length - 1;
		// The Many arrays are turned into lists for these four fields. The colour lists reuse the
		// dress code count, not DresscodeColor's.
		closet.dresscodeTotals = Many<Text>(closet.gameObject, "dresscodeTotal", codes).ToList();
		closet.dresscodeSums = Many<Text>(closet.gameObject, "dresscodeSum", codes).ToList();
		closet.dresscolorTotals = Many<Text>(closet.gameObject, "dresscolorTotal", codes).ToList();
		closet.dresscolorSums = Many<Text>(closet.gameObject, "dresscolorSum", codes).ToList();
		// buttonAccept and buttonClose keep the button objects, not their Button components.
		closet.buttonAccept = Button(closet.gameObject, "buttonAccept", closet.OnButtonAccept).gameObject;
		closet.buttonClose = Button(closet.gameObject, "buttonClose", closet.OnButtonClose).gameObject;
		// shopButton keeps the Button and buttonStore its object. Both refer to the same
		// buttonStore.
		closet.shopButton = Button(closet.gameObject, "buttonStore", closet.OnButtonStore);
		closet.buttonStore = closet.shopButton.gameObject;
		// Dressing for a party: wear the outfit and go on to the party, or call the party off.
		closet.buttonParty = Button(closet.gameObject, "buttonParty", closet.OnButtonAccept).gameObject;
		closet.buttonCancelParty = Button(closet.gameObject, "buttonCancelParty", closet.OnButtonCancelParty).gameObject;

		// Screen looks the child up by the enum's own name, so this screen's object must be named
		// "Corses", matching EPopup.Corses.
		UICorusesScreen courses = Screen<UICorusesScreen>(ui, canvas, EPopup.Corses);
		courses.trContent = Child<VerticalLayoutGroup>(courses.gameObject, "content").transform;
		// The course template is taken from the hidden holder and is also stored as
		// origianlBoxItem, so it needs no SetActive of its own.
		UICourseItem course = courses.origianlBoxItem = Child<UICourseItem>(prefabs, "course");
		course.buttonStartCourse = Button(course.gameObject, "buttonStart", null);
		Persist(course.buttonStartCourse.onClick, course.ButtonClick);
		// Three hovers (hover0 to hover2) and three attribute images. Each attribute image carries
		// a "label" text and a "background" image, collected in the same order.
		course.textHovers = Many<Text>(course.gameObject, "hover", 3);
		course.imageAttributes = Many<Image>(course.gameObject, "attribute", 3);
		course.labelAttributes = course.imageAttributes.Select(a => Child<Text>(a.gameObject, "label")).ToArray();
		course.BgAttributes = course.imageAttributes.Select(a => Child<Image>(a.gameObject, "background")).ToArray();
		// Three stars, whose objects are kept.
		course.stars = Objects(Many<Image>(course.gameObject, "star", 3));
		course.colorAttributes = new Color32[] { new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255) };
		// Five attribute sprites and eight course icon sprites, each array fixed only by its
		// count.
		courses.spriteAttributes = Sprites(5);
		courses.spriteCourseIcons = Sprites(8);
		Button(courses.gameObject, "buttonClose", courses.OnButtonClose);
		// The result screen is registered first and then handed to CourseResult for the rest of
		// its setup.
		CourseResult(Screen<UICourseResult>(ui, canvas, EPopup.CourseResults));
		UIGenericPopupExam exam = Screen<UIGenericPopupExam>(ui, canvas, EPopup.ExamPreview);
		Button(exam.gameObject, "buttonClose", exam.OnButtonClose);

		UIWork work = Screen<UIWork>(ui, canvas, EPopup.Work);
		work.workContainer = Child<VerticalLayoutGroup>(work.gameObject, "content").transform;
		// The job template comes from the hidden holder and carries fifteen work sprites.
		UIWorkBox job = Child<UIWorkBox>(prefabs, "job");
		job.buttonAccept = Button(job.gameObject, "buttonAccept", null);
		Persist(job.buttonAccept.onClick, job.ButtonAcceptJob);
		job.works = Sprites(15);
		work.workboxPrefab = job.gameObject;
		Button(work.gameObject, "buttonClose", work.ButtonClose);

		Screen<UIWeeklyExpenses>(ui, canvas, EPopup.WeeklyExpenses);

		UIGamesCollection games = Screen<UIGamesCollection>(ui, canvas, EPopup.CollectionGames);
		// The shelf's games scroll sideways and snap to the one in the middle.
		ScrollRect scroll = Child<ScrollRect>(games.gameObject, "scroll");
		// ScrollRect moves the RectTransform set as its content, here the horizontal layout child.
		// The same transform becomes the snapper's ScreensContainer and the screen's scrollParent,
		// so snapping and scrolling share one container.
		scroll.content = Child<HorizontalLayoutGroup>(scroll.gameObject, "content").GetComponent<RectTransform>();
		// ScrollRectSnap is added while the scene is built, not found, so the scroll object has no
		// snapper before this.
		games.scrollSnap = scroll.gameObject.AddComponent<ScrollRectSnap>();
		games.scrollSnap.ScreensContainer = scroll.content;
		games.scrollParent = scroll.content;
		UICollectionGameBox gameBox = Child<UICollectionGameBox>(prefabs, "gameBox");
		gameBox.gameObject.AddComponent<Canvas>();
		gameBox.sellButton = Button(gameBox.gameObject, "buttonSell", null);
		Persist(gameBox.sellButton.onClick, gameBox.OpenSellMenu);
		gameBox.botonCrear = Button(gameBox.gameObject, "buttonCreate", null);
		Persist(gameBox.botonCrear.onClick, gameBox.ButtonSelectGame);
		// Five stars, three trends (down, flat, up) and a box for each of the six video types.
		gameBox.stars = Many<Image>(gameBox.gameObject, "star", 5);
		gameBox.starsHovers = Objects(Many<Text>(gameBox.gameObject, "starsHover", 5));
		gameBox.trend = Objects(Many<Image>(gameBox.gameObject, "trend", 3));
		gameBox.tendenciesHovers = Objects(Many<Text>(gameBox.gameObject, "trendHover", 3));
		// Six video-type buttons, videoType0 to videoType5. The copy into type is needed for the
		// same shared loop variable reason as the closet's sections.
		gameBox.boxes = new Button[6];
		for (int i = 0; i < 6; i++)
		{
			int type = i;
			gameBox.boxes[i] = Button(gameBox.gameObject, "videoType" + i, null);
			Persist(gameBox.boxes[i].onClick, () => gameBox.SelectVideoType(type));
		}
		// Each array is built from boxes in order, so index k of all six holds the "number",
		// "videos", "lock", "selected", "image" and "text" children of videoTypek.
		gameBox.numberVideos = gameBox.boxes.Select(b => Child<Text>(b.gameObject, "number")).ToArray();
		gameBox.videosText = gameBox.boxes.Select(b => Child<Text>(b.gameObject, "videos")).ToArray();
		gameBox.lockets = gameBox.boxes.Select(b => Child<Image>(b.gameObject, "lock")).ToArray();
		gameBox.selecteds = gameBox.boxes.Select(b => Child<Image>(b.gameObject, "selected")).ToArray();
		gameBox.imageTypes = gameBox.boxes.Select(b => Child<Image>(b.gameObject, "image")).ToArray();
		gameBox.textTypes = gameBox.boxes.Select(b => Child<Text>(b.gameObject, "text")).ToArray();
		// The template with everything above is stored as the screen's entry prefab.
		games.videoEntryPrefab = gameBox.gameObject;
		// The filters by console, genre and rating list the games again.
		games.menuConsoles = Child<Dropdown>(games.gameObject, "menuConsoles");
		games.menuGenere = Child<Dropdown>(games.gameObject, "menuGenere");
		games.menuRating = Child<Dropdown>(games.gameObject, "menuRating");
		// The three dropdowns share one listener. The lambda drops the chosen index v, so any
		// change to any menu calls the same OnDropdownUpdateData.
		foreach (Dropdown menu in new[] { games.menuConsoles, games.menuGenere, games.menuRating })
			UnityEventTools.AddPersistentListener(menu.onValueChanged, v => games.OnDropdownUpdateData());
		Button(games.gameObject, "buttonClose", games.OnButtonClose);
		UIConsolesCollection consoles = Screen<UIConsolesCollection>(ui, canvas, EPopup.CollectionConsoles);
		Button(consoles.gameObject, "buttonClose", consoles.OnButtonClose);

		Screen<UIVideoCreativity>(ui, canvas, EPopup.VideoPlanning);
		Screen<UIPromocionar>(ui, canvas, EPopup.Promocionar);
		// The sale's confirmation: sell, or keep the item.
		UISellItem sell = Screen<UISellItem>(ui, canvas, EPopup.SellItem);
		Button(sell.gameObject, "buttonConfirmSell", sell.ButtonConfirmSell);
		Button(sell.gameObject, "buttonCancel", sell.ButtonCancel);
		UIOptionsScreen pause = Screen<UIOptionsScreen>(ui, canvas, EPopup.Options);
		Button(pause.gameObject, "buttonClose", pause.OnButtonClose, "_button_back");
		// The save button passes 0 to OnButtonSave through a lambda, because the Button call takes
		// no arguments.
		Button(pause.gameObject, "buttonSave", () => pause.OnButtonSave(0), "_button_save");
		Button(pause.gameObject, "buttonExit", pause.OnButtonExit, "_main_exit");
		// GameOptions sets up the options child and returns it, and the return value is what
		// gameOptions keeps.
		pause.gameOptions = GameOptions(Child<UIMainGameOptions>(pause.gameObject, "gameOptions"));
		UITime wait = Screen<UITime>(ui, canvas, EPopup.TimeWait);
		// The wait screen gets an Animator added here, and the sound manager is a child of the
		// screen.
		wait.gameObject.AddComponent<Animator>();
		wait.sound = Child<PlayerSoundManager>(wait.gameObject, "sound");
		// The audio source template for the sound manager comes from the hidden holder.
		wait.sound.audioSourcePrefab = Child<AudioSource>(prefabs, "audioSource").gameObject;
		// One named effect, "time", looped at full volume. Its clip is given the same name.
		wait.sound.soundEffects = new[] { new PlayerSoundManager.NamedAudio { name = "time", audio = new AudioClip { name = "time" }, loop = true, vol = 1f } };
		// The computer's sheet: the case on top, a row for each other part, the health bar,
		// repair and upgrade.
		UIInfoPC pc = Screen<UIInfoPC>(ui, canvas, EPopup.InfoPC);
		// Seven rows each of title, rendering and img (index 0 to 6). The arrays share the index,
		// so row k's title, text and image match.
		pc.title = Many<Text>(pc.gameObject, "title", 7);
		pc.rendering = Many<Text>(pc.gameObject, "rendering", 7);
		pc.img = Many<Image>(pc.gameObject, "img", 7);
		pc.repairButton = Button(pc.gameObject, "repairButton", pc.OnButtonRepair);
		// The upgrade call is onButtonUpgrade, and its button is stored as shopButton.
		pc.shopButton = Button(pc.gameObject, "shopButton", pc.onButtonUpgrade);
		Button(pc.gameObject, "buttonClose", pc.OnButtonClose);
		UIInfoHouse house = Screen<UIInfoHouse>(ui, canvas, EPopup.InfoHouse);
		// The house screen's move button is kept as move_button as well as wired to OnMoveButton.
		house.move_button = Button(house.gameObject, "move_button", house.OnMoveButton);
		Screen<UICompleteEventScreen>(ui, canvas, EPopup.EventComplete);

		UIMobileDevice mobile = Screen<UIMobileDevice>(ui, canvas, EPopup.Mobile);
		// Each of the five section buttons is kept on the mobile screen as well as wired. Close
		// calls HideMobile.
		mobile.wallButton = Button(mobile.gameObject, "buttonWall", mobile.ButtonOpenWall);
		mobile.friendsButton = Button(mobile.gameObject, "buttonFriends", mobile.ButtonOpenFriends);
		mobile.agendaButton = Button(mobile.gameObject, "buttonAgenda", mobile.ButtonOpenAgenda);
		mobile.selfieButton = Button(mobile.gameObject, "buttonSelfie", mobile.ButtonOpenSelfie);
		mobile.notificationsButton = Button(mobile.gameObject, "buttonNotifications", mobile.ButtonOpenNotifications);
		Button(mobile.gameObject, "buttonClose", mobile.HideMobile);
		// Each phone section is an Image child of the mobile screen with a "content" layout for
		// its rows. Its row template comes from the hidden holder. The selfie section sets only
		// its object.
		mobile.wallScreen = Child<Image>(mobile.gameObject, "wall").gameObject;
		mobile.wallContainer = Child<VerticalLayoutGroup>(mobile.wallScreen, "content").transform;
		mobile.wallRowPrefab = Child<UIMobileWallBox>(prefabs, "wallRow").gameObject;
		mobile.friendsScreen = Child<Image>(mobile.gameObject, "friends").gameObject;
		mobile.friendsContainer = Child<VerticalLayoutGroup>(mobile.friendsScreen, "content").transform;
		mobile.friendRowPrefab = Child<UIMobileFriendBox>(prefabs, "friendRow").gameObject;
		mobile.agendaScreen = Child<Image>(mobile.gameObject, "agenda").gameObject;
		mobile.agendaContainer = Child<VerticalLayoutGroup>(mobile.agendaScreen, "content").transform;
		UIMobileAgendaBox agendaRow = Child<UIMobileAgendaBox>(prefabs, "agendaRow");
		// Sixteen event sprites and five exam level images, examLevel0 to examLevel4.
		agendaRow.eventImages = Sprites(16);
		agendaRow.topExamLevel = Many<Image>(agendaRow.gameObject, "examLevel", 5);
		// Here the sprite counts use the full size of both enums, unlike the closet's labels,
		// which leave one value out.
		agendaRow.dressCodes = Sprites(System.Enum.GetValues(typeof(ClothDAO.Dresscode)).Length);
		agendaRow.dressColors = Sprites(System.Enum.GetValues(typeof(ClothDAO.DresscodeColor)).Length);
		mobile.agendaRowPrefab = agendaRow.gameObject;
		// The month buttons are looked up under the agenda section, not under the mobile root.
		Button(mobile.agendaScreen, "buttonPrevMonth", mobile.ButtonAgendaPrevMonth);
		Button(mobile.agendaScreen, "buttonNextMonth", mobile.ButtonAgendaNextMonth);
		mobile.notificationsScreen = Child<Image>(mobile.gameObject, "notifications").gameObject;
		mobile.notificationsContainer = Child<VerticalLayoutGroup>(mobile.notificationsScreen, "content").transform;
		mobile.notificationsRowPrefab = Child<UIMobileNotificationBox>(prefabs, "notificationRow").gameObject;
		mobile.selfieScreen = Child<Image>(mobile.gameObject, "selfie").gameObject;

		Screen<UISelfieScreen>(ui, canvas, EPopup.Selfie);
		// These three screens are kept in their own ui fields as well as in popups.
		ui.videoDetails = Screen<UIVideoDetailsScreen>(ui, canvas, EPopup.VideoDetails);
		ui.videoComments = Screen<UIVideoComments>(ui, canvas, EPopup.VideoComments);
		ui.videoResult = Screen<UIVideoResult>(ui, canvas, EPopup.VideoResult);
		Screen<UIPartyScreen>(ui, canvas, EPopup.Party);
		Screen<UIPromoteScreen>(ui, canvas, EPopup.Promote);
		Screen<UIGenericScreen>(ui, canvas, EPopup.GenericPopup);
		// These three run after every screen above has its popups slot.
		VideoScreens(ui);
		EventScreens(ui);
		HouseLifeInterface(ui, canvas);
	}

	// The web shop's browser, its stores (each store's object is the one the browser shows) and
	// the stores' item templates, filters and cart slots.
	static void ShopPrefab(UIController ui, GameObject prefabs)
	{
		// The browser is taken from the hidden holder. Each store below is a child of it and is
		// stored twice: as its component and as its object.
		UIWebShopScreen shop = Child<UIWebShopScreen>(prefabs, "UIWebShop");
		ui.prefabUiWebShop = shop.gameObject;
		shop.urlDropdown = Child<Dropdown>(shop.gameObject, "urlDropdown");
		// DropDownChange is bound with the dropdown's int value, unlike the lambdas below that
		// drop it.
		UnityEventTools.AddPersistentListener(shop.urlDropdown.onValueChanged, shop.DropDownChange);
		// Close and Home are made without a call and get theirs through Persist, since the browser
		// itself is a template.
		Persist(Button(shop.gameObject, "buttonClose", null).onClick, shop.OnButtonClose);
		Persist(Button(shop.gameObject, "buttonHome", null).onClick, shop.OnButtonHome);
		shop.amazingOn = Child<UIAmazingOnShop>(shop.gameObject, "amazingOn");
		shop.uiAmazingOn = shop.amazingOn.gameObject;
		shop.idea = Child<UIIdeaShop>(shop.gameObject, "idea");
		shop.uiIdea = shop.idea.gameObject;
		shop.newejj = Child<UINewejjShop>(shop.gameObject, "newejj");
		shop.uiNewejj = shop.newejj.gameObject;
		shop.superfood = Child<UISuperfoodShop>(shop.gameObject, "superfood");
		shop.uiSuperfood = shop.superfood.gameObject;
		shop.tobby = Child<UITobbyShop>(shop.gameObject, "tobby");
		shop.uiTobby = shop.tobby.gameObject;
		shop.consoles = Child<UIAllConsoles>(shop.gameObject, "consoles");
		shop.uiConsoles = shop.consoles.gameObject;
		// The main page links to each store; a store that is not open yet shows its blocker.
		shop.uiMain = Child<Image>(shop.gameObject, "main").gameObject;
		// The AmazingOn link is a plain button with no blocker. The other five stores go through
		// Link, which also returns the "Locked" object beside the link.
		Persist(Button(shop.uiMain, "buttonAmazingOn", null).onClick, shop.OpenAmazingOn);
		// For example, "buttonIdea" gives the link activer_Idea and the blocker
		// "buttonIdeaLocked".
		shop.activer_Idea = Link(shop.uiMain, "buttonIdea", shop.OpenIdea, out shop.blocker_Idea);
		shop.activer_Newejj = Link(shop.uiMain, "buttonNewejj", shop.OpenNewejj, out shop.blocker_Newejj);
		shop.activer_Superfood = Link(shop.uiMain, "buttonSuperfood", shop.OpenSuperfood, out shop.blocker_Superfood);
		shop.activer_Tobby = Link(shop.uiMain, "buttonTobby", shop.OpenTobby, out shop.blocker_Tobby);
		shop.activer_Consoles = Link(shop.uiMain, "buttonConsoles", shop.OpenConsoles, out shop.blocker_Consoles);

		UIAmazingOnShop games = shop.amazingOn;
		games.trAmazingOnContent = Child<VerticalLayoutGroup>(games.gameObject, "content").transform;
		// The game template sits under the store itself and is stored as originalGameItemBox. Its
		// edition box carries the buy button.
		UIGameItemBox item = games.originalGameItemBox = Child<UIGameItemBox>(games.gameObject, "game");
		item.boxDigital = Child<UIGameEditionBox>(item.gameObject, "edition");
		item.boxDigital.button = Button(item.boxDigital.gameObject, "buttonBuy", null);
		Persist(item.boxDigital.button.onClick, item.boxDigital.OnButtonClicked);
		// Five stars, a hover for each number of stars and one for each market trend.
		item.stars = Child<HorizontalLayoutGroup>(item.gameObject, "stars").gameObject;
		// The loop runs six times, i = 0 to 5. The guard looks up only star0 to star4, while the
		// hovers run from hoverStars0 to hoverStars5.
		item.hoverStars = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			if (i < 5) Child<Image>(item.stars, "star" + i);
			item.hoverStars[i] = Child<Text>(item.gameObject, "hoverStars" + i).gameObject;
		}
		// The three trend hovers are kept in the order low, mid, high.
		item.hovers = new[] { Child<Text>(item.gameObject, "hoverLow").gameObject, Child<Text>(item.gameObject, "hoverMid").gameObject, Child<Text>(item.gameObject, "hoverHigh").gameObject };
		// This template sits in the store rather than being kept in the holder alone, so it is
		// hidden on its own like the food template.
		item.gameObject.SetActive(false);
		games.amazingOnConsole = Child<Dropdown>(games.gameObject, "dropdownConsole");
		// The lambda drops the dropdown's value, so every console change calls
		// OnDropdownConsoleChanged with no argument.
		UnityEventTools.AddPersistentListener(games.amazingOnConsole.onValueChanged, v => games.OnDropdownConsoleChanged());
		Persist(Button(games.gameObject, "buttonCart", null).onClick, games.AmzingOnCartClicked);
		games.amazingOnCart = Child<Image>(games.gameObject, "cart").gameObject;
		// CartSlots hands each slot's index to the Func, so slot 2's delete button calls
		// OnamazingOnDeleteClicked(2).
		games.amazingOnCartItem = CartSlots(games.amazingOnCart, i => () => games.OnamazingOnDeleteClicked(i));
		// The five Parts arrays are indexed like amazingOnCartItem, so index k of each holds a
		// part of cart slot k.
		games.amazingOnCartItemTitle = Parts<Text>(games.amazingOnCartItem, "title");
		games.amazingOnCartItemImage = Parts<Image>(games.amazingOnCartItem, "image");
		games.amazingOnCartItemEdition = Parts<Text>(games.amazingOnCartItem, "edition");
		games.amazingOnCartItemPrice = Parts<Text>(games.amazingOnCartItem, "price");
		games.amazingOnCartItemDate = Parts<Text>(games.amazingOnCartItem, "date");
		// The cart has its own "price" total, separate from the parts of each slot.
		games.amazingOnCartPrice = Child<Text>(games.amazingOnCart, "price");
		games.amazingOnCartPurchaseButton = Button(games.amazingOnCart, "buttonPurchase", null);
		Persist(games.amazingOnCartPurchaseButton.onClick, games.OnAmazingOnPurchaseClicked);
		Persist(Button(games.amazingOnCart, "buttonDeleteAll", null).onClick, games.OnAmazingOnDeleteAllClicked);
		// An Animator is added to the store object and kept as animCarritoText.
		games.animCarritoText = games.gameObject.AddComponent<Animator>();

		// The other stores: each lists copies of its item (the technology, consoles and clothes
		// stores by a filter) and keeps a cart whose slots (each with a button that takes its item
		// out) hold what is bought at once.
		UINewejjShop tech = shop.newejj;
		tech.trNewejjContent = Child<VerticalLayoutGroup>(tech.gameObject, "content").transform;
		// This store's items get five quality stars. The other stores pass 0, which gives their
		// items an empty star array.
		tech.originalItemBox = ShopItem(tech.gameObject, 5);
		// filterAll passes -1. Each TYPE value then gets a button named "filter" plus the value's
		// enum name, which passes the value as an int.
		Persist(Button(tech.gameObject, "filterAll", null).onClick, () => tech.SetFilter(-1));
		foreach (int model in System.Enum.GetValues(typeof(TechonolgyItem.TYPE)))
			Persist(Button(tech.gameObject, "filter" + (TechonolgyItem.TYPE)model, null).onClick, () => tech.SetFilter(model));
		Persist(Button(tech.gameObject, "buttonCart", null).onClick, tech.newejjCartClicked);
		// The cart total text sits on the store as "cartPrice", outside the cart object.
		tech.newejjCarttext = Child<Text>(tech.gameObject, "cartPrice");
		tech.newejjCart = Child<Image>(tech.gameObject, "cart").gameObject;
		// Each slot's delete button removes the item at its own index, and the part arrays follow
		// the slot order.
		tech.newejjCartItem = CartSlots(tech.newejjCart, i => () => tech.OnnewejjDeleteClicked(i));
		tech.newejjCartItemTitle = Parts<Text>(tech.newejjCartItem, "title");
		tech.newejjCartItemImage = Parts<Image>(tech.newejjCartItem, "image");
		tech.newejjCartItemPrice = Parts<Text>(tech.newejjCartItem, "price");
		tech.newejjCartItemDate = Parts<Text>(tech.newejjCartItem, "date");
		tech.newejjCartPurchaseButton = Button(tech.newejjCart, "buttonPurchase", null);
		Persist(tech.newejjCartPurchaseButton.onClick, tech.OnnewejjPurchaseClicked);
		Persist(Button(tech.newejjCart, "buttonDeleteAll", null).onClick, tech.OnnewejjDeleteAllClicked);

		UIAllConsoles consoles = shop.consoles;
		consoles.trConsolesContent = Child<VerticalLayoutGroup>(consoles.gameObject, "content").transform;
		// Each of the three filter buttons calls a method of its own rather than passing a filter
		// value.
		consoles.originalConsoleItemBox = ShopItem(consoles.gameObject, 0);
		Persist(Button(consoles.gameObject, "filterConsoles", null).onClick, consoles.OnConsoleFilter);
		Persist(Button(consoles.gameObject, "filterMobiles", null).onClick, consoles.OnMobileFilter);
		Persist(Button(consoles.gameObject, "filterTablets", null).onClick, consoles.OnPortableFilter);
		Persist(Button(consoles.gameObject, "buttonCart", null).onClick, consoles.ConsolesCartClicked);
		// The consoles store has two totals: "cartPrice" on the store and "price" inside the cart.
		consoles.consolesCarttext = Child<Text>(consoles.gameObject, "cartPrice");
		consoles.consolesCart = Child<Image>(consoles.gameObject, "cart").gameObject;
		// The cart's parts follow the amazingOn cart's layout, edition included.
		consoles.consolesCartItem = CartSlots(consoles.consolesCart, i => () => consoles.OnConsolesDeleteClicked(i));
		consoles.consolesCartItemTitle = Parts<Text>(consoles.consolesCartItem, "title");
		consoles.consolesCartItemImage = Parts<Image>(consoles.consolesCartItem, "image");
		consoles.consolesCartItemEdition = Parts<Text>(consoles.consolesCartItem, "edition");
		consoles.consolesCartItemPrice = Parts<Text>(consoles.consolesCartItem, "price");
		consoles.consolesCartItemDate = Parts<Text>(consoles.consolesCartItem, "date");
		consoles.consolesCartPrice = Child<Text>(consoles.consolesCart, "price");
		consoles.consolesCartPurchaseButton = Button(consoles.consolesCart, "buttonPurchase", null);
		Persist(consoles.consolesCartPurchaseButton.onClick, consoles.OnConsolesPurchaseClicked);
		Persist(Button(consoles.consolesCart, "buttonDeleteAll", null).onClick, consoles.OnConsolesDeleteAllClicked);
		// Its cart waits closed (the other stores close theirs as they fill).
		consoles.consolesCart.SetActive(false);

		UIIdeaShop deco = shop.idea;
		deco.trIdeaContent = Child<VerticalLayoutGroup>(deco.gameObject, "content").transform;
		// The decoration store has no filters. Its cart slots include an edition part.
		deco.originalItemBox = ShopItem(deco.gameObject, 0);
		Persist(Button(deco.gameObject, "buttonCart", null).onClick, deco.IdeaCartClicked);
		deco.ideaCarttext = Child<Text>(deco.gameObject, "cartPrice");
		deco.ideaCart = Child<Image>(deco.gameObject, "cart").gameObject;
		deco.ideaCartItem = CartSlots(deco.ideaCart, i => () => deco.OnIdeaDeleteClicked(i));
		deco.ideaCartItemTitle = Parts<Text>(deco.ideaCartItem, "title");
		deco.ideaCartItemImage = Parts<Image>(deco.ideaCartItem, "image");
		deco.ideaCartItemEdition = Parts<Text>(deco.ideaCartItem, "edition");
		deco.ideaCartItemPrice = Parts<Text>(deco.ideaCartItem, "price");
		deco.ideaCartItemDate = Parts<Text>(deco.ideaCartItem, "date");
		deco.ideaCartPurchaseButton = Button(deco.ideaCart, "buttonPurchase", null);
		Persist(deco.ideaCartPurchaseButton.onClick, deco.OnIdeaPurchaseClicked);
		Persist(Button(deco.ideaCart, "buttonDeleteAll", null).onClick, deco.OnIdeaDeleteAllClicked);

		UISuperfoodShop food = shop.superfood;
		food.trSuperfoodContent = Child<VerticalLayoutGroup>(food.gameObject, "content").transform;
		// The food cart's slots have no edition part, and the cart has no total inside it, only
		// "cartPrice" on the store.
		food.originalItemBox = ShopItem(food.gameObject, 0);
		Persist(Button(food.gameObject, "buttonCart", null).onClick, food.superfoodCartClicked);
		food.superfoodCartText = Child<Text>(food.gameObject, "cartPrice");
		food.superfoodCart = Child<Image>(food.gameObject, "cart").gameObject;
		food.superfoodCartItem = CartSlots(food.superfoodCart, i => () => food.OnSuperfoodDeleteClicked(i));
		food.superfoodCartItemTitle = Parts<Text>(food.superfoodCartItem, "title");
		food.superfoodCartItemImage = Parts<Image>(food.superfoodCartItem, "image");
		food.superfoodCartItemPrice = Parts<Text>(food.superfoodCartItem, "price");
		food.superfoodCartItemDate = Parts<Text>(food.superfoodCartItem, "date");
		food.superfoodCartPurchaseButton = Button(food.superfoodCart, "buttonPurchase", null);
		Persist(food.superfoodCartPurchaseButton.onClick, food.OnSuperfoodPurchaseClicked);
		Persist(Button(food.superfoodCart, "buttonDeleteAll", null).onClick, food.OnSuperfoodDeleteAllClicked);

		// The clothes store filters by the kind of piece (the body's own features are not sold).
		UITobbyShop clothes = shop.tobby;
		// The clothes store has no "cartPrice" on the store. Its only total is the cart's own
		// "price".
		clothes.trTobbyContent = Child<VerticalLayoutGroup>(clothes.gameObject, "content").transform;
		clothes.originalItemBox = ShopItem(clothes.gameObject, 0);
		Persist(Button(clothes.gameObject, "filterAll", null).onClick, () => clothes.SetFilter(-1));
		// Seven piece types get a filter button each, named "filter" plus the type name. Each
		// button passes the type as an int, with -1 for all.
		foreach (PieceData.Type type in new[] { PieceData.Type.torso, PieceData.Type.legs, PieceData.Type.shoes, PieceData.Type.hat, PieceData.Type.glasses, PieceData.Type.neck, PieceData.Type.piercing })
			Persist(Button(clothes.gameObject, "filter" + type, null).onClick, () => clothes.SetFilter((int)type));
		Persist(Button(clothes.gameObject, "buttonCart", null).onClick, clothes.TobbyCartClicked);
		clothes.tobbyCart = Child<Image>(clothes.gameObject, "cart").gameObject;
		clothes.tobbyCartItem = CartSlots(clothes.tobbyCart, i => () => clothes.OnTobbyDeleteClicked(i));
		clothes.tobbyCartItemTitle = Parts<Text>(clothes.tobbyCartItem, "title");
		clothes.tobbyCartItemImage = Parts<Image>(clothes.tobbyCartItem, "image");
		clothes.tobbyCartItemPrice = Parts<Text>(clothes.tobbyCartItem, "price");
		clothes.tobbyCartItemDate = Parts<Text>(clothes.tobbyCartItem, "date");
		clothes.tobbyCartPrice = Child<Text>(clothes.tobbyCart, "price");
		clothes.tobbyCartPurchaseButton = Button(clothes.tobbyCart, "buttonPurchase", null);
		Persist(clothes.tobbyCartPurchaseButton.onClick, clothes.OnTobbyPurchaseClicked);
		Persist(Button(clothes.tobbyCart, "buttonDeleteAll", null).onClick, clothes.OnTobbyDeleteAllClicked);
	}

	// A store's item, which the store copies for each row: the quality stars the store shows, the
	// powers (icon and figure, hidden until the store sets them) and the information hovers (shown
	// by the store for what has them, the second only for what has a second list). A copy that
	// flies to the cart leaves the layout.
	static UIGenericShopItemBox ShopItem(GameObject store, int stars)
	{
		UIGenericShopItemBox item = Child<UIGenericShopItemBox>(store, "item");
		// A LayoutElement is added to the item while the scene is built, so every copy carries
		// one.
		item.gameObject.AddComponent<LayoutElement>();
		item.starsQuality = Many<Image>(item.gameObject, "star", stars);
		// Four power icons, power0 to power3, each with a "text" child collected in the same
		// order.
		item.iconPower = Many<Image>(item.gameObject, "power", 4);
		item.textPower = item.iconPower.Select(p => Child<Text>(p.gameObject, "text")).ToArray();
		foreach (Image power in item.iconPower) power.gameObject.SetActive(false);
		item.info = Child<Image>(item.gameObject, "info").gameObject;
		// Two hovers under "info". Both texts are kept, but hover1 starts hidden inside the hidden
		// info panel.
		Image[] hovers = Many<Image>(item.info, "hover", 2);
		item.textInfoHover = hovers.Select(h => Child<Text>(h.gameObject, "text")).ToArray();
		hovers[1].gameObject.SetActive(false);
		item.info.SetActive(false);
		// The item hides itself last, after its parts are set.
		item.gameObject.SetActive(false);
		return item;
	}

	// A cart's three slots; the call given for a slot's index is its delete button's.
	static GameObject[] CartSlots(GameObject cart, System.Func<int, UnityAction> delete)
	{
		// Three slots, item0 to item2, each an Image child of the cart, kept as objects.
		GameObject[] slots = Objects(Many<Image>(cart, "item", 3));
		for (int i = 0; i < slots.Length; i++)
			Persist(Button(slots[i], "buttonDelete", null).onClick, delete(i));
		return slots;
	}

	// A part of each slot, in order.
	static T[] Parts<T>(GameObject[] slots, string name) where T : Component
	{
		// The result is indexed like slots, so slot k's part is at k.
		return slots.Select(s => Child<T>(s, name)).ToArray();
	}

	/// <summary>
	/// Builds a store link whose call goes through Persist. The locked object is looked up beside
	/// the link under the same page, named after the link plus "Locked".
	/// </summary>
	static GameObject Link(GameObject page, string name, UnityAction open, out GameObject blocker)
	{
		Button link = Button(page, name, null);
		Persist(link.onClick, open);
		blocker = Child<Image>(page, name + "Locked").gameObject;
		return link.gameObject;
	}

	// A list of the profile's left menu, whose row template (a button) the copies keep.
	static UIMyInfoMenuYoutuber YoutuberList(GameObject parent, string name)
	{
		UIMyInfoMenuYoutuber list = Child<UIMyInfoMenuYoutuber>(parent, name);
		// The row component is added to the template button's own object, and the button's click
		// is bound to that component's OnClick.
		list.itemTemplate = Button(list.gameObject, "itemTemplate", null).gameObject.AddComponent<UIMyInfoMenuYoutuberItem>();
		Persist(list.itemTemplate.GetComponent<Button>().onClick, list.itemTemplate.OnClick);
		return list;
	}

	// Slots of a kind, in order.
	static T[] Many<T>(GameObject parent, string name, int count) where T : Component
	{
		// The names run from name0 to name(count - 1). For example, Many<Image>(x, "star", 3)
		// gives star0, star1 and star2 in that order, and a count of 0 gives an empty array.
		return Enumerable.Range(0, count).Select(i => Child<T>(parent, name + i)).ToArray();
	}

	static GameObject[] Objects<T>(T[] components) where T : Component
	{
		// Keeps the order, so index k of the result is the object of components[k].
		return components.Select(c => c.gameObject).ToArray();
	}

	static Sprite[] Sprites(int count)
	{
		// Each sprite gets a new 1×1 texture of its own, covering the whole texture with the pivot
		// at the centre. Only the count differs between calls.
		return Enumerable.Range(0, count).Select(i => Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f))).ToArray();
	}

	// A screen of UIController, at its place in popups, hidden.
	static T Screen<T>(UIController ui, GameObject canvas, EPopup popup) where T : UIGenericScreen
	{
		// The child's name is the enum value's name, and its slot is the enum's integer value.
		// ui.popups must already have a slot for every EPopup value used.
		T screen = Child<T>(canvas, popup.ToString());
		ui.popups[(int)popup] = screen;
		// Every screen is hidden once it is registered. Stats, for example, stays hidden until its
		// opener shows it.
		screen.gameObject.SetActive(false);
		return screen;
	}

	// A drop-down list whose rows are copies of its item (a toggle with its label).
	static UIPopupList PopupList(GameObject parent, string name)
	{
		UIPopupList list = Child<UIPopupList>(parent, name);
		// The list's own button opens it through Persist, since the list lives in a screen.
		Persist(Button(list.gameObject, "button", null).onClick, list.OpenPopup);
		list.panelList = Child<Image>(list.gameObject, "panel");
		list.rectPanel = list.panelList.GetComponent<RectTransform>();
		// trpanelContent is the RectTransform of the panel's "content" layout, and rectPanel is
		// the panel's own.
		list.trpanelContent = Child<VerticalLayoutGroup>(list.panelList.gameObject, "content").GetComponent<RectTransform>();
		UIPopupItem item = Child<UIPopupItem>(list.gameObject, "item");
		// A Toggle is added to the row template, which is then hidden and kept as itemInstace.
		item.gameObject.AddComponent<Toggle>();
		item.label = Child<Text>(item.gameObject, "label");
		item.gameObject.SetActive(false);
		list.itemInstace = item.gameObject;
		return list;
	}

	// A call the scene holds, which the copies of a template keep.
	static void Persist(UnityEvent e, UnityAction call)
	{
		// UnityEventTools comes from UnityEditor.Events, so this call runs only in the editor. A
		// listener it adds is saved on the event itself.
		UnityEventTools.AddPersistentListener(e, call);
	}
}
