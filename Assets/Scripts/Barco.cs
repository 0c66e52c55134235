/*
 * Sets up a party scene with two groups of characters. The current party friends go onto the
 * dance-floor positions, and random other youtubers fill the disco idle positions. Each character
 * gets the same spawn sequence: instantiate the player prefab, hold its nav agent and speech
 * bubble off, and wait for the avatar customization coroutine. Only after that is it initialized,
 * its renderers shown and the object activated. Game.instance.isPartyOutside is set only once
 * every spawn has finished.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DAO;
using System.Linq;
using DAOData;

public class Barco : Place {

    /// <summary>
    /// Controllers spawned during this setup; GetRandomYoutuber excludes these so no youtuber
    /// appears twice.
    /// </summary>
    private List<YoutuberController> people;

	public Barco () : base () {
	}

	public override IEnumerator cSetup() {

        people = new List<YoutuberController>();

        Game.instance.isParty = false;
        Game.instance.isPartyOutside = false;

        // Friends beyond the number of dance-floor positions are skipped, so five friends with
        // three positions spawn only the first three.
        if (Game.instance.GetEngine().youtuber.currentFriendsParty != null)
        {
            for (int i = 0; i < Game.instance.GetEngine().youtuber.currentFriendsParty.Length; i++)
            {
                if (i >= Game.instance.actionPositions.trDanceFloor.Length)
                {
                    continue;
                }

                YoutuberController youtuber = YoutuberDAO.GetYoutuberController((int)Game.instance.GetEngine().youtuber.currentFriendsParty[i].Youtuber);
                
                GameObject newYoutuberOBJ = Instantiate(Game.instance.prefabPlayer, Game.instance.actionPositions.trDanceFloor[i].position, Game.instance.actionPositions.trDanceFloor[i].rotation);
                NavMeshAgent navagent = newYoutuberOBJ.GetComponent<NavMeshAgent>();
                // The agent stays off while the object is placed and customized and is switched
                // back on only as the last spawn step.
                navagent.enabled = false;
                PlayerStateManager psm = newYoutuberOBJ.GetComponent<PlayerStateManager>();
                psm.uiBubble.enabled = false;
                // Registered before the customization yield, so any later random pick already sees
                // this youtuber as present.
                people.Add(youtuber);
                Game.instance.friends.Add(psm);

                // Waits for the avatar to be built before Initialize and before the renderers are
                // enabled.
                yield return StartCoroutine(psm.customizer.cCustomize(youtuber.avatar));
                psm.Initialize(youtuber.GetID());
                psm.isFriend = true;

                foreach (var myrend in psm.customizer.GetComponentsInChildren<Renderer>())
                {
                    myrend.enabled = true;
                }
                
                newYoutuberOBJ.SetActive(true);
                psm.uiBubble.enabled = true;

                navagent.enabled = true;
            }
        }


        for (int i = 0; i < Game.instance.actionPositions.trDiscoIdle.Length; i++)
        {
            if (i >= Game.instance.actionPositions.trDiscoIdle.Length)
            {
                continue;
            }

            // Returns null once every other youtuber is already in people, and then this idle spot
            // is left empty.
            YoutuberController youtuber = GetRandomYoutuber();

            if (youtuber == null)
            {
                continue;
            }

            GameObject newYoutuberOBJ = Instantiate(Game.instance.prefabPlayer, Game.instance.actionPositions.trDiscoIdle[i].position, Game.instance.actionPositions.trDiscoIdle[i].rotation);
            NavMeshAgent navagent = newYoutuberOBJ.GetComponent<NavMeshAgent>();
            navagent.enabled = false;
            people.Add(youtuber);
            PlayerStateManager psm = newYoutuberOBJ.GetComponent<PlayerStateManager>();
            psm.uiBubble.enabled = false;
            Game.instance.friends.Add(psm);
            psm.isFriend = true;
            yield return StartCoroutine(psm.customizer.cCustomize(youtuber.avatar));
            psm.Initialize(youtuber.GetID());

            foreach (var myrend in psm.customizer.GetComponentsInChildren<Renderer>())
            {
                myrend.enabled = true;
            }

            newYoutuberOBJ.SetActive(true);
            psm.uiBubble.enabled = true;
            navagent.enabled = true;
        }

        // Set only after all spawns, so anything reading it sees a fully populated scene.
        Game.instance.isPartyOutside = true;

        yield break;

        
	}

    /// <summary>
    /// Builds the list of other youtubers whose Id matches no controller in people and picks one
    /// uniformly at random. With four others and three already present, only one candidate remains.
    /// If none remain, it returns null.
    /// </summary>
    private YoutuberController GetRandomYoutuber()
    {
        YoutuberController youtuber = null;

        // The other youtubers not aboard yet.
        DAO.Youtuber[] youtubers = YoutuberDAO.GetOtherYoutubers().FindAll(y => !people.Exists(p => p.GetID() == y.Id)).ToArray();

        if (youtubers.Length > 0)
        {
            youtuber = YoutuberDAO.GetYoutuberController(youtubers[UnityEngine.Random.Range(0, youtubers.Length)].Id);
        }

        return youtuber;
        
    }
    
}
