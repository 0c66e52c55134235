using System.Collections;
using UnityEngine;

/// <summary>
/// The presentation hall (scene "sala_actes"), set up like every event place. On leaving,
/// Place.cEnd takes it on to the events photocall, where the console or game announced here is
/// handed to one of the guests.
/// </summary>
public class Actes : PlaceEvent
{
	// What the presentation shows, set from the event's Param1 when the player leaves for it: a
	// gaming platform id or a game id, the other one -1. Static so they outlive the scene changes.
	public static int consoleToPresent = -1;
	public static int indexGameToPresentInGames = -1;

	// The invited friends come along; the presentation goes on for the event's time.
	public override IEnumerator cSetup()
	{
		yield return StartCoroutine(base.cSetup());
		Game.instance.isParty = false;
		Game.instance.isPartyOutside = true;
		for (int i = 0; Game.instance.GetEngine().youtuber.currentFriendsParty != null && i < Game.instance.GetEngine().youtuber.currentFriendsParty.Length; i++)
		{
			DAO.Youtuber f = YoutuberDAO.GetYoutuber((int)Game.instance.GetEngine().youtuber.currentFriendsParty[i].Youtuber);
			yield return StartCoroutine(Game.instance.SpawnPlayer(f, typeof(AI_Party), dresscode, dresscode_color));
			people.Add(f);
		}
	}
}
