/*
 * Builds the crowd for a convention place event as a coroutine. After the base setup it may spawn
 * a higher-ranked professional as a VIP, with a guard whose entry objective is rolled at random.
 * It then fills the retailer stalls, players, onlookers, friend slots and active and passive
 * interviewers. Each spawned character is the last entry of Game.instance.friends, and its
 * Youtuber is appended to people. The retro console chosen for the guard, or else a random one, is
 * the one every retailer sells and whose logo and model are shown; slots for which no Youtuber is
 * returned stay empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DAO;

public class Presentacio : PlaceEvent
{
    /// <summary>
    /// Spawn points; each array's length is the number of characters of that kind the setup tries
    /// to place.
    /// </summary>
    public Transform[] positionsIdle;
    public Transform[] friendPositions;
    public Transform[] positionsPlay;
    public Transform[] positionsInterviewer;
    public Transform[] positionsInterviewePassive;
    /// <summary>
    /// Store spawns carry sellsConsole and sellsGames flags, which decide what the retailer there
    /// sells.
    /// </summary>
    public PlayerSpawn[] positionsStores;
    public Transform positionPro;
    /// <summary>
    /// Guard placed beside the VIP; it is optional, and its steps are skipped when it is null.
    /// </summary>
    public PlayerStateManager segurata;

    /// <summary>
    /// Shared material whose main texture is replaced with the logo of the console on sale.
    /// </summary>
    public Material matConsoleLogo;
    /// <summary>
    /// Console models in the scene, matched by name to the console on sale.
    /// </summary>
    public GameObject[] goConsoles;

    // Retro consoles available for retailers
    public Gaming_platforms allRetros;
    /// <summary>
    /// Console the guard asks for; it stays null when no guard objective needs one, and the
    /// retailers then fall back to a random retro.
    /// </summary>
    private Gaming_platform platformChosen;

    [HideInInspector]
    public GameObject goConsoleToSell;

    public override IEnumerator cSetup()
    {
        // The store positions are not part of this count, which is computed before base.cSetup is
        // started.
        numPositions = positionsIdle.Length + friendPositions.Length + positionsPlay.Length + positionsInterviewePassive.Length + positionsInterviewer.Length;
        // Do the standard nastiness of setting up all the persistent variables.
        yield return StartCoroutine(base.cSetup());

        Debug.Log("Setting up Presentacions1");
        Game.instance.isParty = false;
        Game.instance.isPartyOutside = true;

        // My game
        platformChosen = null;

        // Get all retro consoles
        allRetros = GamingPlatformDAO.GetAllRetros();
        // Mobile platforms are removed, so only non-mobile retros can be sold or asked for.
        allRetros.RemoveAll(r => r.Is_mobile == 1);

        // Pro Youtuber. Must have greater fame level than you
        List<Youtuber> peopleBetterThanMe = new List<Youtuber>();
        // Only professionals whose Main_exp is strictly above the player's current main experience
        // qualify; with none, no VIP or guard is spawned.
        peopleBetterThanMe.AddRange(YoutuberDAO.GetOtherYoutubers().FindAll(y => y.Is_professional == 1 && y.Main_exp > (Game.instance.player[0].youtuber.GetCurrentMainExp())));
        if (peopleBetterThanMe.Count > 0 && positionPro != null)
        {
            Youtuber genRND = peopleBetterThanMe[Random.Range(0, peopleBetterThanMe.Count)];

            yield return StartCoroutine(Game.instance.SpawnPlayer(genRND, typeof(AI_ProYoutuber), dresscode, dresscode_color));
            // SpawnPlayer leaves the new character as the last entry of Game.instance.friends, so
            // that entry is the one just spawned; every loop below relies on this.
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
            thisFriend.isVIP = true;

            people.Add(genRND);

            if (segurata != null)
            {
                segurata.Initialize(segurata.youtuberID);
                // The guard already exists in the scene instead of being spawned, so it is
                // initialized and added to friends by hand.
                Game.instance.friends.Add(segurata);
                segurata.GetComponent<AI_Segurata>().myVIP = thisFriend;

                // The integer Random.Range excludes the max, so this picks enum values 0, 1 or 2; with
                // no retro console, only 0 (NumFollowers).
                AI_Segurata.ObjectiveType typeOBj = (AI_Segurata.ObjectiveType)Random.Range(0, allRetros.Count > 0 ? 3 : 1);
                segurata.GetComponent<AI_Segurata>().objective = typeOBj;
                switch (typeOBj)
                {
                    case AI_Segurata.ObjectiveType.NumFollowers:
                        // The ranking sets the follower target: for example, rank 3 gives 100000,
                        // rank 7 gives 50000 and rank 12 gives 10000.
                        int rankVip = YoutuberDAO.GetRanking(genRND);
                        if (rankVip <= 5)
                            segurata.GetComponent<AI_Segurata>().valueObjective = 100000;
                        else if (rankVip <= 10)
                            segurata.GetComponent<AI_Segurata>().valueObjective = 50000;
                        else
                            segurata.GetComponent<AI_Segurata>().valueObjective = 10000;
                        break;
                    case AI_Segurata.ObjectiveType.HaveConsole:
                    case AI_Segurata.ObjectiveType.HaveGamesForConsole:
                        platformChosen = allRetros[Random.Range(0, allRetros.Count)];
                        // The objective value holds the platform Id, so both console objectives
                        // point at the same console.
                        segurata.GetComponent<AI_Segurata>().valueObjective = (int)platformChosen.Id;
                        break;
                }
            }

            thisFriend.chrMoveto.GetAgent().Warp(positionPro.position);
            thisFriend.transform.rotation = positionPro.rotation;
        }

        // Retro console available
        Gaming_platform retroSelected;
        // Falls back to a random retro when the guard did not choose one; the value stays null
        // only when no retros remain.
        if (platformChosen == null && allRetros.Count > 0)
            retroSelected = allRetros[Random.Range(0, allRetros.Count)];
        else
            retroSelected = platformChosen;

        // The retailers
        for (int i = 0; i < positionsStores.Length; i++)
        {
            Youtuber genRND = null;
            genRND = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            if (genRND == null)
                continue;

            yield return StartCoroutine(Game.instance.SpawnOtherYoutuber(genRND, positionsStores[i], dresscode, dresscode_color));
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
            if (allRetros.Count > 0)
            {
                // sellType is 3 for both, 1 for consoles only and 2 for games only. A store with
                // neither flag keeps its existing sellType but still gets the console assigned.
                if(positionsStores[i].sellsConsole && positionsStores[i].sellsGames)
                {
                    thisFriend.sellType = 3;
                }
                else if (positionsStores[i].sellsConsole)
                {
                    thisFriend.sellType = 1;
                }
                else if (positionsStores[i].sellsGames)
                {
                    thisFriend.sellType = 2;
                }
                thisFriend.questNumber = 99999;
                thisFriend.consoleForSell = retroSelected;
                // The material is shared, so every object using it shows this logo; it is set
                // again for each store, always with the same console.
                matConsoleLogo.mainTexture = GamingPlatformDAO.GetConsoleLogo(retroSelected.Id).texture;
                foreach(GameObject gCon in goConsoles)
                {
                    // Names are compared case-insensitively, and only the first matching model is
                    // activated.
                    if(gCon.name.ToLower() == retroSelected.Name.ToLower())
                    {
                        gCon.SetActive(true);
                        goConsoleToSell = gCon;
                        break;
                    }
                }
            }
            else
                thisFriend.sellsStuff = false;
            people.Add(genRND);
        }

        // If more than one console model ends up active, the first active one in goConsoles is
        // hidden; goConsoleToSell is not changed.
        List<GameObject> aux = new List<GameObject>(goConsoles);
        GameObject[] aux2 = aux.FindAll(gc => gc.activeSelf).ToArray();
        if (aux2.Length > 1)
            aux2[0].SetActive(false);

        // The gamers
        for (int i = 0; i < positionsPlay.Length; i++)
        {
            Youtuber genRND = null;
            genRND = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            if (genRND == null)
                continue;

            yield return StartCoroutine(Game.instance.SpawnPlayer(genRND, typeof(AI_Dummy), dresscode, dresscode_color));
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];

            // The gamers get an empty order queue whose wanted state and action keep them playing
            // in place.
            thisFriend.currentOrderQueue = new OrderQueue(EOrderActions.OA_None, thisFriend, null);
            thisFriend.currentOrderQueue.wantedState = EPlayerStates.PS_PlayConvention;
            thisFriend.currentAction = EPlayerActions.PA_PlayConvention;

            people.Add(genRND);

            thisFriend.chrMoveto.GetAgent().Warp(positionsPlay[i].position);
            thisFriend.transform.rotation = positionsPlay[i].rotation;
        }

        // Lookers
        for (int i = 0; i < positionsIdle.Length; i++)
        {
            Youtuber genRND = null;
            genRND = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            if (genRND == null)
                continue;

            yield return StartCoroutine(Game.instance.SpawnPlayer(genRND, typeof(AI_Dummy), dresscode, dresscode_color));
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];

            people.Add(genRND);

            thisFriend.chrMoveto.GetAgent().Warp(positionsIdle[i].position);
            thisFriend.transform.rotation = positionsIdle[i].rotation;
        }

        // Friends
        int currentFriend = 0;
        // Invited party friends take the friend slots first, in order, and the remaining slots get
        // random youtubers. Example: two invited friends and four slots give the two friends, then
        // two random youtubers.
        Friend_data[] friendInv = Game.instance.GetEngine().youtuber.currentFriendsParty;
        for (int i = 0; i < friendPositions.Length; i++)
        {
            Youtuber genRND = null;
            if(friendInv == null || friendInv.Length == 0 || currentFriend >= friendInv.Length)
            {
                genRND = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            }
            else
            {
                genRND = YoutuberDAO.GetYoutuber((int)friendInv[currentFriend].Youtuber);
                currentFriend++;
            }
            
            if (genRND == null)
                continue;

            yield return StartCoroutine(Game.instance.SpawnPlayer(genRND, typeof(AI_Dummy), dresscode, dresscode_color));
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];

            people.Add(genRND);

            thisFriend.chrMoveto.GetAgent().Warp(friendPositions[i].position);
            thisFriend.transform.rotation = friendPositions[i].rotation;
        }

        // Interviewers
        for(int i=0; i<positionsInterviewer.Length; ++i)
        {
            Youtuber genRND = null;
            genRND = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            if (genRND == null)
                continue;

            yield return StartCoroutine(Game.instance.SpawnPlayer(genRND, typeof(AI_Dummy), dresscode, dresscode_color));
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];

            thisFriend.GiveMicro();
            // The bool argument to the queue is true here and false for the passive interviewers,
            // matching playerIsActive.
            thisFriend.currentOrderQueue = new OrderQueue(EOrderActions.OA_None, thisFriend, null, true, PlayerTalkState.ETalkSubject.None);
            thisFriend.currentOrderQueue.wantedState = EPlayerStates.PS_InterviewConvention;
            thisFriend.currentAction = EPlayerActions.PA_InterviewConvention;
            thisFriend.playerIsActive = true;

            people.Add(genRND);

            // order with mic and stuff
            thisFriend.chrMoveto.Disable();
            thisFriend.transform.position = positionsInterviewer[i].position;
            thisFriend.transform.rotation = positionsInterviewer[i].rotation;
        }

        // Passive inteviewers
        for (int i = 0; i < positionsInterviewePassive.Length; ++i)
        {
            Youtuber genRND = null;
            genRND = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            if (genRND == null)
                continue;

            yield return StartCoroutine(Game.instance.SpawnPlayer(genRND, typeof(AI_Dummy), dresscode, dresscode_color));
            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];

            thisFriend.GiveMicro();
            thisFriend.currentOrderQueue = new OrderQueue(EOrderActions.OA_None, thisFriend, null, false, PlayerTalkState.ETalkSubject.None);
            thisFriend.currentOrderQueue.wantedState = EPlayerStates.PS_InterviewConvention;
            thisFriend.currentAction = EPlayerActions.PA_InterviewConvention;
            thisFriend.playerIsActive = false;

            people.Add(genRND);

            // order with mic and stuff
            thisFriend.chrMoveto.Disable();
            thisFriend.transform.position = positionsInterviewePassive[i].position;
            thisFriend.transform.rotation = positionsInterviewePassive[i].rotation;
        }

        // Do the setting up of crowds and stuff
        GetComponent<PlayerSoundManager>().playSound("crowd");        
    }
}
