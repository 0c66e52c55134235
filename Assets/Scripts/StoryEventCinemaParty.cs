/*
 * Schedules and runs a cinema-or-disco outing with a friend. The static
 * CheckCreateNewEventCinemaPresentation is called again and again. NextEvent picks the next
 * trigger day, stored in static dayNextStory and capped per calendar month by friend count, and
 * once that day passes StoryFactory creates the story. CreateStory picks a friend, saves the story
 * record and makes sure the friend is in the scene; StoryAcuation then waits for any AI_Talk
 * callback before ExecuteTalk shows the invitation popup. Accepting books an incoming event, and
 * CheckCompleteStory later succeeds once that event is marked assisted, or fails a day and a half
 * after Finish_date.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DAO;

public class StoryEventCinemaParty : Story
{
    DAO.Event evt = null;
    EventDAO.EType type;
    AI_Talk ai = null;
    /// <summary>
    /// Game day on which the next story is created; 0 or less means nothing is scheduled yet.
    /// </summary>
    static float dayNextStory = 0f;
    static Story_data nextStory = null;
    /// <summary>
    /// Static, so it is shared by all instances; AcceptStory reads it, and CancelStory and
    /// completion set it to null.
    /// </summary>
    static DAO.Friend_data friend;
    YoutuberController yFriend = null;

    public override void CreateStory(Story_data story_type)
    {
        yFriend = null;

        List<EventDAO.EType> availableTypes = new List<EventDAO.EType>() { EventDAO.EType.Cine, EventDAO.EType.Disco };
        // Cine or Disco with equal chance; type then drives every title, text and event choice
        // below.
        type = availableTypes[UnityEngine.Random.Range(0, availableTypes.Count)];

        List<DAO.Friend_data> friendsList = FriendData.FindEqualOrBetterThan(FriendData.EFriendRelation.Friend);

        // No friend at Friend level or better means no story and no saved record.
        if (friendsList == null || friendsList.Count == 0)
            return;

        //get the friend
        friend = friendsList[UnityEngine.Random.Range(0, friendsList.Count)];
        //get it's controller
        yFriend = YoutuberDAO.GetYoutuberController((int)friend.Youtuber);
        if (yFriend == null)
            return;

        //check if is doing something in the story
        PlayerStateManager playerFriend = Game.instance.GetPlayerInSceneWithId(yFriend.GetID());
        // Leaves without saving anything when the friend is a collaborator busy creating a video.
        if (playerFriend != null && playerFriend.isCollaborator && playerFriend.currentOrderQueue != null && playerFriend.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
        {
            return;
        }

        //create the record
        data = new DAO.Story();
        data.Type = story_type.Id;
        data.Id_savegame = Engine.GetSavegame();
        // The record is saved before the friend is asked, so a declined invitation still leaves it
        // stored.
        data.Save();
        //if he isn't on scene, instantiate it to ask the question
        if (playerFriend == null && !Engine.Get().collaborators.IsCollaborator(yFriend.GetID()))
            Game.instance.StartCoroutine(Game.instance.SpawnPlayer(yFriend.data, typeof(AI_Talk), -1, -1, StoryAcuation));
        else
        {
            // Friend already present or a collaborator: fetch its state manager and ask right
            // away; otherwise SpawnPlayer spawns it with AI_Talk and calls StoryAcuation once
            // done.
            PlayerStateManager psm = Game.instance.GetPlayerFromId(yFriend.GetID(), true);
            StoryAcuation(psm);
        }
    }

    private void StoryAcuation(PlayerStateManager psm)
    {
        // A failed spawn cancels the story, which also lowers the friend relation.
        if (psm == null)
        {
            CancelStory();
            return;
        }

        ai = psm.gameObject.GetComponent<AI_Talk>();
        // With an AI_Talk present the popup waits for its callback; without one it shows at once.
        if (ai != null)
            ai.callback += () => { ExecuteTalk(); };
        else
            ExecuteTalk();
    }

    private void ExecuteTalk()
    {
        // The popup is built inside the photo callback, so it appears only after the friend's
        // photo is ready.
        Game.instance.youtubeGen.GetPhoto(yFriend, (Sprite sp, UnityEngine.Object data) =>
        {
            string title = type == EventDAO.EType.Cine ? LocaleManager.getLiteral("story_platform_cinema_title") : LocaleManager.getLiteral("story_platform_disco_title");
            string text = type == EventDAO.EType.Cine ? LocaleManager.getLiteral("story_platform_cinema_text", ("name"), Engine.Get().youtuber.name) : LocaleManager.getLiteral("story_platform_disco_text", ("name"), Engine.Get().youtuber.name);
            UIController.instance.ShowGenericPopupBi(title,
                                                     text,
                                                     sp,
                                                     (ok) =>
                                                     {
                                                         if (ok)
                                                         {
                                                             AcceptStory();
                                                         }
                                                         else
                                                         {
                                                             CancelStory();
                                                         }
                                                         // Ends the friend's talk after either answer.
                                                         if (ai != null)
                                                             ai.CancelTalk();
                                                     });

        }, null);
    }

    public override void AcceptStory()
    {
        base.AcceptStory();
        // The event is set a hundredth of a day after now, so it lies in the future when added.
        float eventDay = Game.instance.GetEngine().current_day + 0.01f;
        evt = type == EventDAO.EType.Cine ? EventDAO.CreateCinema(eventDay) : EventDAO.CreateDisco(eventDay);
        evt.Friends_ids = friend.Youtuber.ToString() + "_X_X";
        Game.instance.GetEngine().events.AddIncomingEvent(evt);
        evt.Payed = 1;
        evt.Save();

        // The story expires a day after the event, and CheckCompleteStory allows another 1.5 days
        // before failing it.
        data.Finish_date = eventDay + 1;
        data.Param3 = evt.Id;
        // Reward is 20% of the experience gap to the next level, in integer math: thresholds 1000
        // and 1500 give 500 * 20 / 100 = 100.
        data.Experience = (YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel() + 1) - YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel())) * 20 / 100;
        data.Save();

        StoryFactory.AcceptStory(this);
    }

    public override void CancelStory()
    {
        // Declining or a failed spawn lowers the friend relation by 0.2 and forgets the friend.
        FriendData.DecrementRelationLevel(friend, 0.2f);
        friend = null;
    }

    public override bool CheckCompleteStory(ref bool isSuccess)
    {
        if (!Loader.IsInHouse())
            return false;
        bool complete = false;
        // Re-reads the event from storage to pick up its current Assisted value.
        evt = EventDAO.GetEvent(evt.Id);
        if (evt != null && evt.Assisted == 1)
        {
            Engine.Get().youtuber.AddMainExp(data.Experience);
            data.Complete = 1;
            data.Save();
            isSuccess = true;
            complete = true;
        }
        else if (Engine.Get().current_day > data.Finish_date + 1.5f)
        {
            // No attendance by Finish_date + 1.5 days fails the story: with eventDay 10.01 and
            // Finish_date 11.01, that is after day 12.51.
            data.Complete = 1;
            data.Save();
            isSuccess = false;
            complete = true;

            PlayerStateManager psm = Game.instance.player[0];
            //remove the action from the queue
            if (psm.IsOrderEnqueued(EOrderActions.OA_GoParty))
                    {
                // Cancels each queued OA_GoParty order of the first player once the story has
                // failed.
                for (int i = 0; i < psm.actionQueue.Count; ++i)
                {
                    if (psm.actionQueue[i].order == EOrderActions.OA_GoParty)
                        psm.CancelCurrentAction(psm.actionQueue[i].id);
                }
            }
        }
        if (complete)
            friend = null;
        return complete;
    }

    public override void LoadStory(DAO.Story story)
    {
        data = story;
        // Param3 holds the event id written in AcceptStory; zero means the invitation was not
        // accepted.
        if (data.Param3 > 0)
            evt = EventDAO.GetEvent(data.Param3);
    }

    public override string GetBrief()
    {
        return type == EventDAO.EType.Cine ? LocaleManager.getLiteral("story_cinema_brief") : LocaleManager.getLiteral("story_disco_brief");
    }

    public override string GetAgendaTitle()
    {
        return type == EventDAO.EType.Cine ? LocaleManager.getLiteral("story_cinema_agenda") : LocaleManager.getLiteral("story_disco_agenda");
    }

    public static void CheckCreateNewEventCinemaPresentation()
    {
        if (!Loader.IsInHouse())
            return;

        // The first call only schedules; no story is created until a later call finds the day
        // reached.
        if (dayNextStory <= 0) //init?
        {
            nextStory = NextEvent();
        }
        else if (dayNextStory <= Game.instance.GetEngine().current_day)
        {
            // nextStory is null when NextEvent found no friends or a full month, so nothing is
            // created but a new day is still picked.
            if (nextStory != null)
                StoryFactory.createStory(nextStory);

            nextStory = NextEvent();
        }
    }

    private static Story_data NextEvent()
    {
        float day = Game.instance.GetEngine().current_day;
        DateTime year_now = LocaleManager.getDateTime(day);
        // Bounds of the current calendar month, from its first day to its last second, converted
        // back to game days.
        DateTime init_year_now = new DateTime(year_now.Year, year_now.Month, 1);
        DateTime end_year_now = init_year_now.AddMonths(1);
        end_year_now = end_year_now.AddSeconds(-1);
        float init_month = LocaleManager.DeFormatDate(init_year_now);
        float end_month = LocaleManager.DeFormatDate(end_year_now);

        //Look for stories in the first story_data
        Story_datas sdatas = StoryDAO.GetStorydatas(StoryDAO.EStoryType.EventCinemaParty);
        DAO.Storys ss = StoryDAO.GetStorys(sdatas[0].Id);
        // Counts only this month's stories of the first story type row.
        List<DAO.Story> thisMonthEvents = ss.FindAll(o => o.Creation_date >= init_month && o.Creation_date <= end_month);

        //next story time
        dayNextStory = day + 5f;

        // dayNextStory is already five days ahead here, so the early returns below retry in five
        // days.
        List<DAO.Friend_data> friendsList = FriendData.FindEqualOrBetterThan(FriendData.EFriendRelation.Friend);
        int friendsCount = friendsList.Count;

        if (friendsCount == 0)
            return null;

        // One event a month per ten friends, plus one, up to 5: 23 friends give 23 / 10 + 1 = 3.
        int maxMonthEvents = Mathf.Min((friendsCount / 10) + 1, 5); //no more that 5

        if (maxMonthEvents == thisMonthEvents.Count) //reach month limit
            return null;

        // Month length split into equal slots; 30 days and 3 events give 10-day slots.
        float tiempo = (end_month - init_month) / maxMonthEvents;

        // Picks a day from five days ahead up to the end of the next unused slot, and at least six
        // days ahead: month starting at day 0, today day 3, slot 10, one event done gives a range
        // of 8 to 20.
        dayNextStory = UnityEngine.Random.Range(day + 5f, Mathf.Max(day + 6f, init_month + tiempo * (thisMonthEvents.Count + 1)));
        return sdatas[0];
    }
}
