/*
 * Manages the game's commissioned missions ("stories"). StoryFactory holds one static list of
 * active stories. It builds the right subclass from a story_data row's name, reloads unfinished
 * stories from the database, and schedules new gaming commissions on a timer measured in game
 * days. It polls active stories for completion and drops the ones that finish or fail.
 * StoryMakeVideoGaming is one story kind: it picks a game and a video type, fills a DAO.Story row
 * and shows an offer popup. Accepting the offer leads to the mission brief; declining deletes the
 * row. Completion is detected from a freshly made video or from published videos in the database,
 * and payment happens when the result popup is closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StoryFactory
{

    /// <summary>
    /// Shared list of stories the player has taken on. Entries are added only by AcceptStory and
    /// LoadStory, and removed only by CheckStories and CheckVideoGaming; createStory alone does not
    /// add anything here.
    /// </summary>
    public static List<Story> activeStories = new List<Story>();
    /// <summary>
    /// Raised whenever a story is created, accepted (except cinema parties) or finished; nothing in
    /// StoryFactory ever lowers it again.
    /// </summary>
    public static bool needs_update = false;

    /// <summary>
    /// Becomes true only at the end of LoadStories and false only in ResetFactory.
    /// </summary>
    public static bool hasInited = false;

    /// <summary>
    /// Game day after which the next gaming commission may be offered. Zero or below means no date
    /// is scheduled, so the next CheckCreateNewHistories call picks one instead of creating a
    /// story.
    /// </summary>
    static float nextStory = 0;

    /// <summary>
    /// Only clears the loaded flag; activeStories and the commission timer keep their values.
    /// </summary>
    public static void ResetFactory()
    {
        StoryFactory.hasInited = false;
    }

    /// <summary>
    /// Builds the subclass matching the row's name, then lets it fill its own data and show its
    /// offer. Returns null when the row is null or its name is unknown. The story is registered in
    /// activeStories only later, when its own AcceptStory calls StoryFactory.AcceptStory.
    /// </summary>
    public static Story createStory(DAO.Story_data story_type)
    {
        Story story = null;
        story = StoryFactory.NewStory(story_type);
        if (story == null)
        {
            return null;
        }
        // CreateStory can return early without building data, for example when no game or known
        // friend is found; the object is still returned non-null.
        story.CreateStory(story_type);

        StoryFactory.needs_update = true;

        return story;
    }

    /// <summary>
    /// Registers an accepted story. Cinema parties are added to the list but get no agenda row and
    /// do not raise needs_update.
    /// </summary>
    public static void AcceptStory(Story s)
    {
        if (s is StoryEventCinemaParty)
        {
        }
        else
        {
            // Agenda entry runs from today's whole day to the story's finish date, keyed by the
            // story row id as text.
            Engine.Get().agendaDAO.InsertNewRow(s.data.Finish_date, Mathf.FloorToInt(Engine.Get().current_day), s.GetAgendaTitle(), AgendaDAO.RowType.mision, s.data.Id.ToString());
        }
        activeStories.Add(s);

        if (s is StoryEventCinemaParty)
        {
        }
        else
        {
            StoryFactory.needs_update = true;
        }
    }
    /// <summary>
    /// Runs only while the player is in the house. Each active story checks itself; finished ones
    /// are collected first and removed after the loop, because removing from a List while
    /// enumerating it with foreach throws.
    /// </summary>
    public static void CheckStories(bool comesFromEnterHouseState = false)
    {
        if (!Loader.IsInHouse())
        {
            return;
        }
        List<Story> storiesCompleted = new List<Story>();
        // por el tema de medios en la calle, que al volver de la calle salen foros de las misiones hechas, con afecta a esta mision temporalmente no se comprueba
        // este tema.
        foreach (Story story in activeStories)
        {
            // With the default false argument, a StoryMakeVideoOutside is skipped and every other
            // story is checked; passing true (entering the house) checks all of them.
            bool checkIfIsCompleted = (comesFromEnterHouseState || !(story is StoryMakeVideoOutside));
            bool isSuccess = false;
            // CheckCompleteStory also returns true for an expired story with isSuccess left false,
            // so the completion popup is shown for failures as well, flagged as unsuccessful.
            if ( checkIfIsCompleted && story.CheckCompleteStory(ref isSuccess))
            {
                UISpawner.ShowMissionComplete("_story_completed", null, isSuccess);
                storiesCompleted.Add(story);
                
                StoryFactory.needs_update = true;
            }
        }
        // Removal happens outside the first loop so the list being iterated is not modified.
        foreach (Story story in storiesCompleted)
        {
            activeStories.Remove(story);
        }
    }

    /// <summary>
    /// Replaces the list with the savegame's unfinished stories. Does nothing until a Game instance
    /// exists and reports loaded. hasInited is set even when no rows come back.
    /// </summary>
    public static void LoadStories()
    {
        if (Game.instance == null || !Game.instance.loaded)
            return;

        activeStories.Clear();

        DAO.Storys storieList = new DAO.Storys();
        // Invariant culture keeps a dot as the decimal separator in the SQL text, e.g. day 12.5
        // becomes "12.5" and not "12,5". Rows whose finish_date is already past are not reloaded
        // even though complete is still 0.
        storieList.GetBySqlStatement("select * from story where finish_date>=" + Engine.Get().current_day.ToString(System.Globalization.CultureInfo.InvariantCulture) + " and complete=0 and id_savegame =" + Engine.GetSavegame());
        foreach (DAO.Story s in storieList)
        {
            StoryFactory.LoadStory(s);
        }
        hasInited = true;
    }
    /// <summary>
    /// Looks up the story_data row named by the saved type id; a saved story whose type has no
    /// story_data row is skipped. Otherwise it builds the subclass and restores it from the saved
    /// row.
    /// </summary>
    private static void LoadStory(DAO.Story s)
    {
        DAO.Story_datas story_type = new DAO.Story_datas();
        story_type.GetBySqlStatement("select * from story_data where id = " + s.Type);
        if (story_type.Count > 0)
        {
            Story c = StoryFactory.NewStory(story_type[0]);
            c.LoadStory(s);

            activeStories.Add(c);

        }
    }
    /// <summary>
    /// Maps a story_data name to a subclass by comparing it with the enum member names as strings.
    /// A null row returns null silently; an unknown name logs an error and returns null.
    /// </summary>
    private static Story NewStory(DAO.Story_data story_type)
    {
        Story story = null;
        if (story_type == null)
        {
            return null;
        }
        if (story_type.Name == StoryDAO.EStoryType.MakeVideoGaming.ToString())
        {
            story = new StoryMakeVideoGaming();
        }
        else if (story_type.Name == StoryDAO.EStoryType.EventPresentation.ToString())
        {
            story = new StoryEventPresentation();
        }
        else if (story_type.Name == StoryDAO.EStoryType.EventConsolePresentation.ToString())
        {
            story = new StoryEventConsolePresentation();
        }
        else if (story_type.Name == StoryDAO.EStoryType.EventCinemaParty.ToString())
        {
            story = new StoryEventCinemaParty();
        }
        else if (story_type.Name == StoryDAO.EStoryType.MakeVideoOutside.ToString())
        {
            story = new StoryMakeVideoOutside();
        }

        else
        {
            Debug.LogError("NO SUCH STORY TYPE");
        }
        return story;
    }

    /// <summary>
    /// Clears the timer so the next CheckCreateNewHistories call schedules a fresh date rather than
    /// creating a story.
    /// </summary>
    public static void InitFactory()
    {
        nextStory = -1;
    }
    /// <summary>
    /// Does nothing until the narrative step Casa1_EncargoFin is done. It first runs the
    /// console-presentation and cinema-party checks. Then it alternates between two phases:
    /// schedule a date when nextStory is zero or below, or create a gaming commission once that
    /// date has passed. After creating, nextStory is reset to -1 so the following call schedules
    /// again.
    /// </summary>
    public static void CheckCreateNewHistories(float current_day)
    {
        if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin))
        {
            // Encargo presentacion
            if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa2_EventoblackBerryFin))
            {
                StoryEventConsolePresentation.CheckCreateNewEventPresentation();//flujo de mision presentacion de consola
            }
            // Encargo de eventos
            StoryEventCinemaParty.CheckCreateNewEventCinemaPresentation();
            //Fin de comprobar encargo de eventos
            if (nextStory <= 0)
            {
                // Mathf.Lerp clamps its factor to 0..1. Level 0 adds 0 days, level 15 adds 3.5,
                // and level 30 or higher adds the full 7.
                float addDay = Mathf.Lerp(0, 7, Engine.Get().youtuber.GetLevel() / 30f);
                DAO.Channel c = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
                DAO.Network network = NetworkDAO.GetNetwork(c);
                if (network != null && network.Encargos == 1)
                {
                    // Float Random.Range includes both ends. For example, on day 10 at level 15
                    // with a network offering commissions, the next date falls between 14.5 and
                    // 18.5; without such a network it falls between 20.5 and 25.5.
                    nextStory = current_day + Random.Range(1f, 5f) + addDay;
                }
                else
                {
                    nextStory = current_day + Random.Range(7f, 12f) + addDay;
                }
            }
            else
            {
                // If the player is away or inactive, nextStory stays unchanged and creation is
                // retried on a later call.
                if (Loader.IsInHouse() &&
                    Game.instance.player[0].gameObject.activeInHierarchy &&
                    current_day > nextStory)
                {
                    DAO.Story_datas story_types = new DAO.Story_datas();
                    // Without the Capitulos talent this stays 0, so only MakeVideoGaming is
                    // offered. With it, integer Random.Range(0, 99) yields 0..98: 0..69 chooses
                    // gaming (70 of 99 values) and 70..98 chooses an outside video.
                    int chanceChapterGame = 0;
                    if (Engine.Get().talentController.gamingTalents.GetUnlockedValue(TalentTreeGaming.TalentType.Capitulos))
                    {
                        chanceChapterGame = Random.Range(0, 99);
                    }
                    if (chanceChapterGame < 70)
                    {
                        // Candidates are rows of that name that are either repeatable, or
                        // non-repeatable and never used as a story type in this savegame.
                        story_types.GetBySqlStatement("select * from story_data where ((can_repeat=0 and id not in (select type from story where id_savegame={0})) or can_repeat = 1) and name='MakeVideoGaming'", Engine.GetSavegame());
                    }
                    else
                    {
                        story_types.GetBySqlStatement("select * from story_data where ((can_repeat=0 and id not in (select type from story where id_savegame={0})) or can_repeat = 1) and name='MakeVideoOutside'", Engine.GetSavegame());
                    }
                    if (story_types.Count > 0)
                    {

                        // Integer Random.Range excludes its upper bound, so any index from 0 to
                        // Count-1 can be picked.
                        DAO.Story_data data = story_types[Random.Range(0, story_types.Count)];
                        StoryFactory.createStory(data);
                    }
                    // Reset even when no candidate was found, so a new date is scheduled next time
                    // instead of retrying at once.
                    nextStory = -1;
                }
            }
        }
    }
    /// <summary>
    /// Called with a finished VideoMaker. Only gaming stories are checked and the ones it completes
    /// are removed afterwards. There is no in-house check or UISpawner popup here; Complete shows
    /// its own popup.
    /// </summary>
    public static void CheckVideoGaming(VideoMaker vm)
    {
        List<Story> storiesCompleted = new List<Story>();
        List<Story> stories = activeStories.FindAll(delegate (Story s) { return s is StoryMakeVideoGaming; });
        foreach (Story story in stories)
        {
            if (((StoryMakeVideoGaming)story).CheckVideoGaming(vm))
            {
                storiesCompleted.Add(story);
                needs_update = true;
            }
        }

        foreach (Story story in storiesCompleted)
        {
            activeStories.Remove(story);
        }

    }
}

/// <summary>
/// Commission to make a video of a given game with a given video type before a deadline. Param1
/// holds the game id and Param2 the video type, both in the saved row.
/// </summary>
public class StoryMakeVideoGaming : Story
{
    /// <summary>
    /// Base of GetReward before the subscriber bonus.
    /// </summary>
    const float MIN_REWARD = 50;
    /// <summary>
    /// Game rating divided by 10; written into the finished video's external like-ratio factor.
    /// </summary>
    float externalRatio;
    float reward;
    /// <summary>
    /// Game being commissioned; GetBrief, GetAgendaTitle and GetExternalRatio read it, so it must
    /// be set before they run.
    /// </summary>
    DAO.Gaming_game game;

    public StoryMakeVideoGaming()
    {
    }
    /// <summary>
    /// This story is never started through a condition check; it only comes from the factory timer.
    /// </summary>
    public override bool CheckCondition()
    {
        return false;
    }
    /// <summary>
    /// Param1 of 0 means a random game, otherwise a specific game id. Param2 of 0 means a random
    /// unlocked video type, otherwise the stored type. It builds the story row, then shows one of
    /// three offer popups depending on the network and the player's level.
    /// </summary>
    public override void CreateStory(DAO.Story_data story_type)
    {
        bool isPreRelease = false;
        if (story_type.Param1 == 0)
        {
            
            // With the AmigoDeLasEditoras talent, values 50..98 (49 of 99) make this a pre-release
            // commission of an upcoming game.
            if (Engine.Get().talentController.gamingTalents.GetUnlockedValue(TalentTreeGaming.TalentType.AmigoDeLasEditoras))
            {
                isPreRelease = Random.Range(0,99)>=50;
            }
            // Juego random
            DAO.Gaming_games allGames;
            if(!isPreRelease){
		
			    bool checkSlots = false;
			    // No free space for more games: the pick is limited to games already owned, so no
			    // delivery is needed.
			    if (GamingGamesOwnedDAO.FreeGamesSpace() <= 0)
			    {
					checkSlots = true;
			    }
			    

			    
			    
				if(checkSlots){
					allGames = GamingGameLibraryDAO.GetOwnedGames();
					if (allGames.Count > 0)
					{
				
						game = allGames[Random.Range(0, allGames.Count)];
					}
				}else{
					// With a House value above 0, any active unowned game qualifies; otherwise
					// only games for consoles the player owns.
					if (Engine.Get().savegameData.House > 0)
					{
						allGames = GamingGameLibraryDAO.GetActiveNotOwnedGames();
					}
					else
					{
						allGames = GamingGameLibraryDAO.GetActiveNotOwnedGamesForOwnedConsoles();

					}
					if (allGames.Count > 0)
					{
					
						game = allGames[Random.Range(0, allGames.Count)];
					}
				}

				// Final pick over the same list; an empty list logs a warning and returns before
				// any story data exists.
				if (allGames != null && allGames.Count > 0)
                {
                    game = allGames[Random.Range(0, allGames.Count)];
                }
                else
                {
                    Debug.LogWarning("No se han encontrado juegos, es necesario crear un juego nuevo");
                    return;
                }
            }else{
                // Pre-release picks come from upcoming games the player does not own.
                allGames = GamingGameLibraryDAO.GetCommingNotOwnedGames();
                if (allGames.Count > 0)
                {
                    game = allGames[Random.Range(0, allGames.Count)];
                }
                else
                {
                    Debug.LogError("No se han encontrado juegos, es necesario crear un juego nuevo");
                    return;
                }
            }
        }
        else
        {
            // Juego concreto
            game = GamingGameLibraryDAO.GetGameForID(story_type.Param1);
        }


        // A gaming network with Encargos equal to 1 switches the offer text, adds a minimum view
        // count and makes completion depend on reaching it.
        bool isNetwork = false;
        DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        DAO.Network network = NetworkDAO.GetNetwork(channel);
        if (network != null && network.Encargos == 1)
        {
            
            isNetwork = true;
        }

        // Both values depend on the chosen game or subscribers, so they are computed after the
        // game is known.
        reward = GetReward();
        externalRatio = GetExternalRatio();
        // Generamos el tipo de video aleatorio
        VideoMaker.VideoType videoType;
        // Gameplay is always possible; each unlocked talent adds one more type to pick from.
        if (story_type.Param2 == 0)
        {
            List<VideoMaker.VideoType> vtl = new List<VideoMaker.VideoType>();
            vtl.Add(VideoMaker.VideoType.Gameplay);
            // First impressions need a game launched within the last 15 days: on day 100, a launch
            // on day 90 qualifies and one on day 84 does not.
            if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.PrimerasImpresiones) &&
                game.Launch_date > Engine.Get().current_day - 15)
            {
                vtl.Add(VideoMaker.VideoType.FirstImpressions);
            }
            if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.Review))
            {
                vtl.Add(VideoMaker.VideoType.Review);
            }
            if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.Tutorial))
            {
                vtl.Add(VideoMaker.VideoType.Tutorial);
            }
            if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.LiveGamingFriend))
            {
                vtl.Add(VideoMaker.VideoType.Live_GamingWFriends);
            }
            if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.SpeedRun))
            {
                vtl.Add(VideoMaker.VideoType.Proeza);
            }
            videoType = vtl[Random.Range(0, vtl.Count)];
        }
        else
        {
            // A nonzero Param2 is used directly as the enum value.
            videoType = (VideoMaker.VideoType)story_type.Param2;
        }

        // Creamos la historia
        data = new DAO.Story();
        data.Id_savegame = Engine.GetSavegame();
        data.Type = story_type.Id;

        // Without a known friend, the method stops with the row partly filled and no popup shown.
        DAO.Friend_data fd = FriendData.GetRandomKnown();
        if (fd == null)
        {
            return;
        }

        data.Id_youtuber = fd.Youtuber;
        data.Param1 = game.Id;
        data.Param2 = (int)videoType;
        data.Creation_date = Game.instance.GetEngine().current_day;
		// Adding the rest of the current day moves the deadline to a whole-day boundary. Example:
		// on day 10.3 with duration 3, 10.3 + 3 + 0.7 = 14.0; a Review or Tutorial then ends at
		// 19.0, and a Proeza at 24.0.
		data.Finish_date = data.Creation_date + story_type.Duration + (1 - Game.instance.GetEngine().current_day % 1);
        if (videoType == VideoMaker.VideoType.Review)
        {
			data.Finish_date += 5;
        }
        else if (videoType == VideoMaker.VideoType.Tutorial)
        {
			data.Finish_date += 5;
        }else if (videoType == VideoMaker.VideoType.Proeza)
        {
            data.Finish_date += 10;
        }

        // Money scales with level and rating, e.g. level 10 and rating 8 give 3 * 10 * 8 = 240. It
        // is replaced by a flat 20 when the narrative step is not yet done.
        data.Experience = (long)GetReward();
        data.Money = 3 * Game.instance.GetEngine().youtuber.GetLevel() * game.Rating;
        data.Complete = 0;

        

        // Each offer branch ends in a two-button popup. Accept opens the mission brief for this
        // story; decline deletes the row through CancelStory. Nothing here adds the story to the
        // factory list.
        DAO.Gaming_platform platform = GamingPlatformDAO.GetPlatformById(game.Id_platform);
        if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin))
        {
            string textTitle = string.Empty;
            string textcontent = string.Empty;
            if(platform!=null && isNetwork)
            {
                textTitle = LocaleManager.getLiteral("story_gameplay1_title_network");
                string network_name = network.Name;
                textcontent = LocaleManager.getLiteral("_company_offer_talk_network", "companyName", network_name);
                Sprite network_banner = NetworkDAO.GetNetworkSprite(network);
                List<DAO.Video> lastvideos = ChannelDAO.GetLastVideos(channel.Id, 5);
                if (lastvideos.Count > 0)
                {
                    // Minimum views is the average over up to five latest channel videos, at least
                    // 1000. Example: views 500, 1500 and 2500 give 4500 / 3 = 1500; an average of
                    // 600 becomes 1000. With no past videos, Min_views is not set here.
                    long minViews = 0;
                    for (int i = 0; i < lastvideos.Count; i++)
                    {
                        minViews += lastvideos[i].Views;
                    }
                    data.Min_views = (long)Mathf.Max(1000, minViews / lastvideos.Count);
                }
                UIController.instance.ShowGenericPopupBi(textTitle, textcontent, network_banner, delegate (bool ok) {
                    if (ok)
                    {
                        UIController.instance.ShowMissionBrief(this);
                    }
                    else
                    {
                        CancelStory();
                    }
                });
            }else if (platform != null && Engine.Get().youtuber.GetLevel() > 15)
            {
                Dictionary<string, string> substitutions = new Dictionary<string, string>();
                substitutions.Add("videotype", LocaleManager.getLiteral(VideoMaker.GetVideoTypeName((VideoMaker.VideoType)data.Param2)));
                substitutions.Add("company_name", GamingGameLibraryDAO.getConsoleBrand(platform.Name));
                substitutions.Add("companyName", GamingGameLibraryDAO.getConsoleBrand(platform.Name));
                if (isPreRelease)
                {
                    textTitle = LocaleManager.getLiteral("story_gameplay1_prerelease_title");
                    textcontent = LocaleManager.getLiteral("_company_offer_talk_prerelease", substitutions);
                }
                else
                {
                    textTitle = LocaleManager.getLiteral("story_gameplay1_title");
                    textcontent = LocaleManager.getLiteral("_company_offer_talk", substitutions);
                }
                Sprite enc = null;
                if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
                {
                    enc = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
                }
                UIController.instance.ShowGenericPopupBi(textTitle, textcontent, enc, delegate (bool ok) {
                    if (ok)
                    {
                        UIController.instance.ShowMissionBrief(this);
                    }
                    else
                    {
                        CancelStory();
                    }
                });
            }
            else
            {
                // Low-level players get the order from a friend who places orders, replacing the
                // youtuber chosen earlier; with no such friend the row is deleted and the offer is
                // dropped.
                DAO.Friend_data fdOrders = FriendData.GetRandomKnownOrders();
                if (fdOrders == null)
                {
                    Debug.Log("No se han encontrado amigos para encargo de juegos");
                    CancelStory();
                    return;
                }
                data.Id_youtuber = fdOrders.Youtuber;

                textTitle = LocaleManager.getLiteral("narrativa_encargo_1_title");
                // Integer range 1..3 picks one of three text variants.
                int iRandom = Random.Range(1, 4);
                textcontent = LocaleManager.getLiteral("narrativa_encargo_1_" + iRandom, "name", Engine.Get().youtuber.name);
                YoutuberController yt = YoutuberDAO.GetYoutuberController((int)fdOrders.Youtuber);
                // The popup appears only once the friend's photo arrives in the callback, so it
                // can show after CreateStory has returned.
                Game.instance.youtubeGen.GetPhoto(yt, delegate (Sprite sprite, Object data)
                {
                    UIController.instance.ShowGenericPopupBi(textTitle, textcontent, sprite, delegate (bool ok) {
                        if (ok)
                        {
                            UIController.instance.ShowMissionBrief(this);
                        }
                        else
                        {
                            CancelStory();
                        }
                    });
                }, null);
            }
        }
        else
        {
            // Before the narrative step is done, no popup is shown here and the payout is a flat
            // 20.
            data.Money = 20;
        }
    }
    /// <summary>
    /// Saves the row and, if the game is not owned, arranges its delivery, an agenda entry, a
    /// notice and a save. It then records the money objective and registers the story with the
    /// factory.
    /// </summary>
    public override void AcceptStory()
    {
        base.AcceptStory();
        DAO.Gaming_game game = GamingGameLibraryDAO.GetGameForID(data.Param1);
        // Any state other than NotOwned, including Delivering, counts as owned, so an already
        // ordered game is not delivered twice.
        bool isOwnedGame = GamingGamesOwnedDAO.isGameOwned((int)data.Param1) != StoreDAO.PuchaseState.NotOwned;

        if (!isOwnedGame)
        {
            DeliveryDataDAO.AddGameDelivery(game, Engine.Get().current_day + Engine.Get().deliverySystem.GetDeliveryTime());

            Engine.Get().agendaDAO.InsertNewRow(Engine.Get().current_day + Engine.Get().deliverySystem.GetDeliveryTime(), Mathf.FloorToInt(Engine.Get().current_day), "agenda_delivery", AgendaDAO.RowType.delivery, "game_" + game.Id);
            // The first sprite from the loaded sheet is used as the notice icon.
            Sprite[] sprites= Resources.LoadAll<Sprite>("MiniHistorias/icons_historias");
            if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin))
            {
                if (Engine.Get().youtuber.GetLevel() > 15) { 
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("history_game_coming_title"), LocaleManager.getLiteral("history_game_coming_des"),sprites[0], null,8f) ;
                }
                else
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("history_game_coming_friend_title"), LocaleManager.getLiteral("history_game_coming_friend_des"), sprites[0], null, 8f);

                }
            }

            GamingGamesOwnedDAO.AddPurchasedGame((int)game.Id, StoreDAO.PuchaseState.Delivering);

            Engine.Get().save();

            // The shelf is refreshed only when a shelf object exists in the scene.
            if(Engine.Get().gamesShelf)
            Engine.Get().gamesShelf.InitShelves();
        }

        // Saved before StoryFactory.AcceptStory, which writes data.Id into the agenda row.
        this.data.Save();

        Engine.Get().lifeObjectives.SetValueObjective("obj_accion_marca",this.data.Money);
        
        StoryFactory.AcceptStory(this);
    }
    /// <summary>
    /// Deletes the saved row; the object is in activeStories only if it was accepted.
    /// </summary>
    public override void CancelStory()
    {
        data.Delete();
    }
    public override void UpdateStory()
    {
    }
    /// <summary>
    /// Matches a finished video against the commissioned game id and video type. Without a
    /// commission network, a match completes at once; with one, the video must reach Min_views.
    /// Returns whether it completed so the factory can remove the story.
    /// </summary>
    public bool CheckVideoGaming(VideoMaker vm)
    {
        if (vm.game.Id == data.Param1 && (int)vm.videoType == data.Param2)
        {
            Debug.Log("status=" + vm.data.Status);
            bool complete = false;
            DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
            DAO.Network network = NetworkDAO.GetNetwork(channel);
            if (network != null && network.Encargos == 1)
            {
                if (vm.data.Views >= data.Min_views)
                {
                    complete = true;
                }
            }
            else
            {
                complete = true;
            }

            if (complete)
            {
                Complete(vm.data);
            }
            return complete;
        }
        return false;
    }
    /// <summary>
    /// Outside the house it always reports not finished. Otherwise it looks for published videos of
    /// this game and type made after the story was created. Success calls Complete; passing the
    /// deadline without success shows a failure notice. Both outcomes return true so CheckStories
    /// removes the story.
    /// </summary>
    public override bool CheckCompleteStory(ref bool isSuccess)
    {
        if (!Loader.IsInHouse())
        {
            return false;
        }
        bool complete = false;
        DAO.Videos videos = new DAO.Videos();
        // Creation date is formatted with invariant culture so the decimal comparison parses in
        // SQL.
        videos.GetBySqlStatement("select * from video where id_savegame=" + Engine.GetSavegame() + " and extra_id=" + data.Param1 + " and video_type=" + data.Param2 + " and status>=" + (int)DAO.Video.ePublishStatus.published + " and publish_date>" + data.Creation_date.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (videos.Count > 0)
        {
            Debug.Log("status=" + videos[0].Status);

            
            DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
            DAO.Network network = NetworkDAO.GetNetwork(channel);
            if (network != null && network.Encargos == 1)
            {
                // Any matching video that reaches Min_views is enough for success, but Complete is
                // always given the first row.
                for (int i = 0; i < videos.Count; i++)
                {
                    if (videos[i].Views >= data.Min_views)
                    {
                        complete = true;
                        break;
                    }
                }
            }
            else
            {
                complete = true;
            }

        }
        if (complete)
        {
            isSuccess = true;
            Complete(videos[0]);
        }else{
            // Strictly past the deadline: on day 14.0 with a deadline of 14.0 the story stays
            // open.
            if (data.Finish_date < Game.instance.GetEngine().current_day)
            {
                if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin))
                {
                    string textTitle = string.Empty;
                    string textcontent = string.Empty;
                    Sprite network_banner = null;
                    DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
                    DAO.Network network = NetworkDAO.GetNetwork(channel);
                    if (network != null && network.Encargos == 1)
                    {
						network_banner = NetworkDAO.GetNetworkSprite(network);
						textTitle = LocaleManager.getLiteral("story_gameplay1_title_network");
						textcontent = LocaleManager.getLiteral("story_gameplay1_incomplete_network");
						UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, network_banner, delegate (bool ok) {
						}, -1);
                    }
                    else if(Engine.Get().youtuber.GetLevel()>15)
                    {
                        network_banner = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
                        textTitle = LocaleManager.getLiteral("story_gameplay1_title");
                        textcontent = LocaleManager.getLiteral("story_gameplay1_incomplete");
                        UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, network_banner, delegate (bool ok) {
                        },-1);

                    }
                    else
                    {
                       int iRandom = Random.Range(1, 4);
                        textTitle = LocaleManager.getLiteral("narrativa_encargo_1_title");
                        textcontent = LocaleManager.getLiteral("narrativa_encargo_bad_" + iRandom,"name",Engine.Get().youtuber.name);
                        DAO.Friend_data fd = FriendData.GetByYoutuber((int)data.Id_youtuber);
                        // A failed friend order adds 60 to that friend's failed-orders count and
                        // saves it.
                        fd.Orders_failed += 60;
                        fd.Save();
                        YoutuberController yt = YoutuberDAO.GetYoutuberController((int)data.Id_youtuber);
                        Game.instance.youtubeGen.GetPhoto(yt, delegate (Sprite sprite, Object data)
                        {
                            UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, sprite, delegate (bool ok) {
                            },-1);
                        }, null);

                    }

                  
                    
                }
                // A failure also reports true, with isSuccess false, so the story is removed from
                // the active list.
                complete = true;
                isSuccess = false;
                // The same narrative step is advanced with false here and with true in Complete.
                Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_EncargoFin, false, data.Id_youtuber);
            }
        }
        return complete;
    }
    /// <summary>
    /// Picks the sprite: the network banner when the network takes commissions, otherwise the
    /// generic commission image if loaded. Only while the deadline has not passed does it mark the
    /// row complete, apply the external like ratio to the video and show a success popup. Money and
    /// a possible card are granted in that popup's close callback, not immediately. The narrative
    /// step is advanced in every case.
    /// </summary>
    public void Complete(DAO.Video video)
    {
        Sprite sphotostory = null;
        if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
        {
            sphotostory = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
        }
        bool isNetwork = false;
        DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        DAO.Network network = NetworkDAO.GetNetwork(channel);
        if (network != null && network.Encargos == 1)
        {
            isNetwork = true;
            sphotostory = NetworkDAO.GetNetworkSprite(network);
        }
        else
        {
            if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
            {
                sphotostory = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
            }

        }


        // Strictly before the deadline: with a deadline of 14.0 on day 14.0, nothing is saved or
        // paid.
        if (data.Finish_date > Engine.Get().current_day)
        {
            data.Complete = 1;
            data.Save();

            video.Like_ratio_external_factor = externalRatio;
            video.Save();
            if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin))
            {
                string textTitle = string.Empty;
                string textcontent = string.Empty;
                if (isNetwork)
                {
                    DAO.Network_user user = NetworkDAO.GetNetworkChannel(channel.Id);
                    // Each network commission finished counts toward the user's monthly total,
                    // which is saved at once.
                    user.Month_encargos++;
                    user.Save();
                    textTitle = LocaleManager.getLiteral("story_gameplay1_title_network");
                    textcontent = LocaleManager.getLiteral("story_gameplay1_complete_network");
                    UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, sphotostory, delegate (bool ok) {
                        Game.instance.GetEngine().AddMoney(data.Money);
                        CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_ORDER, "CardOrder");
                    }, -1);
                }
                else if(Engine.Get().youtuber.GetLevel()>15)
                {
                    textTitle = LocaleManager.getLiteral("story_gameplay1_title");
                    textcontent = LocaleManager.getLiteral("story_gameplay1_complete");
                    UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, sphotostory, delegate (bool ok) {
                        Game.instance.GetEngine().AddMoney(data.Money);
                        CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_ORDER, "CardOrder");
                    }, -1);
                }
                else
                {
                    int iRandom = Random.Range(1, 4);
                    textTitle = LocaleManager.getLiteral("narrativa_encargo_1_title");
                    textcontent = LocaleManager.getLiteral("narrativa_encargo_good_" + iRandom,"name",Engine.Get().youtuber.name);
                    YoutuberController yt = YoutuberDAO.GetYoutuberController((int)data.Id_youtuber);
                    // The callback's own parameter is named data, so the payout inside uses
                    // this.data to reach the story row.
                    Game.instance.youtubeGen.GetPhoto(yt, delegate (Sprite sprite, Object data)
                    {
                        UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, sprite, delegate (bool ok) {
                            Game.instance.GetEngine().AddMoney(this.data.Money);
                            CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_ORDER, "CardOrder");
                        }, -1);
                    }, null);

                }

            }
        }
        Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_EncargoFin, true, data.Id_youtuber);
    }
    public override void SaveStory()
    {
    }
    /// <summary>
    /// Restores from a saved row: the game comes from Param1, while reward and external ratio are
    /// recomputed from the current values.
    /// </summary>
    public override void LoadStory(DAO.Story s)
    {
        this.data = s;
        this.game = GamingGameLibraryDAO.GetGameForID(data.Param1);
        this.reward = GetReward();
        this.externalRatio = GetExternalRatio();
    }
    /// <summary>
    /// Example: with 300 total subscribers, 50 * (1 + 300 / 100) = 200.
    /// </summary>
    float GetReward()
    {
        float reward = (MIN_REWARD) * (1 + ChannelDAO.total_subscribers / 100);
        return reward;
    }
    /// <summary>
    /// Example: a rating of 8 gives 0.8.
    /// </summary>
    float GetExternalRatio()
    {
        float externalRatio = (float)game.Rating / 10.0f;
        return externalRatio;
    }
    /// <summary>
    /// Fills the deadline, video type, game and player name into one of three brief texts: network,
    /// level above 15, or friend order, checked in that order.
    /// </summary>
    public override string GetBrief()
    {
        Dictionary<string, string> substitutions = new Dictionary<string, string>();
        substitutions.Add("fechafin", LocaleManager.formatDate(data.Finish_date, "default"));
        substitutions.Add("videotype", LocaleManager.getLiteral(VideoMaker.GetVideoTypeName((VideoMaker.VideoType)data.Param2)));
        substitutions.Add("gamename", game.Name);
        substitutions.Add("name", Engine.Get().youtuber.name);
        DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        DAO.Network network = NetworkDAO.GetNetwork(channel);
        if (network != null && network.Encargos == 1)
        {
            return LocaleManager.getLiteral("story_gameplay1_brief_network", substitutions);
        }
        if(Engine.Get().youtuber.GetLevel()>15){
               return LocaleManager.getLiteral("story_gameplay1_brief",substitutions);
        }else{
            return LocaleManager.getLiteral("story_gameplay1_brief_friend", substitutions);
        }
        
    }
    /// <summary>
    /// Uses the game's name, so the game must already be set by CreateStory or LoadStory.
    /// </summary>
    public override string GetAgendaTitle ()
    {
		return LocaleManager.getLiteral("story_gameplay_agenda","gamename",game.Name);
    }
}
