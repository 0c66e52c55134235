using UnityEngine;

/// <summary>
/// Points of the scene where the characters do things: the way in through the door, where the
/// player starts, the dance floor and the disco's waiting spots.
/// </summary>
public class ActionPositions : MonoBehaviour
{
	public Transform trDoorEntrance;
	public Transform trStartingPlayer;
	public Transform[] trDanceFloor = new Transform[0];
	public Transform[] trDiscoIdle = new Transform[0];
}
