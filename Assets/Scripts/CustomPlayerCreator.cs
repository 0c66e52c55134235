/*
 * Opens the bundled SQLite database, and its callback starts a coroutine that preloads avatar data
 * and rebuilds an avatar from the data string. The string has the form sex#id,id,..., where each
 * id names a cloth_item row. Each row's type, model, variation and color become one piece record.
 * The avatar is then handed to the customizer, which plays the start animation when it finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CustomPlayerCreator : MonoBehaviour
{
	public AvatarData avatar;
	public PlayerCustomizer customizer;
	bool init = false;
	public Animator anim;
	public string animation_start;
	public string data = "0#694,44,744,54,68,71,86,90,91,102,104,120,123,144,157";
	
	void Start ()
	{
		SqliteDatabase.instance.StartDB (Application.dataPath + "/Resources/youtubers.bytes", () => {
			Debug.Log ("BD init ok");
			DAO.Savegames savegames = new DAO.Savegames ();
			savegames.GetAll ();
			Debug.Log ("count=" + savegames.Count);
			StartCoroutine (cLoad ());
		});
	}
	
	IEnumerator cLoad ()
	{
		yield return StartCoroutine (AvatarCombination.instance.cPreLoadData (null));
		
		// cachos[0] holds the sex as an integer and cachos[1] holds the comma-separated cloth ids.
		string [] cachos = data.Split ("#".ToCharArray ());
		
		
		DAO.Avatar_pieces pieces 	= new DAO.Avatar_pieces();
		DAO.Cloth_items cloths		= new DAO.Cloth_items();
		
		List<string> ids = new List<string>();
		foreach (string id in cachos[1].Split (','))
		{
			int value;
			// Only entries that parse as integers go into the query, so stray text is dropped and
			// spaces are trimmed.
			if (int.TryParse (id.Trim (), out value))
			{
				ids.Add (value.ToString ());
			}
		}
		
		cloths.GetBySqlStatement("select * from cloth_item where id in (" + string.Join (",", ids.ToArray ()) + ")");
		
		foreach (DAO.Cloth_item cloth in cloths)
		{
			DAO.Avatar_piece p = new DAO.Avatar_piece();
			p.Enum_type = cloth.Type;
			p.Type 		= cloth.Model;
			p.Variation	= cloth.Variation;
			p.Color		= cloth.Color;
			p.Default_type = 0;
			p.Default_variation = 0;
			p.Default_color = 0;
			p.Id_savegame = 0;
			p.Id_youtuber = 0;
			pieces.Add (p);
		}
		
		avatar = new AvatarData (pieces, int.Parse(cachos[0]));
		
		customizer.Customize (avatar, () =>
		                      {
			anim.Play (animation_start);
		}, true);
		
		// Renderers are switched on right after Customize is called, without waiting for its
		// callback.
		foreach (Renderer r in customizer.gameObject.GetComponentsInChildren<Renderer>())
		{
			r.enabled = true;
		}
		
		init = true;
		yield return null;
	}
}
