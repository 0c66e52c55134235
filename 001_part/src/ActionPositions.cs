using UnityEngine;

/// <summary>
/// Puntos de la escena donde los personajes hacen cosas: la entrada por la puerta, donde empieza
/// el jugador, la pista de baile y los sitios de espera de la discoteca.
/// </summary>
public class ActionPositions : MonoBehaviour
{
	public Transform trDoorEntrance;
	public Transform trStartingPlayer;
	public Transform[] trDanceFloor = new Transform[0];
	public Transform[] trDiscoIdle = new Transform[0];
}
