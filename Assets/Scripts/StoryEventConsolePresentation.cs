/*
 * Offers the player a console presentation a week before a gaming platform's announce date. The
 * static CheckCreateNewEventPresentation is called again and again; NextEventPresentation sets
 * static dayNextstory to seven days before the next platform's announce date, and once that day
 * arrives StoryFactory creates the story. CreateStory saves the record with the platform id in
 * Param1 and shows a yes/no offer; accepting opens the mission brief, declining marks the story
 * complete. AcceptStory books the presentation event, and CheckCompleteStory shows a success or
 * failure popup once the event is assisted or its day has passed.
 */
using UnityEngine;
using System;
using DAO;

public class StoryEventConsolePresentation : Story
{
    DAO.Gaming_platform platform = null;
    DAO.Event evt = null;
    /// <summary>
    /// Game day for creating the next presentation story; 0 means not yet scheduled, infinity means
    /// no platform is left.
    /// </summary>
    static float dayNextstory = 0f;
    static Story_data nextStory = null;

    /// <summary>
    /// Books the presentation on the announce day and ends the story at midnight after it: an
    /// announce date of 120.3 gives 120.3 + 0.7 = 121.0.
    /// </summary>
    public override void AcceptStory()
    {
        base.AcceptStory();
        evt = EventDAO.CreatePresentation((int)platform.Id, platform.Anounce_date, false);
		Game.instance.GetEngine().events.AddIncomingEvent(evt);
		evt.Payed = 1;
        // Finish_date is the end of that announce day.
        data.Finish_date = platform.Anounce_date + (1 - platform.Anounce_date % 1f);
        data.Param3 = evt.Id;
        data.Save();

        StoryFactory.AcceptStory(this);
    }

    public override void CancelStory()
    {
        // Declining only marks the record complete; no event or reward is involved.
        data.Complete = 1;
        data.Save();
    }

    public override bool CheckCompleteStory(ref bool isSuccess)
    {
        if (!Loader.IsInHouse())
            return false;

        Sprite icon = null;
        // icon stays null when the image is not loaded.
        if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
            icon = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
        
        string title = string.Empty;
        string text = string.Empty;
        title = LocaleManager.getLiteral("story_presentation_console_title");
        bool complete = false;
        evt = EventDAO.GetEvent(evt.Id);
        if (evt != null && evt.Assisted == 1)
        {
            //complete
            platform = new DAO.Gaming_platform(data.Param1);
            text = LocaleManager.getLiteral("story_presentation_console_complete", ("name"), Engine.Get().youtuber.name, ("companyName"), GamingGameLibraryDAO.getConsoleBrand(platform.Name));
            UIController.instance.ShowGenericPopupHomo(title,
                                                        text,
                                                        icon, (ok) =>
                                                        {
                                                            // Experience is granted in the popup callback,
                                                            // whatever its answer, not at the moment the story
                                                            // completes.
                                                            Engine.Get().youtuber.AddMainExp(data.Experience);
                                                        },8f);
            data.Complete = 1;
            data.Save();
            isSuccess = true;
            complete = true;
        }
        else if (Engine.Get().current_day > data.Finish_date)
        {
            // Failure starts right after Finish_date, with no extra grace period.
            data.Complete = 1;
            data.Save();
            isSuccess = false;
            complete = true;
            //not complete
            text = LocaleManager.getLiteral("story_presentation_console_incomplete", ("name"), Engine.Get().youtuber.name, ("companyName"), GamingGameLibraryDAO.getConsoleBrand(platform.Name));
            UIController.instance.ShowGenericPopupHomo(title,
                                                    text,
                                                    icon, null, 8f);
        }
        return complete;
    }

    public override void CreateStory(Story_data story_type)
    {
        //data
        float presDate = Game.instance.GetEngine().current_day + 7f;
        // presDate is seven days ahead, matching NextEventPresentation's trigger of announce date
        // minus seven.
        DAO.Gaming_platforms platforms = GamingPlatformDAO.GetAllPlatforms();
        // Only platforms announced 6 to 8 days from now qualify; the first match is taken.
        platforms.RemoveAll(o => o.Anounce_date < presDate - 1 || o.Anounce_date > presDate + 1);//7 days to launch
        // Without a platform in that window, no record is saved and no popup is shown.
        if (platforms.Count == 0)
            return;

        platform = platforms[0];

        data = new DAO.Story();
        data.Type = story_type.Id;
        data.Id_savegame = Engine.GetSavegame();
        data.Param1 = platform.Id;
        int toCompleteExp = (YoutuberController.getExperienciePerLevel(Game.instance.GetEngine().youtuber.GetLevel() + 1) - YoutuberController.getExperienciePerLevel(Game.instance.GetEngine().youtuber.GetLevel()));
        // Reward is 40% of the experience gap to the next level, in integer math: a gap of 500
        // gives 200.
        data.Experience = toCompleteExp * 40 / 100;
        data.Save();

        //step1
        Sprite icon = null;
        if (AssetsLoader.images.ContainsKey("GUI/Histories/imagen_encargo"))
            icon = AssetsLoader.images["GUI/Histories/imagen_encargo"].sprite;
        UIController.instance.ShowGenericPopupBi(LocaleManager.getLiteral("story_platform_presentation1_title"),
                                                  LocaleManager.getLiteral( "_company_offer_talk" , "companyName", GamingGameLibraryDAO.getConsoleBrand(platform.Name)),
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
        platform = GamingPlatformDAO.GetPlatformById(story.Param1);
        data = story;
        // Reads data.Param3, which now holds the loaded record.
        if (data.Param3 > 0)
            evt = EventDAO.GetEvent(data.Param3);
    }

    public override string GetBrief()
    {
        return LocaleManager.getLiteral("story_platform_presentation1_brief", "platformnamename", GamingGameLibraryDAO.getConsoleFullName(platform.Name), "fecha_evento", LocaleManager.formatDate(evt.Day, "default"));
    }


    public static void CheckCreateNewEventPresentation()
    {
        if (!Loader.IsInHouse())
            return;

        // The first call only schedules; exactly 0 is the unscheduled marker.
        if (dayNextstory == 0f) //init?
        {
            nextStory = NextEventPresentation();
        }
        else if (dayNextstory <= Game.instance.GetEngine().current_day)
        {
            // nextStory was chosen by the previous scheduling, so it is created on the day it was
            // scheduled for.
            StoryFactory.createStory(nextStory);
            nextStory = NextEventPresentation();
        }
    }

    private static Story_data NextEventPresentation()
    {
        Story_datas sdatas = StoryDAO.GetStorydatas(StoryDAO.EStoryType.EventConsolePresentation);
        Gaming_platform platform = GamingPlatformDAO.GetNextPlatformPresentation();
        if (platform == null)
        {
            // Infinity keeps the day check false from then on, so no further story is created.
            dayNextstory = float.PositiveInfinity;
            return null;
        }
        // Triggering seven days before the announce date puts the platform inside CreateStory's
        // 6-to-8-day window.
        dayNextstory = platform.Anounce_date - 7f;
        return sdatas[0];
    }

    public override string GetAgendaTitle()
    {
        // Uses the raw platform name, while GetBrief uses the full console name.
        return LocaleManager.getLiteral("story_platform_presentation_agenda", "platformnamename", platform.Name);
    }
}
