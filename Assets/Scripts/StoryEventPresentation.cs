/*
 * Offers the player a presentation of a newly generated game once the channel's subscribers reach
 * a threshold taken from story_data. The static CheckCreateNewEventPresentation is gated on a
 * narrative step and compares total subscribers to static condNextstory, which
 * NextEventPresentation sets from the EventPresentation rows; when the threshold is reached,
 * StoryFactory creates the stored nextStory. CreateStory generates and saves a random rated game
 * on an active platform, saves the story and shows an offer. AcceptStory books the event halfway
 * between the game's announce and launch dates, and CheckCompleteStory resolves it. When the
 * gaming channel's network has events enabled, titles, texts and icon switch to network versions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DAO;

public class StoryEventPresentation : Story
{
    Gaming_game game = null;
    DAO.Event evt = null;
    /// <summary>
    /// Subscriber count at which the next story is created; 0 means not yet computed.
    /// </summary>
    static int condNextstory = 0;

    /// <summary>
    /// Star range and interval options; CreateStory falls back to 1 star for any missing key.
    /// </summary>
    Dictionary<EFields, int> additionalData = new Dictionary<EFields, int>();

	public override void AcceptStory()
    {
        base.AcceptStory();
        // The presentation falls on the midpoint of the announce-to-launch span and the story ends
        // at midnight after it: announce 100.2 and launch 140.6 give 120.4, so Finish_date is
        // 121.0.
        evt = EventDAO.CreatePresentation((int)game.Id, game.Anounce_date + (game.Launch_date - game.Anounce_date)/2, true);
		Game.instance.GetEngine().events.AddIncomingEvent(evt);
		evt.Payed = 1;
        var midpoint = game.Anounce_date + (game.Launch_date - game.Anounce_date) / 2;
        data.Finish_date = midpoint + (1 - midpoint % 1f);
        data.Param3 = evt.Id;
        data.Save();
        StoryFactory.AcceptStory(this);
    }

    public override void CancelStory()
    {
        // Declining only marks the record complete.
        data.Complete = 1;
        data.Save();
    }

    public override bool CheckCompleteStory(ref bool isSuccess)
    {
        if (!Loader.IsInHouse())
            return false;

        bool complete = false;
        // Re-reads the event to see its current Assisted value.
        evt = EventDAO.GetEvent(evt.Id);
        Sprite icon = null;
        bool isNetwork = false;
        DAO.Channel channelGaming = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        DAO.Network n = NetworkDAO.GetNetwork(channelGaming);
        // Network branding applies when the gaming channel's network has events enabled; otherwise
        // the default image is used, or null if it is not loaded.
        if (n != null && n.Events == 1)
        {
            isNetwork = true;
            icon = NetworkDAO.GetNetworkSprite(n);
        }
        else
        {
            if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
                icon = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
        }
        if (evt != null && evt.Assisted == 1)
        {
            string title = string.Empty;
            string text = string.Empty;
            if (isNetwork)
            {
                // Experience selects the good or bad text; it is zero when the level gap is under
                // 7, since gap * 15 / 100 rounds down.
                if (data.Experience > 0)
                {
                    title = LocaleManager.getLiteral("story_presentation1_title_network");
                    text = LocaleManager.getLiteral("story_presentation1_complete_good_network", ("name"), Engine.Get().youtuber.name, ("name_videojuego"), game.Name);
                }
                else
                {
                    title = LocaleManager.getLiteral("story_presentation1_title_network");
                    text = LocaleManager.getLiteral("story_presentation1_complete_bad_network");
                }
                //update network events
                DAO.Network_user nuser = NetworkDAO.GetNetworkChannel(channelGaming.Id);
                nuser.Month_events++;
                nuser.Save();
            }
            else
            {
                if (data.Experience > 0)
                {
                    title = LocaleManager.getLiteral("story_presentation1_title");
                    text = LocaleManager.getLiteral("story_presentation1_complete_good", ("name"), Engine.Get().youtuber.name, ("name_videojuego"), game.Name);
                }
                else
                {
                    title = LocaleManager.getLiteral("story_presentation1_title");
                    text = LocaleManager.getLiteral("story_presentation1_complete_bad");
                }
            }
            
            UIController.instance.ShowGenericPopupHomo(title,
                                                        text,
                                                        icon, (ok) =>
                                                        {
                                                            // Experience is added in the popup callback,
                                                            // whatever its answer.
                                                            Engine.Get().youtuber.AddMainExp(data.Experience);
                                                        },8f);
            data.Complete = 1;
            data.Save();
            isSuccess = true;
            complete = true;
        }
        else if (Engine.Get().current_day > data.Finish_date)
        {
            // Still unattended after Finish_date: the story fails with a matching popup and no
            // reward.
            if (isNetwork)
            {
                UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("story_presentation1_title_network"),
                                                        LocaleManager.getLiteral("story_presentation1_incomplete_network"),
                                                        icon, null, 8f);
            }
            else
            {
                UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("story_presentation1_title"),
                                                        LocaleManager.getLiteral("story_presentation1_incomplete"),
                                                        icon, null, 8f);
            }
            data.Complete = 1;
            data.Save();
            isSuccess = false;
            complete = true;
            //not complete
        }
        return complete;
    }

    public override void CreateStory(Story_data story_type)
    {
        // Both star bounds start at 1 and change only through additionalData entries.
        int min_star = 1;//assume 1
        int max_star = 1;//assume 1
        bool isNetwork = false;
        DAO.Channel channelGaming = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        DAO.Network n = NetworkDAO.GetNetwork(channelGaming);
        if (n != null && n.Events == 1)
        {
            isNetwork = true;
        }
        if (additionalData.ContainsKey(EFields.min_stars))
            min_star = additionalData[EFields.min_stars];
        if (additionalData.ContainsKey(EFields.max_stars))
            max_star = additionalData[EFields.max_stars];
        //lógica de interval_div
        int adicional = 0;
        if (story_type.Param1 > 0)
            adicional = (int)(ChannelDAO.total_subscribers - story_type.Condition1_min_val) / (int)story_type.Param1;
        int subscribers_interval = (int)story_type.Param2;
        if (additionalData.ContainsKey(EFields.interval_div))
        {
            subscribers_interval += (int)(adicional * additionalData[EFields.interval_div]);
            // With interval_div set, any step above the threshold allows one more star.
            if (adicional > 0)
                max_star += 1;
        }
        //Calculamos la estrellas que se necesitan para el juego
        int stars = Mathf.FloorToInt(UnityEngine.Random.Range(min_star, max_star + 1f) * 2);//represents the half stars

        DAO.Gaming_platforms validPlatforms = GamingGameLibraryDAO.GetActivePlatforms(Game.instance.GetEngine().current_day);
        // Platform chosen uniformly among those active today.
        DAO.Gaming_platform platform = validPlatforms[UnityEngine.Random.Range(0, validPlatforms.Count)];
        DAO.Gaming_genres genres = new DAO.Gaming_genres();
        // The genre row with id 13 is left out of the generated game's choices.
        genres.GetBySqlStatement("select * from gaming_genre where id!=" + 13 + ";");
        game = GamingGameLibraryDAO.GenerateNewRandomgame(platform, Game.instance.GetEngine().current_day, genres, Engine.GetSavegame(), false);
        // Rating holds the half-star count, not whole stars.
        game.Rating = stars;
        game.Save();

        data = new DAO.Story();
        data.Type = story_type.Id;
        data.Id_savegame = Engine.GetSavegame();
        // Param1 keeps the step count and Param2 the generated game's id, which LoadStory reloads.
        data.Param1 = adicional;
        data.Param2 = game.Id;
        data.Money = 0;
        int toCompleteExp = (YoutuberController.getExperienciePerLevel(Game.instance.GetEngine().youtuber.GetLevel() + 1) - YoutuberController.getExperienciePerLevel(Game.instance.GetEngine().youtuber.GetLevel()));
        // Reward is 15% of the level gap in integer math: a gap of 500 gives 75.
        data.Experience = toCompleteExp * 15 / 100;
        data.Save();
        GamingPlatformDAO.SetConsoleCompleted(1, 0);
        //step1
        Sprite icon = null;
        string title = string.Empty;
        string text = string.Empty;
        if (isNetwork)
        {
            icon = NetworkDAO.GetNetworkSprite(n);
            title = LocaleManager.getLiteral("story_presentation1_title_network");
            text = LocaleManager.getLiteral("_company_offer_talk_network", ("companyName"), n.Name);
        }
        else
        {
            if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
                icon = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
            title = LocaleManager.getLiteral("story_presentation1_title");
            text = LocaleManager.getLiteral("_company_offer_talk", ("companyName"), GamingGameLibraryDAO.getConsoleBrand(platform.Name));
        }
        UIController.instance.ShowGenericPopupBi(title,
                                                  text,
                                                  icon,
                                                  (ok) =>
                                                  {
                                                      if (ok)
                                                      {
                                                          // Accepting opens the mission brief rather than
                                                          // calling AcceptStory directly.
                                                          UIController.instance.ShowMissionBrief(this);
                                                      }
                                                      else
                                                      {
                                                          CancelStory();
                                                      }
                                                  });
    }

    public override void LoadStory(DAO.Story story)
    {
        game = GamingGameLibraryDAO.GetGameForID(story.Param2);
        // Keeps data when already set, so only an instance without a record takes the given one.
        if (data == null)
            data = story;
        if (data.Param3 > 0)
            evt = EventDAO.GetEvent(data.Param3);
    }

    public override string GetBrief()
    {
		// The network key is used when the gaming network has events enabled; both keys get the
		// same three tokens.
		string str = "story_presentation1_brief";
        DAO.Channel channelGaming = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        DAO.Network n = NetworkDAO.GetNetwork(channelGaming);
        if (n != null && n.Events == 1)
        {
            str = "story_presentation1_brief_network";
        }
        Dictionary<string, string> tokens = new Dictionary<string, string>
        {
			{"name_videojuego",game.Name},
            {"fecha_evento", LocaleManager.formatDate(evt.Day, "default")},
			{"name", Game.instance.GetEngine().youtuber.name}
		};
		return LocaleManager.getLiteral(str, tokens);
    }

    enum EFields
    {
        min_stars,
        max_stars,
        max_bad,
        interval_div
    }

    void ParseAdditionalData(string additional)
    {
        // Expects key:value pairs separated by ';', such as min_stars:2;max_stars:4.
        string[] keyValues = additional.Split(new char[] { ';' });
        foreach (string keyval in keyValues)
        {
            string[] kv = keyval.Split(new char[] { ':' });
            // Any unrecognised key is stored as max_stars.
            EFields field = EFields.max_stars;
            if (kv[0] == EFields.min_stars.ToString())
            {
                field = EFields.min_stars;
            }
            else if (kv[0] == EFields.max_stars.ToString())
            {
                field = EFields.max_stars;
            }
            else if ((kv[0] == EFields.max_bad.ToString()))
            {
                field = EFields.max_bad;
            }
            else if ((kv[0] == EFields.interval_div.ToString()))
            {
                field = EFields.interval_div;
            }
            // Add throws on a repeated key, and a segment without ':' or with a non-integer value
            // throws here too, including the empty segment after a trailing ';'.
            additionalData.Add(field, int.Parse(kv[1]));
        }
        //add not defined fields
        if (!additionalData.ContainsKey(EFields.min_stars))
        {
            additionalData.Add(EFields.min_stars, 1);
        }
    }

    public static void CheckCreateNewEventPresentation()
    {
        if (!Loader.IsInHouse())
            return;
        // No presentation stories until this narrative step is completed.
        if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa2_EventoblackBerryFin))
            return;//not show story before story blackberry apple
        long subs = ChannelDAO.total_subscribers;
        // The first call only computes the threshold; later calls create the story once
        // subscribers reach it.
        if (condNextstory == 0) //init?
        {
            nextStory = NextEventPresentation();
        } else if (condNextstory <= subs){
            StoryFactory.createStory(nextStory);
            nextStory = NextEventPresentation();
        }
    }

    static Story_data nextStory = null;
    private static Story_data NextEventPresentation()
    {
        long subs = ChannelDAO.total_subscribers;
        // A zero count forces a stats refresh, so the choice below uses recomputed totals.
        if (subs == 0)
        {
            ChannelDAO.ChannelStatsNeedsUpdate = true;
            ChannelDAO.updateChannelsStats();
            subs = ChannelDAO.total_subscribers;
        }
        Story_datas storyDatas = new Story_datas();
        // Rows come sorted by threshold, so each Find below returns the lowest-threshold match.
        storyDatas.GetBySqlStatement("select * from story_data where name='EventPresentation' order by condition1_min_val asc" , Engine.GetSavegame());
        //all current done
        DAO.Storys stories = StoryDAO.GetAllStories();
        List<long> listDoneStories = new List<long>();
        for (int i = 0; i < stories.Count; ++i)
        {
            listDoneStories.Add(stories[i].Type);
        }
        // First choice: a one-time row above current subscribers that has no story record yet.
        Story_data story = storyDatas.Find(o => o.Condition1_min_val > subs && o.Can_repeat == 0 && !listDoneStories.Contains(o.Id));
        if (story != null)
        {
            condNextstory = (int)story.Condition1_min_val;
            return story;
        }
        // Next: a repeatable row whose range holds subs, ending Param1 before Condition2_min_val.
        story = storyDatas.Find(o => o.Can_repeat == 1 && o.Condition1_min_val < subs && subs < (o.Condition2_min_val - o.Param1));
        if (story != null)
        {
            condNextstory = (int)story.Condition1_min_val;
            if (story.Can_repeat == 1)
            {
                //the difference between actual subs and the conditional subs divided the repeat param
                //using story param
                long val = (subs - story.Condition1_min_val) / story.Param1 + 1;
                condNextstory += (int)(val * story.Param1);
            }
            return story;
        }
        // Then a repeatable row whose threshold subs has not yet passed.
        story = storyDatas.Find(o => o.Can_repeat == 1 && !(o.Condition1_min_val < subs));
        if (story != null)
        {
            condNextstory = (int)story.Condition1_min_val;
            return story;
        }
        //no more story found, restart story with last available
        story = storyDatas[storyDatas.Count - 1];
        condNextstory = (int)story.Condition1_min_val;
        if (story.Can_repeat == 1)
        {
            //the difference between actual subs and the conditional subs divided the repeat param
            //using story param
            long val = (subs - story.Condition1_min_val) / story.Param1 + 1;
            condNextstory += (int)(val * story.Param1);
        }
        return story;
    }
    
    
    public override string GetAgendaTitle()
    {
        return LocaleManager.getLiteral("story_event_agenda", "gamename", game.Name);
    }
}
