using UnityEngine;

/// @ingroup IA
/// <summary>
/// Base de las IA de los personajes que no controla el jugador: cada una va en el mismo objeto que
/// su PlayerStateManager y lo maneja con órdenes. Init se llama al añadirla o al inicializar el
/// personaje.
/// </summary>
public class AI_Base : MonoBehaviour
{
	public PlayerStateManager manager;

	/// <summary>
	/// El jugador le ha pedido que se vaya (menú del personaje, "salir").
	/// </summary>
	public bool exitNow = false;

	/// <summary>
	/// Con autoExit, la IA se va de casa cuando su tiempo en ella (tiempo del Engine) llega a
	/// timeExit.
	/// </summary>
	public bool autoExit = false;
	public float timeExit;

	public virtual void Init()
	{
		manager = GetComponent<PlayerStateManager>();
		exitNow = false;
	}
}
