// Scene data of the house scenes (habitacio_marc_house0..5): the objects that Game looks for when
// the scene loads (FindObjectOfType in Game.cUpdate), the house's furniture (the T* objects the
// player clicks, each with its collider and the point where it is used), and its copy of
// CommonClon, whose waking shows CommonClon's children (the game and its interface) and starts the
// game. The characters Game instantiates are prefabs (assets outside the scene) whose look is
// blank art.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void House(int number)
	{
		Root<ItemsAssigner>("ItemsAssigner");
		// The main camera picks the clicked furniture and characters, moves, rotates and zooms.
		CameraControllers cameras = Root<CameraControllers>("Cameras");
		cameras.mainCamera = Child<Camera>(cameras.gameObject, "mainCamera");
		cameras.mainCamera.gameObject.tag = "MainCamera";
		cameras.mainCamera.gameObject.AddComponent<MousePick>();
		cameras.mainCamera.transform.position = new Vector3(0f, 5f, -6f);
		cameras.mainCamera.gameObject.AddComponent<CameraMove>().target = new GameObject("cameraTarget").transform;
		GenerateYoutubers photos = Root<GenerateYoutubers>("GenerateYoutubers");
		ActionPositions positions = Root<ActionPositions>("ActionPositions");
		positions.trDoorEntrance = Point(positions.gameObject, "trDoorEntrance");
		positions.trDoorEntrance.position = new Vector3(0f, 0f, -5f);
		positions.trStartingPlayer = Point(positions.gameObject, "trStartingPlayer");
		Root<PlayerSpawn>("PlayerSpawn").isMainPlayer = true;
		Root<Door>("Door");
		Furniture<TFloor>("floor", new Vector3(1f, 0f, -2f));
		Furniture<TDoor>("door", new Vector3(0f, 0f, -4f));
		Furniture<TBed>("bed", new Vector3(3f, 0f, 2f));
		Furniture<TFreezer>("freezer", new Vector3(-3f, 0f, 2f));
		// The canvas of the circular menus that clicked objects open.
		UISpawner spawner = Root<Canvas>("UISpawner").gameObject.AddComponent<UISpawner>();
		spawner.originalCircularPanel = Child<UICircularMenu>(spawner.gameObject, "circularMenu").gameObject;
		spawner.uiBoxRelacioStatus = Child<UIBoxRelacioStatus>(spawner.gameObject, "uiBoxRelacioStatus");
		spawner.uiBoxRelacioStatus.gameObject.SetActive(false);
		Root<CommonClon>("CommonClon");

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
