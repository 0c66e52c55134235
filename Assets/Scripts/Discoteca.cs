/*
 * Sets up a disco outing. Each party friend spawns as a dancing AI_Party with a drink and is
 * placed in a row beside the main spawn, then every other spawn gets a random youtuber. A coin
 * flip decides whether the store opens, and it opens only if some store decoration or cloth is
 * still unowned. When it opens, each selling spawn offers one such item; when it stays closed,
 * sellers are hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DAOData;

public class Discoteca : PlaceEvent
{

	public GameObject goStore;


	public override IEnumerator cSetup()
	{
		yield return StartCoroutine (base.cSetup ());
		Debug.Log("Setting up Disco");
        Game.instance.isParty = false;
        Game.instance.isPartyOutside = true;
        // Runs only when currentFriendsParty is non-null.
        for (int i = 0; Game.instance.GetEngine().youtuber.currentFriendsParty != null && i < Game.instance.GetEngine().youtuber.currentFriendsParty.Length; i++)
        {
            DAO.Youtuber f = YoutuberDAO.GetYoutuber((int)((DAOData.Friend_data)Game.instance.GetEngine().youtuber.currentFriendsParty[i]).Youtuber);
            YoutuberController yc = new YoutuberController();
            yc.Init(f);


            yield return StartCoroutine(Game.instance.SpawnPlayer(f, typeof(AI_Party), dresscode, dresscode_color));

            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
            OutlineObject[] outlines = thisFriend.outlines;
            for (int j = 0; j < outlines.Length; j++)
            {
                OutlineObject o = outlines[j];
                o.GrabPlayerRenderers();
            }
            thisFriend.GiveDrink();
            AI_Party ai_Party = thisFriend.gameObject.GetComponent<AI_Party>();
            // onlyDance is set only if the friend carries an AI_Party component.
            if (ai_Party != null)
            {
                ai_Party.onlyDance = true;
            }
            people.Add(f);
			NavMeshHit hit;
			// Friend i goes one unit behind the main spawn and i units to its right, e.g. friend 2
			// at minus forward plus two right. The warp happens only if a NavMesh point lies
			// within 3 units.
			if (NavMesh.SamplePosition(Game.instance.spawns.Find(s => s.isMainPlayer).transform.position - Vector3.forward + Vector3.right * i, out hit, 3f, NavMesh.AllAreas))
			{
				thisFriend.chrMoveto.GetAgent().Warp(hit.position);
			}
            

            yield return null;

        }

        // Integer Range with max 2 yields 0 or 1, an even chance.
        bool showStore = UnityEngine.Random.Range(0, 2) == 0;
		var allStoreDecos = DecorationDAO.GetAllWithLocation(1, Game.instance.num_house);
		var allStoreClothes = ClothDAO.GetAllWithLocation(1, (int)Game.instance.GetEngine().youtuber.avatar.sex);

		var ownedDeco = DecorationDAO.GetOwnedPurchased ();
		var ownedClothes = ClothDAO.GetOwned ();

		List<DAO.Decoration_item> nonPurchasedDecoration = new List<DAO.Decoration_item>();
		List<DAO.Cloth_item> nonPurchasedCloth = new List<DAO.Cloth_item>();
		// An item counts as unpurchased when no owned entry has its Id.
		for (int i = 0; i < allStoreDecos.Count; i++)
		{
			if (ownedDeco.Find (o => o.Id_decoration == allStoreDecos [i].Id) == null)
			{
				nonPurchasedDecoration.Add (allStoreDecos [i]);
			}
		}
		for (int i = 0; i < allStoreClothes.Count; i++)
		{
			if (ownedClothes.Find (o => o.Id_cloth == allStoreClothes [i].Id) == null)
			{
				nonPurchasedCloth.Add (allStoreClothes [i]);
			}
		}

		bool canSell = nonPurchasedCloth.Count > 0 || nonPurchasedDecoration.Count > 0;
		List<PlayerSpawn> others = new List<PlayerSpawn>(Game.instance.spawns.FindAll(s => !s.isMainPlayer));

        int extras = UnityEngine.Random.Range(0, totalOpenPositions);
        for (int i = 0; i < others.Count; i++)
        {
	        PlayerSpawn sp = others [i];
            

			DAO.Youtuber random = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            // A spawn whose random youtuber is null stays empty.
            if (random == null)
            {
                continue;
            }

            yield return StartCoroutine(Game.instance.SpawnOtherYoutuber(random, sp, dresscode, dresscode_color));
            people.Add(random);

			// The youtuber just spawned is taken as the last entry of Game.instance.friends, and a
			// seller is hidden unless the store opens.
			if (sp.sellsStuff)
			{
				if (!showStore || !canSell)
				{
					PlayerStateManager p = Game.instance.friends [Game.instance.friends.Count - 1];
					p.gameObject.SetActive (false);
				}
			}
			if (showStore && sp.sellsStuff)
			{
				if (nonPurchasedCloth.Count > 0 || nonPurchasedDecoration.Count > 0)
				{
					PlayerStateManager p = Game.instance.friends [Game.instance.friends.Count - 1];

					// Both rewards are cleared first so exactly one gets set. With both lists
					// non-empty a coin flip picks the type; otherwise the non-empty list supplies
					// it.
					p.rewardDeco = null;
					p.rewardCloth = null;
					p.sellType = 0;
					p.questNumber = 1;
					if (nonPurchasedCloth.Count > 0 && nonPurchasedDecoration.Count > 0)
					{
						if (UnityEngine.Random.Range (0, 2) == 0)
						{
							p.rewardDeco = nonPurchasedDecoration [UnityEngine.Random.Range (0, nonPurchasedDecoration.Count)];
						} else
						{
							p.rewardCloth = nonPurchasedCloth [UnityEngine.Random.Range (0, nonPurchasedCloth.Count)];

						}
					} else if (nonPurchasedCloth.Count > 0)
					{
						p.rewardCloth = nonPurchasedCloth [UnityEngine.Random.Range (0, nonPurchasedCloth.Count)];
					
					} else
					{
						p.rewardDeco = nonPurchasedDecoration [UnityEngine.Random.Range (0, nonPurchasedDecoration.Count)];
					}
				}
			}
		}

		// The store object shows under the same condition that keeps sellers visible.
		if (showStore && canSell)
		{

			goStore.SetActive (true);
		} else
		{
			goStore.SetActive (false);
		}
		yield break;
    }
}
