/*
 * Sets up the photocall scene after the shared event setup has run. First the player's current
 * friends party is spawned as followers and placed behind the main player's spawn. Then the other
 * spawns are filled with extras, drawn at random from the professional and non-professional pools,
 * up to the number of open positions. For presentation events, one extra is picked in advance to
 * carry a game: either a preset game, or one generated for a non-mobile console. Game time is
 * paused at the end. Leaving the photocall loads the cinema scene for cinema events and the room
 * for any other event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DAO;

public class Photocall : PlaceEvent
{
    public override IEnumerator cSetup()
    {
        // The base setup must finish first, because it builds the pools, the people list, the
        // dresscode and the position quotas used below.
        yield return StartCoroutine(base.cSetup());

        PlayerSpawn mainPlayerSpawn = Game.instance.spawns.Find(s => s.isMainPlayer);

        {
            int i = 0;
            // The condition re-reads currentFriendsParty on every pass, and a null party means no
            // friends spawn at all.
            while (Game.instance.GetEngine().youtuber.currentFriendsParty != null && i < Game.instance.GetEngine().youtuber.currentFriendsParty.Length)
            {
                Youtuber f = YoutuberDAO.GetYoutuber((int)Game.instance.GetEngine().youtuber.currentFriendsParty[i].Youtuber);

                YoutuberController yc = new YoutuberController();
                yc.Init(f);

                // Waiting for the spawn coroutine matters because the next line takes the last
                // entry of Game.instance.friends as the friend just spawned.
                yield return StartCoroutine(Game.instance.SpawnPlayer(f, typeof(AI_FollowPlayer), dresscode, dresscode_color));

                PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
                foreach (OutlineObject o in thisFriend.outlines)
                {
                    // Called only after the spawn, so it runs against the character that now
                    // exists.
                    o.GrabPlayerRenderers();
                }

                // Adding friends to people stops GetRandomYoutuber from drawing them again as
                // extras.
                people.Add(f);
                // Start friends behind me
                NavMeshHit hit;
                // The sample point is one unit back along -z and i units along +x, so friend 0
                // stands directly behind and friend 2 stands two units to the right. If no NavMesh
                // point lies within 3 units, the friend stays where it was spawned.
                if (NavMesh.SamplePosition(mainPlayerSpawn.transform.position - Vector3.forward + (Vector3.right * i), out hit, 3f, NavMesh.AllAreas))
                {
                    thisFriend.chrMoveto.GetAgent().Warp(hit.position);
                }

                yield return null;

                i++;
            }
        }

        // Llenamos la sala de no amigos
        List<PlayerSpawn> spawnsAvailable = new List<PlayerSpawn>(Game.instance.spawns.FindAll(s => !s.isMainPlayer));
        // Stays -1 unless a non-mobile console is being presented.
        int randomGameToGive = -1;
        if (Actes.consoleToPresent != -1)
        {
            Gaming_platform platformToPresent = GamingPlatformDAO.GetPlatformById(Actes.consoleToPresent);
            // A mobile platform gets no generated game, so randomGameToGive keeps its -1.
            if (platformToPresent.Is_mobile == 0)
            {
                Gaming_genres genres = new Gaming_genres();
                genres.GetBySqlStatement("select * from gaming_genre;", new object[0]);

                Gaming_game theGame = GamingGameLibraryDAO.GenerateNewRandomgame(platformToPresent, Game.instance.GetEngine().current_day, genres, Engine.GetSavegame(), true);
                randomGameToGive = (int)theGame.Id;
                Debug.Log("Game presentation to give if is console = " + theGame.Name);
            }
        }

        // The open-position count comes from the base setup, but the loop can stop early once the
        // spawns run out.
        int num_extras = totalOpenPositions;
        // I decide in advance who has the game
        int whoHastheGame = -1;
        // Random.Range with int arguments excludes the maximum, so 10 positions give an index from
        // 0 to 9. If that iteration breaks or gets a null youtuber, nobody carries the game.
        if (eventData.Type == (int)EventDAO.EType.Presentacion) { whoHastheGame = Random.Range(0, num_extras); }
        for (int i = 0; i < num_extras; i++)
        {
            if (spawnsAvailable.Count == 0) { break; }
            PlayerSpawn chosenSpawn = spawnsAvailable[Random.Range(0, spawnsAvailable.Count)];
            // Removing the spawn keeps two extras from sharing it.
            spawnsAvailable.Remove(chosenSpawn);

            // The quota counters are passed by ref, so they advance across calls, even when the
            // result is null.
            Youtuber f = GetRandomYoutuber(ref currentnumProfessionals, ref currentnumNoProfessionals, totalProfessionals, totalNoProfessionals);

            if (f == null) { continue; }

            yield return StartCoroutine(Game.instance.SpawnOtherYoutuber(f, chosenSpawn, dresscode, dresscode_color));
            people.Add(f);

            if (i == whoHastheGame)
            {
                PlayerStateManager thisFriend = Game.instance.friends[Game.instance.friends.Count - 1];
                // A preset game takes precedence over the game generated for a console.
                if (Actes.indexGameToPresentInGames != -1)
                {
                    Gaming_game gameToPresent = GamingGameLibraryDAO.GetGameForID(Actes.indexGameToPresentInGames);
                    thisFriend.hasGamePresentation = true;
                    thisFriend.gamePresentationID = (int)gameToPresent.Id;
                }
                else if (Actes.consoleToPresent != -1 && randomGameToGive != -1)
                {
                    thisFriend.hasGamePresentation = true;
                    thisFriend.gamePresentationID = randomGameToGive;
                }
            }

            yield return null;
        }

        Game.instance.GetEngine().isTimePaused = true;
    }

    /// <summary>
    /// The event type is read again from the future party. The engine is stored and loading is set
    /// before either scene load, and the loading flag also stops PlaceEvent.Update.
    /// </summary>
    public void OnPlayerExitPhotocall()
    {
        DAO.Event futureParty = Game.instance.GetEngine().youtuber.GetFutureParty();
        Event_data eventData = EventDAO.GetEventData((int)futureParty.Id_event);
        EventDAO.EType currentEventType = (EventDAO.EType)eventData.Type;
        if (currentEventType == EventDAO.EType.Cine)
        {
            // TELEPORT TO CINEMA
            Game.currentEngine = Game.instance.GetEngine();
            Game.instance.loading = true;
            Loader.LoadScene("cinema");
        }
        else
        {
            // GO TO METRO
            Game.currentEngine = Game.instance.GetEngine();
            Game.instance.loading = true;
            Loader.LoadRoom();
        }
    }
}
