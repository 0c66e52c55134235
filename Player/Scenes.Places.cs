// Scene data of the event places (the house scenes are in Scenes.House.cs). Each holds
// the objects that Game looks for when the scene loads (FindObjectOfType in Game.cUpdate), and
// its copy of CommonClon, whose waking shows CommonClon's children (the game and its interface)
// and starts the game.
using UnityEngine;

public static partial class Scenes
{
	// Each place runs its event with its own Place. The player comes in at the main spawn; the
	// guests stand at the other spawns (one of them sells things), on the dance floor and at the
	// bar; the cinema has its rows of seats. The door's entrance is where arriving friends appear.
	static void EventPlace(string name)
	{
		if (name == "cinema") Root<Cine>("Place");
		else if (name == "discoteca") Root<Discoteca>("Place");
		else if (name == "sala_actes") Root<Actes>("Place");
		else if (name.StartsWith("convenciones")) Fair(Root<Presentacio>("Place"));
		else if (name == "Cinematica Boda") Wedding(Root<Wedding>("Place"));
		else if (name == "barco") Root<Barco>("Place");
		else Root<Photocall>("Place");
		Root<ItemsAssigner>("ItemsAssigner");
		// The main camera picks the clicked guests and things, as in the house; the circular menus
		// open on their canvas.
		MainCamera();
		Spawner();
		// The portraits' model, as in the house: the player's character.
		Root<GenerateYoutubers>("GenerateYoutubers").player = CommonClon.instance.GetComponentInChildren<Game>(true).prefabPlayer;
		ActionPositions positions = Root<ActionPositions>("ActionPositions");
		positions.trDoorEntrance = Spot(positions.gameObject, "trDoorEntrance", new Vector3(0f, 0f, -6f));
		positions.trStartingPlayer = Spot(positions.gameObject, "trStartingPlayer", new Vector3(0f, 0f, -5f));
		positions.trDanceFloor = new Transform[4];
		positions.trDiscoIdle = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			positions.trDanceFloor[i] = Spot(positions.gameObject, "trDanceFloor" + i, new Vector3(i - 1.5f, 0f, 3f));
			positions.trDiscoIdle[i] = Spot(positions.gameObject, "trDiscoIdle" + i, new Vector3(i - 1.5f, 0f, 6f));
		}
		Root<PlayerSpawn>("PlayerSpawn").isMainPlayer = true;
		for (int i = 0; i < 6; i++)
		{
			PlayerSpawn guest = Root<PlayerSpawn>("GuestSpawn" + i);
			guest.transform.position = new Vector3(i * 1.5f - 4f, 0f, 1f);
			guest.sellsStuff = i == 0;
		}
		// The photocall: the spot where the guests pose for the cameras, and the way out of it.
		if (name.StartsWith("Photocall"))
		{
			TPoseFor pose = Furniture<TPoseFor>("photocall", new Vector3(0f, 0f, 3f));
			pose.theCollider = pose.GetComponent<Collider>();
			pose.sound = Sounds(Child<PlayerSoundManager>(pose.gameObject, "sound"), "photocall");
			// No guard keeps this photocall.
			EngineHost.LeaveEmpty(pose, "associatedSecurity");
			Furniture<TEventExiter>("exit", new Vector3(4f, 0f, 0f));
		}
		if (name == "cinema")
		{
			((Cine)Object.FindObjectOfType<Place>()).texVideo = new MovieTexture();
			for (int i = 0; i < 40; i++)
			{
				Furniture<TMovieSeat>("seat" + i, new Vector3(i % 10 - 5f, 0f, 2f + i / 10)).trStart.localPosition = new Vector3(0f, 0f, -0.5f);
			}
		}
		Root<CommonClon>("CommonClon");
	}

	// The fair's places: the pro youtuber's with the bodyguard who keeps him (a character as
	// the player's), the stands that sell consoles and games, the consoles to play (and the demo
	// console whose copies the players hold), the crowd's sounds, the idle
	// visitors and the invited friends.
	static void Fair(Presentacio fair)
	{
		fair.positionPro = Spot(fair.gameObject, "positionPro", new Vector3(0f, 0f, 8f));
		fair.positionsIdle = Spots(fair.gameObject, "positionIdle", 3, new Vector3(-3f, 0f, 4f));
		fair.positionsPlay = Spots(fair.gameObject, "positionPlay", 2, new Vector3(3f, 0f, 4f));
		fair.friendPositions = Spots(fair.gameObject, "friendPosition", 3, new Vector3(0f, 0f, -3f));
		fair.positionsInterviewer = Spots(fair.gameObject, "positionInterviewer", 1, new Vector3(5f, 0f, 0f));
		fair.positionsInterviewePassive = Spots(fair.gameObject, "positionInterviewed", 1, new Vector3(6f, 0f, 0f));
		fair.positionsStores = new PlayerSpawn[2];
		for (int i = 0; i < 2; i++)
		{
			fair.positionsStores[i] = Child<PlayerSpawn>(fair.gameObject, "store" + i);
			fair.positionsStores[i].sellsConsole = i == 0;
			fair.positionsStores[i].sellsGames = i == 1;
		}
		fair.matConsoleLogo = new Material(Shader.Find("Standard"));
		Sounds(fair.gameObject.AddComponent<PlayerSoundManager>(), "crowd");
		// The demo console that the players at the stands play on (a copy each), with its pad.
		TConsole demo = Furniture<TConsole>("ConsoleB3G5", new Vector3(3f, 0f, 5f));
		demo.platform = GamingPlatformDAO.GamingPlatform.ConsoleB3G5;
		demo.gameObject.AddComponent<ConsolePlay>().mando = Spot(demo.gameObject, "mando", Vector3.zero);
		EngineHost.LeaveEmpty(demo, "associatedTelevision");
		GameObject guard = Object.Instantiate(CommonClon.instance.GetComponentInChildren<Game>(true).prefabPlayer);
		guard.name = "segurata";
		guard.AddComponent<AI_Segurata>();
		fair.segurata = guard.GetComponent<PlayerStateManager>();
		ArcadeMachine(new Vector3(-5f, 0f, 4f));
	}

	// The wedding's couple and guests are characters as the player's, the guests on its chairs.
	static void Wedding(Wedding wedding)
	{
		wedding.originalPlayer = CommonClon.instance.GetComponentInChildren<Game>(true).prefabPlayer;
		wedding.trSitPositions = Spots(wedding.gameObject, "chair", 8, new Vector3(-4f, 0f, -2f));
	}

	// A player of sounds with its audio source and its named clips.
	static PlayerSoundManager Sounds(PlayerSoundManager sound, params string[] names)
	{
		sound.audioSourcePrefab = Child<AudioSource>(sound.gameObject, "audioSource").gameObject;
		sound.soundEffects = System.Array.ConvertAll(names, n => new PlayerSoundManager.NamedAudio { name = n, audio = new AudioClip { name = n }, loop = true, vol = 1f });
		return sound;
	}

	static Transform[] Spots(GameObject parent, string name, int count, Vector3 first)
	{
		Transform[] spots = new Transform[count];
		for (int i = 0; i < count; i++) spots[i] = Spot(parent, name + i, first + Vector3.right * i);
		return spots;
	}

	static Transform Spot(GameObject parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = position;
		return go.transform;
	}
}
