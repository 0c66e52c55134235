using System;
using System.Collections.Generic;
using System.Data;
using DAO;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Con esta clase vamos a encargarnos de los mensajes en SocialNetwork y los seguidores. (DB y sistema de cache)
/// </summary>
public class SocialNetworkDAO
{
    /// <summary>
    /// Enumerador con los asuntos que se iran generando de manera aleatoria en nuestra red social.
    /// </summary>
    public enum ESubject
    {

        MyChannel = 0,
        Games,
        Platforms,
        SocialLife
    }

    /// <summary>
    /// Contador de la cantidad de mensajes aleatorios que irán apareciendo en la red social.
    /// Tiene que estar en sintonia con los ficheros ./Social/ en la carpeta Locale.
    /// </summary>
    private int num_random_messages = 10;

    /// <summary>
    /// Lista con los seguidores del youtuber.
    /// </summary>
    public List<SocialNetworkFriend> friendList;

    /// <summary>
    /// Máximo numero de filas que se cargaran en el feed(el display muestra 5) para evitar cargar innecesariamente la red social.
    /// </summary>
    private int MaxRows = 20;

    /// <summary>
    /// Tiempo en dias que se calculara de manera aleatoria para añadir un nuevo mensaje automáticamente en la red social.
    /// </summary>
    private float baseTimeFeed = 0.5f;

    /// <summary>
    /// Fecha (engine current day) del siguiente momento en el que hay que añadir un mensaje de manera automatica en la red social.
    /// </summary>
    private float nextTimeFeed;

    /// <summary>
    /// Cache con las imagenes de las redes sociales.
    /// </summary>
    private Dictionary<string, Sprite> photoCache;

    /// <summary>
    /// Mensajes de la red social cargados desde el DAO.
    /// </summary>
    private Social_networks social_networksDAO;

    /// <summary>
    /// Constructor de la clase SocialNetworkDAO, ademas inicializa la cache de fotografias.
    /// </summary>
    public SocialNetworkDAO()
    {
        this.photoCache = new Dictionary<string, Sprite>();
    }

    /// <summary>
    /// Función que calcula y guarda el siguiente momento en el que deberemos generar un mensaje automatico en la red social.
    /// </summary>
    private void SetNextTimeFeed()
    {
        // Schedules the next automatic post about baseTimeFeed days ahead, with up to half of that
        // as random jitter either way. With 0.5 the next post lands between current_day + 0.25 and
        // current_day + 0.75.
        nextTimeFeed = Game.instance.GetEngine().current_day + baseTimeFeed + UnityEngine.Random.Range(-baseTimeFeed * 0.5f, baseTimeFeed * 0.5f);
    }

    /// <summary>
    /// Función que se llama cada pasada de horas para añadir un mensaje automatico en la red social al llegar el tiempo indicado.
    /// Un mensaje puede ser de otro youtuber, sobre un juego lanzado, sobre el hype de un juego o un video con caratula.
    /// </summary>
    public void HourlyUpdate()
    {
        // Runs at most once per hourly tick, so at most one post is added per call even if several
        // slots were missed.
        if(this.nextTimeFeed < Game.instance.GetEngine().current_day)
        {
            // nextTimeFeed starts at 0, so the first call after construction only schedules and
            // posts nothing.
            // With no friend followed there is no one to post, so the slot is skipped.
            if(this.nextTimeFeed == 0 || friendList.Count == 0)
            {
                this.SetNextTimeFeed();
            }
            else
            {
                DAO.Social_network nuevo;
                float current_day = Game.instance.GetEngine().current_day;

                // The integer Range excludes its upper bound, so the index is always valid.
                var socialFriend = friendList[UnityEngine.Random.Range(0, friendList.Count)];            

                // rnd is 0 to 99. The shares are 31% other youtuber, 30% launched game, 15% hype,
                // and 24% video with cover.
                var rnd = UnityEngine.Random.Range(0, 100);
                var message = string.Empty;

                if(rnd <= 30)
                {
                    //other youtuber message
                    var oYoutuberDao = YoutuberDAO.GetRandomOtherYoutuber(socialFriend.youtuber.GetID());
                    // Range(1, num_random_messages + 1) yields 1 to num_random_messages, so every
                    // key from _1 to _10 must exist in the locale files.
                    message = LocaleManager.getLiteral("social_random_message_" + UnityEngine.Random.Range(1, this.num_random_messages+1), "name_other", oYoutuberDao.Name);
                    nuevo = this.CreateNewRow(socialFriend.youtuber.GetID(), message, null);
                }
                else if(rnd <= 60)
                {
                    //game launched message
                    var gameDAO = new Gaming_games();
                    gameDAO.GetBySqlStatement("select * from gaming_game where id_savegame={0} and launch_date<{1} order by random() limit 1;", new object[] { Engine.GetSavegame(), current_day });
                    // When no game matches, no row is written for this slot.
                    if (gameDAO.Count > 0)
                    {
                        message = LocaleManager.getLiteral("social_game_launched_random_message_" + UnityEngine.Random.Range(1, this.num_random_messages + 1), "game", gameDAO[0].Name);
                        nuevo = this.CreateNewRow(socialFriend.youtuber.GetID(), message, null);
                    }
                }
                else if (rnd <= 75)
                {
                    //game hype message
                    var gameDAO = new Gaming_games();
                    gameDAO.GetBySqlStatement("select * from gaming_game where id_savegame={0} and anounce_date<{1} and launch_date>{1} order by random() limit 1;", new object[] { Engine.GetSavegame(), current_day });
                    if (gameDAO.Count > 0)
                    {
                        message = LocaleManager.getLiteral("social_game_hype_random_message_" + UnityEngine.Random.Range(1, this.num_random_messages + 1), "game", gameDAO[0].Name);
                        nuevo = this.CreateNewRow(socialFriend.youtuber.GetID(), message, null);
                    }
                }
                else
                {
                    //filming debut game
                    var gameDAO = new Gaming_games();
                    gameDAO.GetBySqlStatement("select * from gaming_game where id_savegame={0} and launch_date<{1} order by random() limit 1;", new object[] { Engine.GetSavegame(), current_day });
                    if (gameDAO.Count > 0)
                    {
                        message = LocaleManager.getLiteral("social_video_random_message_" + UnityEngine.Random.Range(1, this.num_random_messages + 1), "game", gameDAO[0].Name);

                        // The row is only created inside the callback, so the post appears once
                        // the cover texture is delivered, not during this call.
                        VideoCaratulaGenerator.Instance.GetCaratulaForVideo(socialFriend.youtuber, gameDAO[0], this, (Texture tex, object data) => 
                        {
                            // Assumes the delivered texture is a Texture2D; the pivot is centred.
                            Sprite sp = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                            nuevo = this.CreateNewRow(socialFriend.youtuber.GetID(), message, sp);
                        });

                    }
                }
                // Reschedules even when no post was written, so a branch that finds no game just
                // skips that slot.
                this.SetNextTimeFeed();
            }
        }
    }

    /// <summary>
    /// Función que selecciona de manera aleatoria el mensaje que en el canal de chat "NPC" se mostrara.
    /// </summary>
    /// <param name="_channelType">Tipo de canal en el que se esta hablando.</param>
    /// <param name="subject">Asunto del cual se hablara con un desconocido en el chat.</param>
    /// <returns></returns>
    public string GetMessageNPC(ChannelDAO.ChannelType _channelType, ESubject subject)
    {
        // Only Twitch has generated comments; every other channel type falls through to the fixed
        // line at the end.
        var current_day = Game.instance.GetEngine().current_day;
        var youtuber = Game.instance.GetEngine().youtuber;
        var message = string.Empty;

        if( _channelType == ChannelDAO.ChannelType.Gaming)
        {
            if (subject == ESubject.MyChannel)
            {
                message = null;
                var channelDAO = ChannelDAO.getChannel(_channelType, youtuber.GetID());
                var rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 15) // mensajes sobre cantidad de videos;
                {
                    // Average videos per day since the channel was created. For example, 30 videos
                    // over 40 days gives 0.75, which counts as too many; 3 over 40 gives 0.075,
                    // which counts as too few. Values between 0.1 and 0.5 leave message null.
                    var current_total_videos = ((float)channelDAO.Num_videos / (Game.instance.GetEngine().current_day - channelDAO.Creation_date));
                    if (current_total_videos >= 0.5f)
                    {
                        // Range(1, 3) picks variant 1 or 2 only.
                        message = LocaleManager.getLiteral("social_comment_channel_toomuch_videos_" + UnityEngine.Random.Range(1, 3), "name", youtuber.data.Name);
                    }
                    else if (current_total_videos <= 0.1f)
                    {
                        message = LocaleManager.getLiteral("social_comment_channel_toofew_videos_" + UnityEngine.Random.Range(1, 3), "name", youtuber.data.Name);
                    }
                }
                else if (rnd < 30) // mensajes sobre feelings;
                {
                    // Status between 36 and 64 produces no mood comment and falls back to banal.
                    if (channelDAO.Status >= 65)
                    {
                        message = LocaleManager.getLiteral("social_comment_channel_happy_subs_" + UnityEngine.Random.Range(1, 3), "name", youtuber.data.Name);
                    }
                    else if (channelDAO.Status <= 35)
                    {
                        message = LocaleManager.getLiteral("social_comment_channel_angry_subs_" + UnityEngine.Random.Range(1, 3), "name", youtuber.data.Name);
                    }
                }
                else if (rnd < 45) // mensajes sobre subs x views;
                {
                    // Skips the ratio when there are no views, avoiding a division by zero.
                    if (channelDAO.Views > 0)
                    {
                        // Subscribers as a percentage of views. For example, 50 subs over 2000
                        // views gives 2.5, which is inside 1 to 3, so no comment is made here.
                        var subs_per_views = 100 * ((float)channelDAO.Subscribers / (float)channelDAO.Views);
                        if (subs_per_views < 1)
                        {
                            message = LocaleManager.getLiteral("social_comment_channel_toofew_subs_" + UnityEngine.Random.Range(1, 3));
                        }
                        else if (subs_per_views > 3)
                        {
                            message = LocaleManager.getLiteral("social_comment_channel_toomuch_subs_" + UnityEngine.Random.Range(1, 3));
                        }
                    }
                }
                else if (rnd < 60) // mensajes sobre la bonanza;
                {
                    message = LocaleManager.getLiteral("social_comment_channel_income_" + UnityEngine.Random.Range(1, 4));
                }
                else if (rnd < 75) // mensajes de consejos;
                {
                    message =  LocaleManager.getLiteral("social_comment_channel_tips_" + UnityEngine.Random.Range(1, 6));
                }
                else if (rnd < 90) // mensajes de consejos para videos;
                {
                    message =  LocaleManager.getLiteral("social_comment_game_tips_" + UnityEngine.Random.Range(1, 6));
                }
                else // mensajes sobre eventos;
                {
                    var event_DAO = EventDAO.GetNext();
                    if (event_DAO != null)
                    {
                        message = LocaleManager.getLiteral("social_comment_future_events_" + UnityEngine.Random.Range(1, 4), "event", event_DAO.Name);
                    }
                }
                // Any branch that leaves message null, whether by threshold or by an empty query,
                // ends here, so the method never returns null for this subject.
                if (message == null) // si no lo habia no puede estar en null
                {
                    message = LocaleManager.getLiteral("social_comment_channel_banal_" + UnityEngine.Random.Range(1, 4));
                }

                return message;
            }
            else if(subject == ESubject.Games)
            {
                var rnd = UnityEngine.Random.Range(0, 100);
                var gameDAO = new DAO.Gaming_games();
                var platformDAO = new DAO.Gaming_platforms();
                message = null;

                if (rnd < 20) // mensajes hype juegos en el futuro;
                {
                    // Takes the single most hyped game. The comment is only written when its hype
                    // reaches 7.
                    gameDAO.GetBySqlStatement("select * from gaming_game where anounce_date<={0} and launch_date>={0} and id_savegame={1} order by hype desc limit 1;", new object[] { current_day , ((DAOData.Savegame)Game.instance.GetEngine().savegameData).Id } );
                    if (gameDAO.Count >= 1)
                    {
                        if(gameDAO[0].Hype >= 7)
                        {
                            message = LocaleManager.getLiteral("social_comment_games_futurehype_" + UnityEngine.Random.Range(1, 5), "console_name", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(gameDAO[0].Id_platform)), "game_name", gameDAO[0].Name);
                        }
                    }
                }
                else if (rnd < 35) // mensajes hype fracaso en el pasado;
                {
                    // Orders by hype minus rating, so the top row is the game that most
                    // overpromised; it still has to pass the 6/5 check below.
                    gameDAO.GetBySqlStatement("select * from gaming_game where launch_date<={0} and retire_date>={0} and id_savegame={1} order by hype-rating desc limit 1;", new object[] { current_day , ((DAOData.Savegame)Game.instance.GetEngine().savegameData).Id } );
                    if (gameDAO.Count >= 1)
                    {
                        if (gameDAO[0].Hype >= 6 && gameDAO[0].Rating <= 5 )
                        {
                            message = LocaleManager.getLiteral("social_comment_games_badhype_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(gameDAO[0].Id_platform)), "game_name", gameDAO[0].Name);
                        }
                    }
                }
                else if (rnd < 60) // mensajes malos trending con juegos pasados;
                {
                    // Ordering by rating*10 - trending_current ranks well-rated games that trend
                    // little first.
                    gameDAO.GetBySqlStatement("select * from gaming_game where launch_date<={0} and retire_date>={0} and id_savegame={1} order by rating*10-trending_current desc limit 1;", new object[] { current_day , ((DAOData.Savegame)Game.instance.GetEngine().savegameData).Id } );
                    if (gameDAO.Count >= 1)
                    {
                        if (gameDAO[0].Rating > 6)
                        {
                            message = LocaleManager.getLiteral("social_comment_games_badtrending_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(gameDAO[0].Id_platform)), "game_name", gameDAO[0].Name);
                        }
                    }
                }
                else if (rnd < 80) // mensajes buen trending con juegos pasados;
                {
                    // Ordering by rating*10 + trending_current ranks games that are both well
                    // rated and trending first.
                    gameDAO.GetBySqlStatement("select * from gaming_game where launch_date<={0} and retire_date>={0} and id_savegame={1} order by rating*10+trending_current desc limit 1;", new object[] { current_day , ((DAOData.Savegame)Game.instance.GetEngine().savegameData).Id } );
                    if (gameDAO.Count >= 1)
                    {
                        if (gameDAO[0].Rating > 6)
                        {
                            message = LocaleManager.getLiteral("social_comment_games_goodtrending_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(gameDAO[0].Id_platform)), "game_name", gameDAO[0].Name);
                        }
                    }
                }
                else // mensajes juegos feos;
                {
                    // Same score as above but ascending, so the worst rated and least trending
                    // game comes first.
                    gameDAO.GetBySqlStatement("select * from gaming_game where launch_date<={0} and retire_date>={0} and id_savegame={1} order by rating*10+trending_current asc limit 1;", new object[] { current_day , ((DAOData.Savegame)Game.instance.GetEngine().savegameData).Id } );
                    if (gameDAO.Count >= 1)
                    {
                        if (gameDAO[0].Rating < 5)
                        {
                            message = LocaleManager.getLiteral("social_comment_games_badgames_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(gameDAO[0].Id_platform)), "game_name", gameDAO[0].Name);
                        }
                    }
                }

                // Fallback for every branch that produced nothing. The query excludes platforms 1,
                // 2, 5 and 6. random()*rating favours higher rated games while keeping the pick
                // random.
                if(message == null) // si no hemos seleccioando ninguna opción que no tenga valores raros mostraremos uno de banal.
                {
                    // juego random;
                    gameDAO.GetBySqlStatement("select * from gaming_game where launch_date<={0} and retire_date>={0} and id_savegame={1} and id_platform not in(1,2,5,6)  order by random()*rating desc limit 1;", new object[] { current_day , ((DAOData.Savegame)Game.instance.GetEngine().savegameData).Id } );
                    // With no game on sale on those platforms there is nothing to talk about.
                    if (gameDAO.Count == 0)
                        return null;

                    // The banal templates take three placeholders, so all three keys are always
                    // supplied.
                    var keys = new Dictionary<string, string>();
                    keys.Add("game_name", gameDAO[0].Name);
                    keys.Add("console_name", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(gameDAO[0].Id_platform)));
                    keys.Add("genre_name", GamingGameLibraryDAO.getGenreName((GamingGameLibraryDAO.GamingGameGenre)gameDAO[0].Id_genre));

                    message = LocaleManager.getLiteral("social_comment_games_banal_" + UnityEngine.Random.Range(1, 4), keys);
                }

                return message;
            }
            else if(subject == ESubject.Platforms)
            {
                var rnd = UnityEngine.Random.Range(0, 100);
                var platformDAO = new DAO.Gaming_platforms();
                message = null;

                if (rnd < 20) // mensajes consola próxima salida;
                {
                    platformDAO.GetBySqlStatement("select * from gaming_platform where anounce_date<={0} and retire_date>={0}  and id not in(1,2,5,6) order by anounce_date asc limit 1;", new object[] { current_day });
                    if (platformDAO.Count >= 1)
                    {
                        // Only talks about the platform once 90 days have passed since its launch.
                        if((platformDAO[0].Launch_date+90f) <= current_day)
                        {
                            message = LocaleManager.getLiteral("social_comment_gamingplatform_new_" + UnityEngine.Random.Range(1, 5), "console_name", GamingGameLibraryDAO.getConsoleModel(platformDAO[0].Name), "console_brand", GamingGameLibraryDAO.getConsoleBrand(platformDAO[0].Name));
                        }
                    }
                }
                else if (rnd < 35) // mensajes consolas pasadas;
                {
                    platformDAO.GetBySqlStatement("select * from gaming_platform where anounce_date<={0} and retire_date>={0} and name not like 'Mobile%' order by retire_date asc limit 1;", new object[] { current_day });
                    if (platformDAO.Count >= 1)
                    {
                        // Requires at least 90 days left before retirement.
                        if ((platformDAO[0].Retire_date - 90f) >= current_day)
                        {
                            message = LocaleManager.getLiteral("social_comment_gamingplatform_old_" + UnityEngine.Random.Range(1, 4) , "console_name", GamingGameLibraryDAO.getConsoleModel(platformDAO[0].Name), "console_brand", GamingGameLibraryDAO.getConsoleBrand(platformDAO[0].Name));
                        }
                    }
                }
                else if (rnd < 60) // mensajes consolas futuristas;
                {
                    platformDAO.GetBySqlStatement("select * from gaming_platform where anounce_date>={0} and name not like 'Mobile%' order by anounce_date asc limit 1;", new object[] { current_day });
                    if (platformDAO.Count >= 1)
                    {
                        // Only talks about an upcoming platform within 90 days of its
                        // announcement.
                        if ((platformDAO[0].Anounce_date - 90f) <= current_day)
                        {
                            message = LocaleManager.getLiteral("social_comment_gamingplatform_future_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleModel(platformDAO[0].Name), "console_brand", GamingGameLibraryDAO.getConsoleBrand(platformDAO[0].Name));
                        }
                    }
                }
                else if (rnd < 80) // mensajes consolas malcalladas;
                {
                    platformDAO.GetBySqlStatement("select * from gaming_platform where anounce_date<={0} and retire_date>={0} and name not like 'Mobile%' order by traction asc limit 1;", new object[] { current_day });
                    if (platformDAO.Count >= 1)
                    {
                        // Traction at or below 25 counts as a flop; at or above 75 counts as a top
                        // seller.
                        if (platformDAO[0].Traction <= 25)
                        {
                            message = LocaleManager.getLiteral("social_comment_gamingplatform_flop_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleModel(platformDAO[0].Name), "console_brand", GamingGameLibraryDAO.getConsoleBrand(platformDAO[0].Name));
                        }
                    }
                }
                else // mensajes consolas bien calladas;
                {
                    platformDAO.GetBySqlStatement("select * from gaming_platform where anounce_date<={0} and retire_date>={0} and name not like 'Mobile%' order by traction desc limit 1;", new object[] { current_day });
                    if (platformDAO.Count >= 1)
                    {
                        if (platformDAO[0].Traction >= 75)
                        {
                            message = LocaleManager.getLiteral("social_comment_gamingplatform_topseller_" + UnityEngine.Random.Range(1, 4), "console_name", GamingGameLibraryDAO.getConsoleModel(platformDAO[0].Name), "console_brand", GamingGameLibraryDAO.getConsoleBrand(platformDAO[0].Name));
                        }
                    }
                }

                if (message == null)
                {
                    message = LocaleManager.getLiteral("social_comment_gamingplatform_banal_" + UnityEngine.Random.Range(1, 4));
                }

                return message;
            }
        }
        // Returned for non-Twitch channels and for subjects without a branch, such as SocialLife.
        return "¡El aliento de gato huele a a comida de gato!";
    }

    /// <summary>
    /// Función que actualiza los seguidores que hay en nuestra red social.
    /// </summary>
    public void RechargeFriends()
    {
        string SQL = "select * from social_network_friend where id_savegame={0};";
        Social_network_friends friendFeed = new Social_network_friends();
        friendFeed.GetBySqlStatement(SQL, new object[] { Engine.GetSavegame() });

        // Rebuilt from the database on every call, so friendList always mirrors the table after
        // follow or unfollow.
        this.friendList = new List<SocialNetworkFriend>();
        foreach (Social_network_friend friend in friendFeed)
        {
            if (friend == null)
            {
                // Null entries from the DAO enumeration are skipped rather than added.
                continue; // bug del dao
            }
            SocialNetworkFriend socialFriend = new SocialNetworkFriend((int)friend.Youtuber_id);
            this.friendList.Add(socialFriend);
        }
    }

    /// <summary>
    /// Función que actualiza los mensajes de la red social, cargando en memoria los datos de nuestro dao(cargados desde la clase de datos de forma interna)
    /// </summary>
    public void RechargeMessages()
    {
        this.social_networksDAO = new Social_networks();
        var follower_list = "";
        foreach (var friend in friendList)
        {
            if(friend == null || friend.youtuber == null)
            {
                Debug.LogError("WOW!! Newtworkfirend is null or the youtuber is!");
                continue;
            }

            // Builds a comma-separated id list, for example "4,9,12,".
            follower_list += friend.youtuber.GetID() + ",";
        }

        // The player's own id is appended last. This closes the trailing comma and keeps the IN
        // list non-empty when there are no friends, so own posts always show.
        follower_list += Game.instance.GetEngine().youtuber.GetID();
        
        // Newest first by id, capped at MaxRows, because the feed only displays a few rows.
        string SQL = "select * from social_network where id_savegame={0} and youtuber_id in ("+ follower_list + ") order by id desc limit {1}";
        social_networksDAO.GetBySqlStatement(SQL, new object[] { Engine.GetSavegame(), this.MaxRows});
    }

    /// <summary>
    /// Función que devuelve el DAO con los mensajes de la red social.
    /// </summary>
    /// <returns>DAO con los mensajes de la red social cargados de la base de datos.</returns>
    public Social_networks GetMessages()
    {
        // Always reloads from the database, so every call costs one query.
        this.RechargeMessages();
        return this.social_networksDAO;
    }

    /// <summary>
    /// Esta función permite añadir un mensaje en nuestro feed.
    /// </summary>
    /// <param name="youtuberID">Id del siguiente que desea crear el mensaje.</param>
    /// <param name="message">Contenido del mensaje que desea añadir al foro.</param>
    /// <param name="image">Imagen que acompañara dicho mensaje. Si esta null no hay imagen.</param>
    /// <returns>Objetos Social_network que representa el mensaje(fila) que acaba de colocar.</returns>
    public Social_network CreateNewRow(int youtuberID, string message, Sprite image)
    {
        // Must run before Save. It reads the player's latest post to measure the gap, and after
        // Save that would be this new post itself.
        CheckSocialLifeIncrease(youtuberID);

        Social_network social = new Social_network();
        social.Id_savegame = Engine.GetSavegame();
        social.Youtuber_id = youtuberID;
        social.Message = message;
        social.Date = Game.instance.GetEngine().current_day;
        if(image != null)
        {
            // Only rows that have an image get a Photo_id. Its text feeds the photo file name
            // hash.
            social.Photo_id = System.DateTime.Now.ToString() + "_" + Engine.GetSavegame() + "_" + youtuberID;
        }

        social.Save();
        if(image != null)
        {
            // Runs after Save because the photo path hashes message.Id together with Photo_id and
            // the date.
            SetPhoto(social, image);
        }
        // Reloads so that GetMessages reflects the new row.
        this.RechargeMessages();

        return social;
    }

    //comprueba qie la publicación en la red social te quita estres.
    public void CheckSocialLifeIncrease(int youtuberID)
    {
        if(youtuberID != Game.instance.GetEngine().youtuber.GetID())
        {
            return;
        }
        // Only the player's own posts reduce stress. Posts by followed youtubers return early
        // above.
        var p_increase_publication = 20f; // dejo el total, no las fracciones, porque seria muy dificil llegar al 100% de social life.

        Social_networks social_log = new Social_networks();
        social_log.GetBySqlStatement("select * from social_network where id_savegame={0} and youtuber_id={1} order by id desc limit 1", new object[] { Engine.GetSavegame() , youtuberID });
        if(social_log.Count > 0)
        {
            // Days since the player's previous post, minus 0.5. Posting after 2 days or more gives
            // the full 20. After 1.5 days the gap is 1.0, so the gain is 20 - 0.5*20 = 10. After 1
            // day the gap is 0.5, which gives 0. After 0.25 days the gap is -0.25, which gives
            // -15, and that is dropped by the check below.
            var pending_days_2_publish = (Game.instance.GetEngine().current_day - social_log[0].Date) - 0.5f; // 0.5 para compensar decimales.
            if(pending_days_2_publish < 1.5f)
            {
                p_increase_publication -= (1.5f - pending_days_2_publish) * p_increase_publication; //1d menor a 1.5 = p_increase_publication - (x en el rango 0-1  * p_increase_publication);
            }

        }

        // Frequent posting never lowers social life; only positive gains are applied.
        if(p_increase_publication > 0f)
        {
            Game.instance.GetEngine().youtuber.socialLifeIncrease(p_increase_publication);
        }
    }

    /// <summary>
    /// Función para comprobar si Youtuber, esta en nuestro feed.
    /// </summary>
    /// <param name="youtuberID">Id del que quieres comprobar si esta en nuestro feed.</param>
    /// <returns>true si esta en nuestro feed o false si no lo esta.</returns>
    public bool IsFollower(int youtuberID)
    {
        // Find returns null when no friend matches.
        SocialNetworkFriend f = friendList.Find((fr) => { return fr.youtuber.GetID() == youtuberID; });

        return !(f == null);
    }

    /// <summary>
    /// Función que añade un Youtuber a nuestros seguidores del feed.
    /// </summary>
    /// <param name="youtuberID">Id del Youtuber que queremos añadir.</param>
    public void CreateNewFollower(int youtuberID)
    {
        Social_network_friend social = new Social_network_friend();
        social.Id_savegame = Engine.GetSavegame();
        social.Youtuber_id = youtuberID;

        social.Save();
        this.RechargeFriends();
    } 

    /// <summary>
    /// Dejamos de seguir a un Youtuber.
    /// </summary>
    /// <param name="youtuberID">Id del youtuber que dejaremos de seguir.</param>
    public void UnFollowFB(int youtuberID)
    {
        DAO.SQL.ExecuteNonQuery("delete from social_network_friend where id_savegame = {0} and  youtuber_id = {1}", new object[] { Engine.GetSavegame() , youtuberID });

        this.RechargeFriends();
    }

    /// <summary>
    /// Función que devuelve un seguidor del youtuber.
    /// </summary>
    /// <param name="yID">Id del youtuber a buscar.</param>
    /// <returns>Retorna el seguidor encontrado o null si no existe.</returns>
    public SocialNetworkFriend GetFollower(int yID)
    {
        if (yID == Game.instance.GetEngine().youtuber.GetID())
        {
            // The player is not in friendList, so a new wrapper is built each time instead of a
            // stored entry.
            return new SocialNetworkFriend(yID);
        }
        else
        {
            foreach (SocialNetworkFriend s in friendList)
            {
                if (s.youtuber.GetID() == yID)
                {
                    return s;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Función que nos devuelve la identidad de la fotografia generada a partir de los atributos(Fecha de cangio de dia, con ello las fotos cambian cada dia) del mensaje.
    /// Esta identidad solo se accede a ella y podria no existir en el caso de que no se quiera persistir la fotografia.
    /// </summary>
    /// <param name="message">Mensaje del que se quiera saber el ID de la imagen.</param>
    /// <returns>String que representa la dirreción de la fotografía sea persistente o no.</returns>
    public string GetPhotoID(Social_network message)
    {
        // Makes sure the per-savegame folder exists before its path is returned. CreateDirectory
        // does nothing when the folder is already there.
        if (!System.IO.File.Exists(Application.persistentDataPath + "/Social/" + Engine.GetSavegame() + "/"))
        {
            if (!System.IO.File.Exists(Application.persistentDataPath + "/Social/"))
            {
                System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Social/");
            }
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Social/" + Engine.GetSavegame() + "/");
        }

        // The file name is the MD5 of Photo_id, the message id and the whole day of the post, so
        // each message maps to one file under its savegame.
        return Application.persistentDataPath + "/Social/" + Engine.GetSavegame() + "/" + Utils.Md5Sum(message.Photo_id + message.Id + (int)Mathf.Floor((float)message.Date)) + ".jpg";
    }

    /// <summary>
    /// Función que devuelve un objeto del tipo Sprite de Unity a partir de un mensaje que puede tener foto.
    /// </summary>
    /// <param name="message">Mensaje en la que estés interesado en la fotografia.</param>
    /// <returns>Objeto retornado del tipo Sprite, null si no hay fotografia.</returns>
    public Sprite GetPhoto(Social_network message)
    {
        string photoID = GetPhotoID(message);
        // Cache hits skip disk access; the cache lives as long as this instance.
        if (photoCache.ContainsKey(photoID))
        {
            return photoCache[photoID];
        }

        if (System.IO.File.Exists(photoID))
        {
            // The JPG is saved without its size, so the size is kept in PlayerPrefs under the file
            // path. It defaults to 256x256 when the entry is missing.
            string mesures = PlayerPrefs.GetString("SNY-mesures-" + photoID, "256#256");
            string[] mesur = mesures.Split("#"[0]);
            int w = Utils.GetFromJson<int>(mesur[0]);
            int h = Utils.GetFromJson<int>(mesur[1]);
            var bytes = System.IO.File.ReadAllBytes(photoID);
            Texture2D tex = new Texture2D(w, h, TextureFormat.RGB24, true);
            tex.LoadImage(bytes);
            // The pivot is bottom-left with 128 pixels per unit, unlike the centred sprites built
            // in HourlyUpdate.
            Sprite newPhoto = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0), 128);
            photoCache[photoID] = newPhoto;
            return newPhoto;
        }

        return null;
    }

    /// <summary>
    /// Función para añadir una fotografia al mensaje o modificar la fotografía del mensaje. Esta fotografia es persistente.
    /// </summary>
    /// <param name="message">Mensaje al que le vas a añadir la fotografia.</param>
    /// <param name="sp">Sprite que representa la fotografía(Unity Sprite).</param>
    public void SetPhoto(Social_network message, Sprite sp)
    {
        SetPhoto(message, sp, true);
    }

    /// <summary>
    /// Función para añadir una fotografia al mensaje o modificar la fotografía del mensaje.
    /// </summary>
    /// <param name="message">Mensaje al que le vas a añadir la fotografia.</param>
    /// <param name="sp">Sprite que representa la fotografía(Unity Sprite).></param>
    /// <param name="persist">Booleano para definir si la fotografía sera o no persistente(si se guarda en el dispositivo entre ejecuciones del juego).</param>
    public void SetPhoto(Social_network message, Sprite sp, bool persist)
    {
        string photoID = GetPhotoID(message);

        // The cache is updated even when persist is false, so a non-persistent photo still shows
        // for the rest of the session.
        photoCache[photoID] = sp;

        if (persist)
        {
            // An existing file is never overwritten. A new sprite for the same message only
            // replaces the cached copy.
            if (!System.IO.File.Exists(photoID))
            {
                PlayerPrefs.SetString("SNY-mesures-" + photoID, sp.texture.width + "#" + sp.texture.height);
                byte[] jpg = sp.texture.EncodeToJPG();
                System.IO.File.WriteAllBytes(photoID, jpg);
            }
        }
    }

    /// <summary>
    /// Función que elimina la carpeta de la red social donde cargamos la cache de fotografia en nuestro Savegame.
    /// </summary>
    /// <param name="idSavegame">Id del savegame que queremos limpiar su carpeta(Fotografias en cache).</param>
    public static void ClearSavegameDirectory(long idSavegame)
    {
        // Static so that a savegame's photo folder can be removed without an instance. Messages
        // whose files are deleted load with GetPhoto returning null.
        var dirPath = Application.persistentDataPath + "/Social/" + idSavegame + "/";

        Utils.DeleteDirectory(dirPath);
    }
}

/// <summary>
/// Clase que representa un seguidor en el feed de mensajes.
/// </summary>
public class SocialNetworkFriend
{
    /// <summary>
    /// YoutuberController del seguidor como tal.
    /// </summary>
    public YoutuberController youtuber;

    /// <summary>
    /// Constructor de la clase SocialNetworkFriend, que definira el YoutuberController del seguidor.
    /// </summary>
    /// <param name="youtuberID">Id del youtuber del que se desea crear un SocialNetworkFriend.</param>
    public SocialNetworkFriend(int youtuberID)
    {
        youtuber = YoutuberDAO.GetYoutuberController(youtuberID);
    }
    
    /// <summary>
    /// Función que devuelve el nombre del seguidor.
    /// </summary>
    /// <returns>String con el nombre del seguidor.</returns>
    public string GetName()
    {
        return youtuber.name;
    }
}
