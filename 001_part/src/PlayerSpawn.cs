using UnityEngine;

/// <summary>
/// Punto de aparición de un personaje en la escena (el del jugador o el de otros youtubers). Puede
/// imponer la vestimenta y marcar que quien aparece en él vende cosas.
/// </summary>
public class PlayerSpawn : MonoBehaviour
{
	public bool isMainPlayer = false;

	public bool overrideDresscode = false;
	public ClothDAO.Dresscode dresscode;
	public ClothDAO.DresscodeColor color;

	// puesto de venta
	public bool sellsStuff = false;
	public bool sellsConsole = false;
	public bool sellsGames = false;

	/// <summary>
	/// El personaje que aparece en un puesto de venta es un vendedor.
	/// </summary>
	public void SetupPlayer(PlayerStateManager player)
	{
		player.sellsStuff = sellsStuff || sellsConsole || sellsGames;
	}
}
