/*
 * Runs a cinema outing on top of PlaceEvent. cSetup spawns the party friends and hides them at the
 * entrance door. It then seats a random number of extra youtubers in free TMovieSeat objects and
 * starts cCheckBegin. cCheckBegin waits for the player to sit, sends each friend to a free seat
 * found by searching outward from the player's seat, and calls BeginShow once all are seated.
 * BeginShow darkens the room, plays the movie and flickers the screen. availableSeats is shared
 * state that shrinks with every placement, and cEnd restores lights, music and screen before the
 * base end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class Cine : PlaceEvent
{

	/// <summary>
	/// Switched off when the film starts and back on in cEnd.
	/// </summary>
	public GameObject[] lights;
	public Texture texVideo;
	public Renderer rendererScreen;
	public Renderer rendererScreen2;


	float lastPlayerInTime;

	/// <summary>
	/// Emission intensities that cUpdate alternates; each passes through LinearToGammaSpace before
	/// scaling white.
	/// </summary>
	public float maxI = 20f;
	public float minI = 10f;

	bool postInit;

    /// <summary>
    /// Friends spawned from currentFriendsParty, in party order; cCheckBegin seats them once the
    /// player is seated.
    /// </summary>
    List<PlayerStateManager> realFriends;
	/// <summary>
	/// Seats not yet claimed: starts as every TMovieSeat in Game.instance.tObjects and shrinks as
	/// extras, the player and friends take seats.
	/// </summary>
	List<TObject> availableSeats;
    /// <summary>
    /// Full seat list, kept so colliders can be switched off on every seat after availableSeats has
    /// shrunk.
    /// </summary>
    List<TObject> allSeats;
    List<TMovieSeat> friendsSeats;
    /// <summary>
    /// Controllers built for the friends; only index 0 is read, as the speaker of the opening
    /// popup.
    /// </summary>
    YoutuberController[] youtuberFriends;
    /// <summary>
    /// Set the first time the player starts the sit action, so seat colliders are disabled only
    /// once.
    /// </summary>
    bool once;


    /// <summary>
    /// Restores the room: lights on, music cleared, player youtuber idle, screen texture removed
    /// and emission black. StopAllCoroutines ends cUpdate's flicker and any pending cCheckBegin
    /// before the 2 s pause and the base end.
    /// </summary>
    public override IEnumerator cEnd()
	{
		foreach(GameObject g in lights)
		{
			g.SetActive(true);
		}
		StopAllCoroutines ();
		SoundManager.setCurrentMusic(string.Empty);
		Game.instance.GetEngine().youtuber.setAction(YoutuberController.YoutuberAction.Idle);
		rendererScreen.material.mainTexture = null;
		rendererScreen2.material.color = new Color(0.2f,0.2f,0.2f,1f);
		rendererScreen2.material.SetColor("_EmissionColor",Color.black);
		float emissionIntensity = 0;
		rendererScreen2.material.EnableKeyword("_EMISSION");
		DynamicGI.SetEmissive(rendererScreen2,Color.black);

        yield return new WaitForSeconds(2f);

        Debug.Log("Go Back");

        yield return null;

		yield return StartCoroutine(base.cEnd ());

		yield break;
	}





    /// <summary>
    /// Runs the base setup first, then builds the seat lists and spawns people; it ends by starting
    /// cCheckBegin and scheduling the opening popup 2 s later.
    /// </summary>
    public override IEnumerator cSetup()
	{


		yield return StartCoroutine (base.cSetup ());

		Debug.Log ("Setting up cine");

        postInit = false;
        Game.instance.isParty = false;
		Game.instance.isPartyOutside = false;
        friendsSeats = new List<TMovieSeat>();
		// GoToEmptySeat also clears this list before every search.
		visitedSeats = new List<TMovieSeat> ();

		availableSeats = Game.instance.tObjects.FindAll (o => o is TMovieSeat);
        // Copied before any extra sits, so it holds every seat.
        allSeats = new List<TObject>(availableSeats.ToArray());



        realFriends = new List<PlayerStateManager>();


        // Sized only when there is a party; with no party the spawn loop below does not run.
        if (Game.instance.GetEngine().youtuber.currentFriendsParty != null)
        {
            youtuberFriends = new YoutuberController[Game.instance.GetEngine().youtuber.currentFriendsParty.Length];
        }

        // Spawn Friends
        for (int i = 0; Game.instance.GetEngine().youtuber.currentFriendsParty != null && i < Game.instance.GetEngine().youtuber.currentFriendsParty.Length; i++)
		{
            DAO.Youtuber f = YoutuberDAO.GetYoutuber((int)((DAOData.Friend_data)Game.instance.GetEngine().youtuber.currentFriendsParty[i]).Youtuber);
            YoutuberController yc = new YoutuberController();
            yc.Init(f);
            youtuberFriends[i] = yc;

            // SpawnPlayer is awaited, and the new character is taken as the last entry of
            // Game.instance.friends.
            yield return StartCoroutine(Game.instance.SpawnPlayer(f, typeof(AI_Dummy), dresscode, dresscode_color));

            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
            foreach (OutlineObject o in thisFriend.outlines)
            {
                o.GrabPlayerRenderers();
            }
            // Friends start with colliders off and no obstacle avoidance, are warped to the door,
            // and are then deactivated; GoToEmptySeat reactivates each one when sending it to a
            // seat.
            thisFriend.SetColliders(false);
            people.Add(f);
            realFriends.Add(thisFriend);

            thisFriend.chrMoveto.GetAgent().obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            thisFriend.chrMoveto.GetAgent().Warp(Game.instance.actionPositions.trDoorEntrance.position);
            yield return null;
            thisFriend.gameObject.SetActive(false);

		}


        // Integer Range excludes the upper bound, so 10 to 39 extras are attempted; fewer sit if
        // free seats run out.
        int num_extras = UnityEngine.Random.Range(10, 40);
        for (int i = 0; i < num_extras; i++)
        {
            TMovieSeat chosenSeat = availableSeats.Find(s => !s.isBeingUsed) as TMovieSeat;
            if (chosenSeat == null)
            {
                break;
            }
            // A null youtuber skips this attempt without using a seat, so fewer than num_extras
            // may be seated.
            DAO.Youtuber f = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);
            if (f == null)
            {
                continue;
            }

            yield return StartCoroutine(Game.instance.SpawnPlayer(f, typeof(AI_Dummy), dresscode, dresscode_color));

            PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
            foreach (OutlineObject o in thisFriend.outlines)
            {
                o.GrabPlayerRenderers();
            }
            people.Add(f);
            yield return null;

            thisFriend.SetColliders(false);



            NavMeshHit hit;
            // The agent is warped only if a NavMesh point lies within 0.1 units of the seat's
            // start.
            if (NavMesh.SamplePosition(chosenSeat.trStart.position, out hit, 0.1f, NavMesh.AllAreas))
            {
                thisFriend.chrMoveto.GetAgent().Warp(hit.position);
            }

            // Gives the extra an order already in the sitting state and plays the seated idle pose
            // directly, so it appears seated without walking there.
            OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, thisFriend, chosenSeat);
            newOrder.wantedState = EPlayerStates.PS_Butaca;

            thisFriend.currentOrderQueue = newOrder;
            thisFriend.currentAction = EPlayerActions.PA_Butaca;

            thisFriend.AnimatorPlay("butaca.anim_butaca_sit_idle");
            thisFriend.AnimatorResetTrigger("butaca_in");

            chosenSeat.associatedPlayer = thisFriend;

            // Removing the claimed seat makes the next Find pick a different one.
            availableSeats.Remove(chosenSeat);
        }

        yield return null;

        // Seats taken by extras lose their colliders, so only free seats stay selectable by the
        // player.
        foreach(TMovieSeat seat in allSeats)
        {
            if(seat.isBeingUsed || !availableSeats.Contains(seat))
            {
                seat.gameObject.GetComponent<Collider>().enabled = false;
            }
        }

		StartCoroutine (cCheckBegin ());
       Invoke("PopupupDelayed", 2f);
   
        yield break;
	}

    /// <summary>
    /// Chooses wording by headcount: above 20 in people uses the high texts, 10 to 20 the medium
    /// ones, below 10 the low ones; e.g. 20 gives medium, 21 high. With a party, the first friend
    /// speaks lit1 naming the player; alone, the player speaks lit2.
    /// </summary>
    void PopupupDelayed()
    {
        string lit1, lit2;
        if (people.Count > 20)
        {
            lit1 = "_cine_comment_start_people_high";
             lit2 = "_cine_comment_self_people_high";
        }
        else if (people.Count >= 10)
        {
             lit1 = "_cine_comment_start_people_med";
            lit2 = "_cine_comment_self_people_med";
        }
        else
        {
            lit1 = "_cine_comment_start_people_low";
            lit2 = "_cine_comment_self_people_low";
        }



        if (Game.instance.GetEngine().youtuber.currentFriendsParty != null && Game.instance.GetEngine().youtuber.currentFriendsParty.Length > 0)
        {
            UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_cine_comment_title"), LocaleManager.getLiteral(lit1, "name", Game.instance.player[0].youtuber.name), youtuberFriends[0]);
        }
        else {

            UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_cine_comment_title"), LocaleManager.getLiteral(lit2), Game.instance.player[0].youtuber);

        }
    }


    /// <summary>
    /// Polls every frame until the player is seated, then runs the seating sequence once and ends.
    /// </summary>
    IEnumerator cCheckBegin()
	{
		while (true)
		{
            // Once the player begins sitting, all seat colliders go off so no second seat can be
            // picked.
            if (!once && Game.instance.player[0].currentAction == EPlayerActions.PA_Butaca)
            {
                for (int i = 0; i < allSeats.Count; i++)
                {
                    allSeats[i].gameObject.GetComponent<Collider>().enabled = false;
                }
                once = true;
            }


            if (Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Butaca)
			{
				// The player's seat leaves availableSeats, so GoToEmptySeat's search never accepts
				// it as its start.
				availableSeats.Remove (Game.instance.player [0].currentOrderQueue.targetObject as TMovieSeat);
				for (int i = 0; i < realFriends.Count; i++)
				{
					GoToEmptySeat(realFriends[i]);
					yield return new WaitForSeconds (1.5f);

				}

                // Find returns a friend not yet seated, and Unity's object-to-bool conversion
                // keeps waiting while any remains; with no friends it passes at once.
                while(realFriends.Find(f => f.currentStateEnum != EPlayerStates.PS_Butaca))
                {
                    yield return new WaitForSeconds(1f);
                }
                yield return new WaitForSeconds (1f);

                // Every friend's colliders go off, then only occupants of seats adjacent to the
                // player get theirs back, with outline renderers regrabbed.
                for (int i = 0; i < Game.instance.friends.Count; i++)
                {
                    Game.instance.friends[i].SetColliders(false);
                }

				TMovieSeat currentSeat = Game.instance.player [0].currentOrderQueue.targetObject as TMovieSeat;
	            for (int i = 0; currentSeat != null && currentSeat.adjacentSeats != null && i < currentSeat.adjacentSeats.Count; i++)
	            {
		            if (currentSeat.adjacentSeats[i].associatedPlayer != null)
		            {
			            currentSeat.adjacentSeats[i].associatedPlayer.SetColliders(true);
				        foreach (OutlineObject o in currentSeat.adjacentSeats [i].associatedPlayer.outlines)
				        {
					        o.GrabPlayerRenderers();
				        }

		            }
	            }


				// playerAlone is set only when a friend found no seat through the adjacency
				// search. Here 30 or more people picks full, 10 to 29 medium, and fewer than 10
				// empty.
				if (playerAlone != null)
				{
					string lit;
                    if (people.Count >= 30)
                    {
                        lit = "_cine_alone_full";
                    }
                    else if (people.Count >= 10)
                    {
                        lit = "_cine_alone_med";
                    }
                    else
                    {
                        lit = "_cine_alone_empty";
                    }
					UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_cine_alone_title"), LocaleManager.getLiteral(lit), playerAlone.youtuber);

				}

                yield return new WaitForSeconds(2f);
                BeginShow();

                yield break;

            }

            yield return null;

		}

	}

	/// <summary>
	/// While the film runs, mirrors the engine pause flag onto the movie: it pauses when the game
	/// pauses and plays again on resume. Nothing happens while loading or before loading finishes.
	/// </summary>
	public override void Update()
	{
        base.Update();
        if (Game.instance.loading || !Game.instance.loaded)
        {
            return;
        }
        if (Game.instance.isPartyOutside && rendererScreen.material.mainTexture != null)
		{
			// The cast relies on BeginShow having assigned texVideo as a MovieTexture.
			if (((MovieTexture)rendererScreen.material.mainTexture).isPlaying)
			{
				if (Game.instance.GetEngine().game_paused)
				{
					((MovieTexture)rendererScreen.material.mainTexture).Pause();

				}
			}
			else
			{
				if (!Game.instance.GetEngine().game_paused)
				{
					((MovieTexture)rendererScreen.material.mainTexture).Play();

				}
			}
		}
	}


	void BeginShow()
	{
		foreach (GameObject g in lights)
		{
			g.SetActive(false);
		}
		// This flag is what lets Update drive the movie's pause and play.
		Game.instance.isPartyOutside = true;


		rendererScreen.material.mainTexture = texVideo;
		rendererScreen2.material.SetColor("_EmissionColor",Color.white);
		((MovieTexture)rendererScreen.material.mainTexture).loop = true;
		((MovieTexture)rendererScreen.material.mainTexture).Play ();
		Game.instance.GetEngine().youtuber.JumpState(YoutuberController.YoutuberAction.EventParty);

		SoundManager.setCurrentMusic("cinema");
		StartCoroutine (cUpdate ());
	}


	/// <summary>
	/// Alternates the screen's global-illumination emission between minI and maxI for a flicker,
	/// with each value held 0.05 s plus a frame after the second. With the defaults that is white
	/// times LinearToGammaSpace(10), then LinearToGammaSpace(20). It runs until cEnd's
	/// StopAllCoroutines.
	/// </summary>
	IEnumerator cUpdate()
	{
		while(true)
		{
			float emissionIntensity = minI;
			rendererScreen2.material.EnableKeyword("_EMISSION");
			DynamicGI.SetEmissive(rendererScreen2,Color.white * Mathf.LinearToGammaSpace(emissionIntensity));
			yield return new WaitForSeconds(0.05f);
			emissionIntensity = maxI;
			rendererScreen2.material.EnableKeyword("_EMISSION");
			DynamicGI.SetEmissive(rendererScreen2,Color.white * Mathf.LinearToGammaSpace(emissionIntensity));
			yield return new WaitForSeconds(0.05f);
			yield return null;
		}

	}

    /// <summary>
    /// Depth-first search over adjacentSeats that returns startingSeat if it is free and still in
    /// availableSeats. Failing that, it returns the first neighbour whose isBeingUsed is false, or
    /// else recurses into each neighbour in order. visitedSeats stops repeat visits, so cyclic
    /// adjacency terminates; null means every reachable seat was checked.
    /// </summary>
    TMovieSeat GetAvailableAdjacentSeat(TMovieSeat startingSeat)
    {
        if (visitedSeats.Contains(startingSeat))
        {
            return null;
        }
        visitedSeats.Add(startingSeat);

        if (!startingSeat.isBeingUsed && availableSeats.Contains(startingSeat))
        {
            return startingSeat;
        }

        for (int i = 0; i < startingSeat.adjacentSeats.Count; i++)
        {
            if (!startingSeat.adjacentSeats[i].isBeingUsed)
            {
                return startingSeat.adjacentSeats[i];
            }
        }

        for (int i = 0; i < startingSeat.adjacentSeats.Count; i++)
        {
            TMovieSeat a = GetAvailableAdjacentSeat(startingSeat.adjacentSeats[i]);
            if (a != null)
            {
                return a;
            }

        }
       

        return null;

    }

    List<TMovieSeat> visitedSeats;
    /// <summary>
    /// A friend that found no seat through the search, read by cCheckBegin for the alone popup.
    /// </summary>
    PlayerStateManager playerAlone;

    /// <summary>
    /// Reactivates the hidden friend and orders it to sit at a seat found from the player's seat.
    /// If the search fails, the first free seat in availableSeats is used and the friend is stored
    /// in playerAlone. If that too is null, the friend gets no order.
    /// </summary>
    void GoToEmptySeat(PlayerStateManager m)
	{
        m.gameObject.SetActive(true);
        visitedSeats.Clear();
		TMovieSeat availableSeat = GetAvailableAdjacentSeat(Game.instance.player[0].currentOrderQueue.targetObject as TMovieSeat);
        Debug.Log(availableSeat);
        if (availableSeat == null)
		{
			availableSeat = availableSeats.Find(s => !s.isBeingUsed) as TMovieSeat;
			playerAlone = m;
		}

		if (availableSeat != null)
		{

			OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, m, availableSeat);
			newOrder.wantedState = EPlayerStates.PS_Butaca;

			m.currentOrderQueue = newOrder;
			m.currentAction = EPlayerActions.PA_Butaca;

			availableSeats.Remove(availableSeat);
            availableSeat.associatedPlayer = m;
        }
	}

}
