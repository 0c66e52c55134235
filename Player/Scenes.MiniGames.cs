// Scene data of the mini-games, as the interface holds them: the flappy one that the recording
// screen copies, and the controller that shows a copy of the invaders or the falling one on the
// interface (the arcade machine's), with those two among its prefabs; and the arcade machine. The
// games' sizes are in their own local units: each game is a box one unit high (the falling one) or
// a few units wide, and the fill gives every field not set here its object.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void MiniGames(GameObject canvas, UIVideoMiniGame mini)
	{
		// Flappy: a jump with Space, a point for each gap in the pipes passed; the ground, the ceiling
		// and the pipes end the game. The round starts from the button on the countdown.
		MiniGameFlappy flappy = Child<MiniGameFlappy>(mini.gameObject, "flappy");
		flappy.gameObject.SetActive(false);
		flappy.pipeFrequency = 1.5f;
		flappy.countdown = Child<Text>(flappy.gameObject, "countdown");
		Button(flappy.countdown.gameObject, "buttonStart", flappy.StartNextRound);
		flappy.objectsStart = Spot(flappy.gameObject, "objectsStart", new Vector3(2f, 0f, 0f));
		flappy.objectsEnd = Spot(flappy.gameObject, "objectsEnd", new Vector3(-2f, 0f, 0f));
		flappy.ground = Box(flappy.gameObject, "ground", new Vector3(0f, -1.3f, 0f), new Vector2(10f, 0.2f), false).gameObject;
		flappy.ceil = Box(flappy.gameObject, "ceil", new Vector3(0f, 1.3f, 0f), new Vector2(10f, 0.2f), false).gameObject;
		flappy.scenePlayer = Child<FlappyPlayer>(flappy.gameObject, "bird");
		flappy.scenePlayer.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		flappy.scenePlayer.gameObject.AddComponent<CircleCollider2D>().radius = 0.05f;
		GameObject prefabs = Holder(flappy.gameObject);
		flappy.cloudPrefab = Child<FlappyCloud>(prefabs, "cloud").gameObject;
		FlappyPipe pipe = Box(prefabs, "pipe", Vector3.zero, new Vector2(0.1f, 0.8f), true).gameObject.AddComponent<FlappyPipe>();
		Box(pipe.gameObject, "top", new Vector3(0f, 1.4f, 0f), new Vector2(0.2f, 2f), false);
		Box(pipe.gameObject, "bottom", new Vector3(0f, -1.4f, 0f), new Vector2(0.2f, 2f), false);
		flappy.pipePrefab = pipe.gameObject;
		mini.miniGames.Add(flappy);

		MiniGameController controller = Child<MiniGameController>(canvas, "MiniGameController");
		controller.container = Child<RectTransform>(controller.gameObject, "container");
		prefabs = Holder(controller.gameObject);

		// Invaders: the ship moves with A / D and shoots with Space; the walls take what leaves.
		MiniGameInvaders invaders = Child<MiniGameInvaders>(prefabs, "invaders");
		invaders.countdown = Child<Text>(invaders.gameObject, "countdown");
		invaders.player = Spot(invaders.gameObject, "ship", new Vector3(0f, -1f, 0f));
		invaders.enemiesStart = Spot(invaders.gameObject, "enemiesStart", new Vector3(-1f, 1.5f, 0f));
		invaders.limitLeft = Spot(invaders.gameObject, "limitLeft", new Vector3(-2f, 0f, 0f));
		invaders.limitRight = Spot(invaders.gameObject, "limitRight", new Vector3(2f, 0f, 0f));
		Box(invaders.gameObject, "wallTop", new Vector3(0f, 2.3f, 0f), new Vector2(6f, 0.2f), true).gameObject.AddComponent<MiniGameInvadersWalls>();
		Box(invaders.gameObject, "wallBottom", new Vector3(0f, -1.6f, 0f), new Vector2(6f, 0.2f), true).gameObject.AddComponent<MiniGameInvadersWalls>();
		Box(invaders.gameObject, "wallLeft", new Vector3(-2.7f, 0f, 0f), new Vector2(0.2f, 5f), true).gameObject.AddComponent<MiniGameInvadersWalls>();
		Box(invaders.gameObject, "wallRight", new Vector3(2.7f, 0f, 0f), new Vector2(0.2f, 5f), true).gameObject.AddComponent<MiniGameInvadersWalls>();
		GameObject shots = Holder(invaders.gameObject);
		invaders.prefabFire = Shot(shots, "playerFire");
		invaders.prefabFire.tag = "playerFire";
		GameObject enemyFire = Shot(shots, "enemyFire");
		invaders.enemyPrefabs = new MiniGameInvadersEnemy[4];
		for (int i = 0; i < 4; i++)
		{
			MiniGameInvadersEnemy enemy = Shot(shots, "enemy" + (i + 1)).AddComponent<MiniGameInvadersEnemy>();
			enemy.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			enemy.type = (MiniGameInvadersEnemy.EType)i;
			enemy.prefabFire = enemyFire;
			invaders.enemyPrefabs[i] = enemy;
		}

		// Falling: the catcher follows the mouse; an item caught scores, a fourth one missed ends
		// the round.
		MiniGameFalling falling = Child<MiniGameFalling>(prefabs, "falling");
		falling.gravity = 0.5f;
		falling.gravityIncrease = 0.005f;
		falling.frequencyIncrease = 1f;
		falling.countdown = Child<Text>(falling.gameObject, "countdown");
		falling.itemsParent = Spot(falling.gameObject, "items", Vector3.zero);
		falling.goalRect = Spot(falling.gameObject, "catcher", new Vector3(0f, -0.35f, 0f));
		falling.goalRect.localScale = new Vector3(0.3f, 0.2f, 1f);
		falling.origins = new[] { Spot(falling.gameObject, "origin0", new Vector3(-0.4f, 0.5f, 0f)), Spot(falling.gameObject, "origin1", new Vector3(0f, 0.5f, 0f)), Spot(falling.gameObject, "origin2", new Vector3(0.4f, 0.5f, 0f)) };
		Transform item = Spot(Holder(falling.gameObject), "item", Vector3.zero);
		item.localScale = new Vector3(0.1f, 0.1f, 1f);
		falling.fallingPrefabs = new[] { item.gameObject };

		controller.miniGames = new MiniGameAbstract[] { invaders, falling };
		controller.actionGame = invaders;
		controller.simulationGame = falling;
		// The puzzle genres' game is the recording screen's puzzle.
		controller.puzzleGame = mini.miniGames.Find(g => g is MiniGamePuzzle);
	}

	// The arcade machine, and the console of its kind whose pad the player holds while playing.
	public static TRecreativa ArcadeMachine(Vector3 position)
	{
		TConsole pad = Furniture<TConsole>("arcadePad", position + Vector3.right);
		pad.platform = GamingPlatformDAO.GamingPlatform.ConsoleB3G5;
		EngineHost.LeaveEmpty(pad, "associatedTelevision");
		pad.gameObject.AddComponent<ConsolePlay>().mando = Point(pad.gameObject, "mando");
		return Furniture<TRecreativa>("arcade", position);
	}

	// An inactive holder of the templates that a game copies.
	static GameObject Holder(GameObject game)
	{
		GameObject holder = new GameObject("prefabs");
		holder.transform.SetParent(game.transform, false);
		holder.SetActive(false);
		return holder;
	}

	static BoxCollider2D Box(GameObject parent, string name, Vector3 position, Vector2 size, bool trigger)
	{
		BoxCollider2D box = Spot(parent, name, position).gameObject.AddComponent<BoxCollider2D>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	// A body that moves by its velocity only, with its trigger.
	static GameObject Shot(GameObject parent, string name)
	{
		GameObject shot = Box(parent, name, Vector3.zero, new Vector2(0.05f, 0.1f), true).gameObject;
		shot.AddComponent<Rigidbody2D>().isKinematic = true;
		return shot;
	}
}
