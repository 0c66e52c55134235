/*
 * Forwards the UI animation's finish event to UISpawner's mission-complete animation step.
 */
using UnityEngine;
public class MissionCompleteUIEventsHandler : MonoBehaviour {

	public MissionCompleteUIEventsHandler ()
	{
	}

	public void OnEventFinishAnimatiom()
	{
		UISpawner.MissionCompleteAnimation ();
	}

}
