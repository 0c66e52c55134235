// Scene data of the event places (the house scenes are in Scenes.House.cs). Each holds
// the objects that Game looks for when the scene loads (FindObjectOfType in Game.cUpdate), and
// its copy of CommonClon, whose waking shows CommonClon's children (the game and its interface)
// and starts the game.
using UnityEngine;

public static partial class Scenes
{
	// Each place runs its event with its own Place.
	static void EventPlace(string name)
	{
		if (name == "cinema") Root<Cine>("Place");
		else if (name == "discoteca") Root<Discoteca>("Place");
		else if (name == "sala_actes") Root<Actes>("Place");
		else if (name.StartsWith("convenciones")) Root<Presentacio>("Place");
		else if (name == "Cinematica Boda") Root<Wedding>("Place");
		else if (name == "barco") Root<Barco>("Place");
		else Root<Photocall>("Place");
		Root<CameraControllers>("Cameras");
		Root<GenerateYoutubers>("GenerateYoutubers");
		Root<ActionPositions>("ActionPositions");
		Root<PlayerSpawn>("PlayerSpawn");
		Root<CommonClon>("CommonClon");
	}
}
