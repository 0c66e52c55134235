using UnityEngine;

/// <summary>
/// Spawn point of a character in the scene (the player's or other youtubers'). It can impose the
/// outfit and mark that whoever appears at it sells things.
/// </summary>
public class PlayerSpawn : MonoBehaviour
{
	public bool isMainPlayer = false;

	public bool overrideDresscode = false;
	public ClothDAO.Dresscode dresscode;
	public ClothDAO.DresscodeColor color;

	// sales stall
	public bool sellsStuff = false;
	public bool sellsConsole = false;
	public bool sellsGames = false;

	/// <summary>
	/// The character that appears at a sales stall is a seller.
	/// </summary>
	public void SetupPlayer(PlayerStateManager player)
	{
		player.sellsStuff = sellsStuff || sellsConsole || sellsGames;
	}
}
