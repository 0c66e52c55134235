// Scene data of the event places (the house scenes are in Scenes.House.cs). Each holds
// the objects that Game looks for when the scene loads (FindObjectOfType in Game.cUpdate), and
// its copy of CommonClon, whose waking shows CommonClon's children (the game and its interface)
// and starts the game.
using UnityEngine;

public static partial class Scenes
{
	// Each place runs its event with its own Place. The player comes in at the main spawn; the
	// guests stand at the other spawns (one of them sells things), on the dance floor and at the
	// bar; the cinema has its seats in a row. The door's entrance is where arriving friends appear.
	static void EventPlace(string name)
	{
		if (name == "cinema") Root<Cine>("Place");
		else if (name == "discoteca") Root<Discoteca>("Place");
		else if (name == "sala_actes") Root<Actes>("Place");
		else if (name.StartsWith("convenciones")) Root<Presentacio>("Place");
		else if (name == "Cinematica Boda") Root<Wedding>("Place");
		else if (name == "barco") Root<Barco>("Place");
		else Root<Photocall>("Place");
		Root<ItemsAssigner>("ItemsAssigner");
		Root<CameraControllers>("Cameras");
		Root<GenerateYoutubers>("GenerateYoutubers");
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
		if (name == "cinema")
		{
			for (int i = 0; i < 8; i++)
			{
				TMovieSeat seat = Root<TMovieSeat>("seat" + i);
				seat.transform.position = new Vector3(i - 4f, 0f, 2f);
				seat.trStart = Spot(seat.gameObject, "trStart", new Vector3(0f, 0f, -0.5f));
			}
		}
		Root<CommonClon>("CommonClon");
	}

	static Transform Spot(GameObject parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = position;
		return go.transform;
	}
}
