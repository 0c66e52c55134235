/*
 * Base behaviour for scenes. cSetup does nothing, and cEnd marks the game as loading, stores the
 * engine, then loads the photocall scene for Actes or the room for anything else.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Place : MonoBehaviour {
	
	#region METHODS

	public virtual IEnumerator cSetup()
	{
		yield break;
	}

	public virtual IEnumerator cEnd()
	{
		Game.instance.loading = true;
		Game.currentEngine = Game.instance.GetEngine ();

        // Is actes with photocall?
        if (this is Actes)
        {
            // Load promotional photocall minigame
            Loader.LoadScene("Photocall Eventos");
        }
        else
        {
            // Load room
            Loader.LoadRoom();
        }
		yield break;
	}
	#endregion
}
