// Scene data of the house scenes (habitacio_marc_house0..5): the objects that Game looks for when
// the scene loads (FindObjectOfType in Game.cUpdate), the house's furniture (the T* objects the
// player clicks, each with its collider and the point where it is used), and its copy of
// CommonClon, whose waking shows CommonClon's children (the game and its interface) and starts the
// game. The characters Game instantiates are prefabs (assets outside the scene) whose look is
// blank art.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
	static void House(int number)
	{
		// Reached without the game (from the developers' scene), the house's copy of CommonClon
		// sends the player to the main menu (CommonClon.Awake): the rest of the house needs the game.
		if (CommonClon.instance == null)
		{
			Root<CommonClon>("CommonClon");
			return;
		}
		// The avatar pieces' catalogue that dresses the characters (a loaded game comes here
		// without character creation).
		AvatarCombinationRoot();
		// The items assigner's pool of game boxes that an opened delivery shows.
		ItemsAssigner assigner = Root<ItemsAssigner>("ItemsAssigner");
		if (Resources.Load("Prefabs/gamemodel") == null) Resources.AddPrefab("Prefabs/gamemodel").AddComponent<MeshRenderer>();
		assigner.factoryItems = new System.Collections.Generic.List<ItemsAssigner.FactoryItem> { new ItemsAssigner.FactoryItem { name = "gamemodel", go = (GameObject)Resources.Load("Prefabs/gamemodel"), quantity = 2 } };
		// The main camera picks the clicked furniture and characters, moves, rotates and zooms.
		CameraControllers cameras = MainCamera();
		// Its image effects, which the graphics settings switch on and off.
		foreach (System.Type effect in new[] { typeof(ColorCorrectionCurves), typeof(ScreenOverlay), typeof(VignetteAndChromaticAberration), typeof(ScreenSpaceAmbientOcclusion), typeof(Bloom), typeof(Antialiasing), typeof(PostprocessingListener) })
			cameras.mainCamera.gameObject.AddComponent(effect);
		GenerateYoutubers photos = Root<GenerateYoutubers>("GenerateYoutubers");
		ActionPositions positions = Root<ActionPositions>("ActionPositions");
		positions.trDoorEntrance = Point(positions.gameObject, "trDoorEntrance");
		positions.trDoorEntrance.position = new Vector3(0f, 0f, -5f);
		positions.trStartingPlayer = Point(positions.gameObject, "trStartingPlayer");
		Root<PlayerSpawn>("PlayerSpawn").isMainPlayer = true;
		Root<Door>("Door");
		// The smoke that a worn computer gives off.
		Root<FXPool>("FXPool");
		Furniture<TFloor>("floor", new Vector3(1f, 0f, -2f));
		Furniture<TDoor>("door", new Vector3(0f, 0f, -4f));
		Furniture<TBed>("bed", new Vector3(3f, 0f, 2f));
		Furniture<TFreezer>("freezer", new Vector3(-3f, 0f, 2f));
		UISpawner spawner = Spawner();
		CourseStatus(spawner);
		Root<CommonClon>("CommonClon");
		// The computer, the shelves and the box wake after the game (their health needs it).
		Computer(new Vector3(-1f, 0f, 3f));
		Shelves(new Vector3(1.5f, 0f, 3.5f));
		Box(new Vector3(0f, 0f, -2.5f));
		// The decorations the catalogue sells, each in its place: shown once owned, and copied by
		// the box that brings one.
		Root<TDecoration>("trash_bin").type = DecorationDAO.TYPE.TRASH_BIN;
		Root<TDecoration>("fan").type = DecorationDAO.TYPE.FAN;
		// The phones the catalogue sells (TMobile, group 0), as ItemsAssigner expects them: copied
		// by the box that brings one.
		foreach (GamingPlatformDAO.GamingPlatform phone in new[] { GamingPlatformDAO.GamingPlatform.MobileB1G1, GamingPlatformDAO.GamingPlatform.MobileB2G1, GamingPlatformDAO.GamingPlatform.MobileB1G2, GamingPlatformDAO.GamingPlatform.MobileB2G2 })
		{
			TMobile mobile = Root<TMobile>(phone.ToString());
			mobile.platform = phone;
			mobile.goCameraWhenUsed = Child<Camera>(mobile.gameObject, "cameraWhenUsed").gameObject;
		}

		Game game = CommonClon.instance.GetComponentInChildren<Game>(true);
		if (game.prefabPlayer == null || game.prefabPlayer.GetComponent<PlayerStateManager>() == null)
		{
			// The scene file holds no visitors (Game sets those references when one comes in) and
			// its prefabs are the character assets: the fill's children for them go.
			for (int i = game.transform.childCount - 1; i >= 0; i--)
				Object.DestroyImmediate(game.transform.GetChild(i).gameObject);
			game.momReference = game.companionReference = game.loverReference = null;
			game.prefabPlayer = Character("prefabPlayer");
			game.prefabMom = Character("prefabMom");
			game.prefabChacha = Character("prefabChacha");
			game.prefabTechnician = Character("prefabTechnician");
			game.prefabArrow = Character("prefabArrow");
		}
		// The portraits' model: the character the photo generator copies and dresses for each one.
		photos.player = game.prefabPlayer;
		// The cover generator that new games of the market are drawn with (its camera, title and
		// the background and console pictures).
		if (Resources.Load("Prefabs/GameCaratulaGenerator") == null)
		{
			GameObject covers = Resources.AddPrefab("Prefabs/GameCaratulaGenerator");
			covers.AddComponent<Camera>();
			CaratulaGenerator generator = covers.AddComponent<CaratulaGenerator>();
			generator.text = Child<UnityEngine.UI.Text>(covers, "text");
			generator.bgRenderer = Child<MeshRenderer>(covers, "background");
			generator.conRenderer = Child<MeshRenderer>(covers, "console");
		}
		HouseFloors(number);
		HouseLife();
		Visitors();
		ComputerSeat();
	}

	// The canvas of the circular menus that clicked objects open, with the relation box shown over
	// a talk and the experience sparks (the interface's).
	static UISpawner Spawner()
	{
		UISpawner spawner = Root<Canvas>("UISpawner").gameObject.AddComponent<UISpawner>();
		spawner.originalCircularPanel = Child<UICircularMenu>(spawner.gameObject, "circularMenu").gameObject;
		spawner.uiBoxRelacioStatus = Child<RectTransform>(spawner.gameObject, "uiBoxRelacioStatus").gameObject.AddComponent<UIBoxRelacioStatus>();
		spawner.uiBoxRelacioStatus.gameObject.SetActive(false);
		spawner.uiExpParticles = CommonClon.instance.GetComponentInChildren<UIExpParticlesFX>(true);
		return spawner;
	}

	// The main camera (of the house and the places): it picks what is clicked, moves, rotates and
	// zooms.
	static CameraControllers MainCamera()
	{
		CameraControllers cameras = Root<CameraControllers>("Cameras");
		cameras.mainCamera = Child<Camera>(cameras.gameObject, "mainCamera");
		cameras.mainCamera.gameObject.tag = "MainCamera";
		cameras.mainCamera.gameObject.AddComponent<MousePick>();
		cameras.mainCamera.transform.position = new Vector3(0f, 5f, -6f);
		cameras.mainCamera.gameObject.AddComponent<CameraMove>().target = new GameObject("cameraTarget").transform;
		return cameras;
	}

	// A piece of furniture: its collider (what the mouse picks) and the point where it is used.
	static T Furniture<T>(string name, Vector3 position) where T : TActionObject
	{
		T t = Root<T>(name);
		t.transform.position = position;
		t.gameObject.AddComponent<BoxCollider>();
		t.trStart = Point(t.gameObject, "trStart");
		t.trStart.localPosition = new Vector3(0f, 0f, -1f);
		return t;
	}

	// The desk's computer (group 0): its collider is on while seven parts, one a kind, are shown
	// (the active owned technology's ids: case 1 ... headphones 7, the better case 9); it breaks
	// with use; the monitor holds the screen that shop and editor open on.
	static void Computer(Vector3 position)
	{
		TComputer pc = Furniture<TComputer>("computer", position);
		pc.platform = GamingPlatformDAO.GamingPlatform.PC;
		pc.canBreak = true;
		pc.trStartRepair = Point(pc.gameObject, "trStartRepair");
		pc.trStartRepair.localPosition = new Vector3(0.5f, 0f, -0.8f);
		// The webcam that films the recording (the card game shows it) and the camera of the seat.
		pc.cameraWebcamRT = Child<Camera>(pc.gameObject, "webcamCamera").gameObject.AddComponent<CameraWebCamRealtimeRT>();
		pc.goCameraWhenUsed = Child<Camera>(pc.gameObject, "cameraWhenUsed").gameObject;
		// The parts of each level the catalogue sells (the basic ones, named 1, and the better
		// case, 2), shown by what is owned.
		string[] names = { "case", "keyboard", "monitor", "mouse", "webcam", "micro", "headphones", "case" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject go = new GameObject(names[i] + (i < 7 ? "1" : "2"));
			go.transform.SetParent(pc.transform, false);
			TComputerPart part;
			if (i == 0 || i == 7) part = go.AddComponent<TCase>();
			else if (i == 1) part = go.AddComponent<TKeyboard>();
			else if (i == 2) part = go.AddComponent<TMonitor>();
			else if (i == 3) part = go.AddComponent<TMouse>();
			else if (i == 4) part = go.AddComponent<TWebcam>();
			else if (i == 5) part = go.AddComponent<TMicro>();
			else { part = go.AddComponent<THeadphone>(); go.AddComponent<MeshRenderer>(); }
			part.computer = pc;
			part.type = (TechonolgyItem.TYPE)(i % 7);
			part.id = i < 7 ? i + 1 : 9;
		}
	}

	// The body controller's states at the computer: sitting down ends sitting idle, where the
	// typing poses (normal, tired, sleepy) are; playing on the computer is the recording pose.
	static void ComputerSeat()
	{
		RuntimeAnimatorController body = (RuntimeAnimatorController)Resources.Load("Animator/Bip Controller");
		if (body.states.Any(s => s.tag == "sit_idle"))
			return;
		body.states = body.states.Concat(new[]
		{
			State("anim_sit", "sit", Exit("anim_sit_idle")),
			State("anim_sit_idle", "sit_idle"),
			State("anim_sit_typing_tired", "sit_idle"),
			State("anim_sit_typing_sleepy", "sit_idle"),
			State("anim_sit_play_pc", "playing_pc"),
		}).ToArray();
		body.anyStateTransitions = body.anyStateTransitions.Concat(new[] { On("sit", "anim_sit"), On("normal", "anim_sit_idle"), On("tired", "anim_sit_typing_tired"), On("sleepy", "anim_sit_typing_sleepy"), On("play_pc", "anim_sit_play_pc") }).ToArray();
	}

	// The shelves: the owned games' boxes and the consoles kept (a model for each console the
	// shelf can hold), each part with its collider, and the camera that flies to them.
	static void Shelves(Vector3 position)
	{
		GameShelf shelf = Root<GameShelf>("GameShelf");
		shelf.transform.position = position;
		TCollectionGames games = Furniture<TCollectionGames>("gamesShelf", position);
		games.transform.SetParent(shelf.transform, true);
		shelf.colliderGamesShelves = games.GetComponent<Collider>();
		TCollectionConsoles consoles = Furniture<TCollectionConsoles>("consolesShelf", position + new Vector3(1f, 0f, 0f));
		consoles.transform.SetParent(shelf.transform, true);
		shelf.colliderConsoleShelves = consoles.GetComponent<Collider>();
		shelf.upperGamesShelf = Point(games.gameObject, "upperGamesShelf");
		for (int i = 0; i < 6; i++) Child<MeshRenderer>(shelf.upperGamesShelf.gameObject, "game" + i);
		shelf.consolesRefs = Point(consoles.gameObject, "consolesRefs");
		TConsole console = Child<TConsole>(shelf.consolesRefs.gameObject, "console");
		console.platform = GamingPlatformDAO.GamingPlatform.ConsoleB1G1;
		// A console kept on the shelf is plugged into no television.
		EngineHost.LeaveEmpty(console, "associatedTelevision");
		Child<TPortable>(shelf.consolesRefs.gameObject, "portable").platform = GamingPlatformDAO.GamingPlatform.PortableConsoleB1G1;
		foreach (Transform t in shelf.consolesRefs)
		{
			t.gameObject.AddComponent<MeshRenderer>();
			t.gameObject.AddComponent<BoxCollider>();
			// The camera that shows the game while a video is recorded on it.
			t.GetComponent<TGenericConsole>().goCameraWhenUsed = Child<Camera>(t.gameObject, "cameraWhenUsed").gameObject;
		}
	}

	// The delivery box: hidden until a delivery comes; clicked, it opens (its animation shows the
	// bought item halfway) and the item flies to its place.
	static void Box(Vector3 position)
	{
		BoxPresent box = Root<BoxPresent>("BoxPresent");
		box.transform.position = position;
		GameObject go = new GameObject("box");
		go.transform.SetParent(box.transform, false);
		TBoxGift gift = go.AddComponent<TBoxGift>();
		gift.box = box;
		gift.trStart = Point(go, "trStart");
		gift.trStart.localPosition = new Vector3(0f, 0f, -1f);
		box.mycollider = go.AddComponent<BoxCollider>();
		box.animator = go.AddComponent<Animator>();
		box.animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "open", events = new[] { new AnimationEvent { functionName = "OnAnimationEventOpenBox", time = 0.5f } } } } };
		go.AddComponent<CharacterAnimationEventsHandler>();
		box.trDummy = Point(box.gameObject, "trDummy");
	}

	// A character prefab: the mover with its agent, the customizer and the state manager; its first
	// child holds the body's animator and the mesh combiner, whose skeleton is another asset.
	static GameObject Character(string name)
	{
		GameObject prefab = Resources.AddPrefab("Prefabs/" + name);
		prefab.AddComponent<NavMeshAgent>();
		CharacterMoveTo mover = prefab.AddComponent<CharacterMoveTo>();
		PlayerCustomizer customizer = prefab.AddComponent<PlayerCustomizer>();
		PlayerStateManager manager = prefab.AddComponent<PlayerStateManager>();
		manager.chrMoveto = mover;
		manager.customizer = customizer;
		SkinnedMeshCombiner smc = Child<SkinnedMeshCombiner>(prefab, "root_smr");
		smc.gameObject.AddComponent<Animator>();
		customizer.smc = smc;
		customizer.animatorsBasic = new System.Collections.Generic.List<Animator>();
		manager.uiBubble = Child<UIBubble>(prefab, "uiBubble");
		manager.actionQueue = new System.Collections.Generic.List<OrderQueue>();
		manager.eventMinigameController = new System.Collections.Generic.List<EventMiniGameController>();
		manager.outlines = new OutlineObject[0];
		smc.originalRoot = Skeleton(Resources.AddPrefab("Prefabs/Bip001"));
		smc.root = Skeleton(Point(smc.gameObject, "Bip001").gameObject);
		return prefab;
	}

	// The skeleton's bones that the code reaches: the eyes (the face's animator) and the hands.
	static GameObject Skeleton(GameObject bones)
	{
		BipedBones biped = bones.AddComponent<BipedBones>();
		biped.eyeBone = Child<Animator>(bones, "eye").transform;
		biped.headBone = biped.eyeBone;
		biped.handBoneR = Point(bones, "handR");
		biped.handBoneL = Point(bones, "handL");
		return bones;
	}

	static Transform Point(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go.transform;
	}
}
