/*
 * Keeps the player's relationship with every other youtuber in the current savegame as Friend_data
 * rows, held in one static list that is loaded from the friend_data table on first use. Each row
 * has a Relation rung, a Level that fills towards the threshold GetNextLevel gives for that rung,
 * an Affinity, a Factor and a failed-orders count. IncreaseLevel, DailyDecreaseRelation and
 * DecrementRelationLevel move Level. IncreaseRelation, DecreaseRelation and the Break methods
 * change the rung, reset Level, save the row and show a popup with the youtuber's photo. The query
 * methods all filter that same cached list, and InitFriendsAll clears it so the next access
 * reloads for whatever Engine.GetSavegame returns at that time.
 */
using DAO;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendData
{
    /// <summary>
    /// Rows store these as numbers in Relation, and the code compares them as int or long, so each
    /// value must keep its number; SFriendRelationDescriptions has one key per value in this same
    /// order.
    /// </summary>
    public enum EFriendRelation
    {
        Unknown = 0,
        Someone = 1,
        Friend = 2,
        More_than_friends = 3,
        Colaborator = 4,
        Dating = 5,
        Engaged = 6,
        Hater = 7,
        Married = 8
    };

    public enum EFriendScene
    {
        Home,
        Cinema,
        Disco,
        Yatch,
        PublicEvent,
        Presentation        
    };

    public enum EFriendContactVia
    {
        Distance,
        House,
        Party
    };

    public enum EFriendActions
    {
        Chat,
        PostMessage,
        FollowFB,
        UnfollowFB,
        AskDate,
        Subscribe,
        Unsubscribe,
        AskSeriousRelation,
        AskEngage,
        AskColaboration,
        StopRelation,
        StopColaboration,
        PostPhoto,
        Gift,
        InviteParty,
        Talk,
        Dance,
        Flirt,
        Kiss,
        ColaborateOneVideo,
        Hug,
        SuperKiss,
        Interview,
        ColabYourNewPack
    };

    /// <summary>
    /// Nine locale keys, one for each EFriendRelation value from 0 to 8 in order; keep the two
    /// lists in step when either changes.
    /// </summary>
    public static string[] SFriendRelationDescriptions =
    {
        "_info_icon_indiferente",
        "_info_icon_conocido",
        "_info_icon_amigo",
        "_info_icon_enamorado",
        "_info_icon_colaborador",
        "_info_icon_novio",
        "_info_icon_comprometido",
        "_info_icon_enfadado",
        "_info_icon_casado"
    };

    /// <summary>
    /// Null means not loaded yet; FriendsALL fills it on first access.
    /// </summary>
    static private Friend_datas _private_friendsALL;


    /// <summary>
    /// Callers get the live cached list itself, not a copy, so any Add or Remove on it changes what
    /// every later query in this class sees.
    /// </summary>
    static private List<Friend_data> FriendsALL
    {
        get
        {
            if (_private_friendsALL == null)
            {
                _private_friendsALL = new Friend_datas();
                _private_friendsALL.GetBySqlStatement("select * from friend_data where id_savegame={0}", Engine.GetSavegame());
            }
            return _private_friendsALL;
        }
    }

    /// <summary>
    /// Rows already handed out stay valid objects, but later queries work on a fresh load from the
    /// database.
    /// </summary>
    public static void InitFriendsAll()
    {
        _private_friendsALL = null;
    }

    /// <summary>
    /// Builds a relation row at Unknown with Level 0 and Factor 1, so IncreaseLevel adds deltaInc
    /// unscaled, then caches and saves it.
    /// </summary>
    static public Friend_data NewFriendData(int id)
    {
        Friend_data newOne = new Friend_data();
        newOne.Level = 0;
        newOne.Relation = (long)EFriendRelation.Unknown;
        newOne.Factor = 1.0f;
        newOne.Youtuber = id;
        newOne.Id_savegame = Engine.GetSavegame();
        // The integer overload of Random.Range excludes its upper bound, so the starting affinity
        // is 10 to 49.
        newOne.Affinity = UnityEngine.Random.Range(10, 50);
        newOne.Orders_failed = 0;

        // Added to the cache before saving so callers of FindFriends see it without a reload; a
        // cache first filled after the save would already hold the row and get it twice.
        FriendsALL.Add(newOne);
        newOne.Save();

        return newOne;
    }


    /* PUBLIC */
    static public void CreateInitialRelations()
    {
        // Adds one Unknown row per youtuber returned, without checking for an existing row, so
        // running it again gives the same youtuber a second row.
        List<Youtuber> youtubers = YoutuberDAO.GetOtherYoutubers();
        foreach (Youtuber yt in youtubers)
        {
            NewFriendData((int)yt.Id);
        }
    }

    /// <summary>
    /// Promotes up to numNewRelations Unknown rows to relationType, stopping early once none are
    /// left; each promoted row gets a random level of 15 to 44, an affinity change by type, a save
    /// and a new social network follower.
    /// </summary>
    static public void CreateRandomRelations(int numNewRelations, EFriendRelation relationType)
    {
        List<Friend_data> friendList = FriendData.FindFriends(EFriendRelation.Unknown);
        // The start index is a random value from 2 to 99998 reduced modulo the count; with an
        // empty list it is 0 but the loop leaves before using it.
        int rnd = friendList.Count > 0 ? UnityEngine.Random.Range(2, 99999) % friendList.Count : 0;
        while (numNewRelations > 0)
        {
            if (friendList.Count <= 0)
            {
                numNewRelations = 0;
                break;
            }
            friendList[rnd].Relation = (int)relationType;
            friendList[rnd].Level = UnityEngine.Random.Range(15, 45);
            friendList[rnd].Id_savegame = Engine.GetSavegame();
            // Only these four types change affinity, with Hater lowering it by 20; any other
            // relationType leaves Affinity as it was.
            if (relationType == EFriendRelation.Someone) friendList[rnd].Affinity += 10;
            else if (relationType == EFriendRelation.Friend) friendList[rnd].Affinity += 20;
            else if (relationType == EFriendRelation.More_than_friends) friendList[rnd].Affinity += 25;
            else if (relationType == EFriendRelation.Hater) friendList[rnd].Affinity += -20;

            friendList[rnd].Save();

            Game.instance.GetEngine().socialNetworkDAO.CreateNewFollower((int)friendList[rnd].Youtuber);

            // Removing the chosen row keeps it from being picked twice and shrinks the range for
            // the next index.
            friendList.RemoveAt(rnd);

            numNewRelations--;
            // Steps to the next index with a fixed formula that stays inside the list; with 5 rows
            // and rnd 3, after the removal 4 rows remain and (3*7+13)%4 = 2.
            if (friendList.Count > 0) rnd = (rnd * 7 + 13) % friendList.Count;
        }
    }

    /// <summary>
    /// Gives the Level a row must reach on its current rung; the callers also use it to reset Level
    /// to a fraction of it. Hater and Friend share 100, and Married and any unlisted value get
    /// 1000.
    /// </summary>
    static public float GetNextLevel(Friend_data fd)
    {
        float nextLevel = 0.0f;
        if (fd.Relation == (int)EFriendRelation.Hater) nextLevel = 100;
        else if (fd.Relation == (int)EFriendRelation.Unknown) nextLevel = 10;
        else if (fd.Relation == (int)EFriendRelation.Someone) nextLevel = 50;
        else if (fd.Relation == (int)EFriendRelation.Friend) nextLevel = 100;
        else if (fd.Relation == (int)EFriendRelation.More_than_friends) nextLevel = 200;
        else if (fd.Relation == (int)EFriendRelation.Colaborator) nextLevel = 300;
        else if (fd.Relation == (int)EFriendRelation.Dating) nextLevel = 400;
        else if (fd.Relation == (int)EFriendRelation.Engaged) nextLevel = 500;
        else nextLevel = 1000;

        return nextLevel;
    }

    /* returns true if level completed, go next level */
    static public bool IncreaseLevel(Friend_data fd, float deltaInc, bool autoSave = true)
    {
        // Makes sure the youtuber is on the social network friend list before the level moves;
        // during a party inside or outside, the event controller is also told of the new friend.
        SocialNetworkFriend snf = Game.instance.GetEngine().socialNetworkDAO.friendList.Find(f => f.youtuber.GetID() == fd.Youtuber);
        if (snf == null)
        {
            if (Game.instance.GetEngine().eventController != null && (Game.instance.isParty || Game.instance.isPartyOutside))
            {
                Game.instance.GetEngine().eventController.AddNewFriend((int)fd.Youtuber);
            }

            Game.instance.GetEngine().socialNetworkDAO.CreateNewFollower((int)fd.Youtuber);
        }

        // A negative level, which daily decay can leave on rungs it never drops, is clamped to 0
        // so the gain starts from zero.
        if (fd.Level < 0)
        {
            fd.Level = 0;
        }

        // Factor scales the gain; with Factor 1, a Someone at level 48 gaining 5 reaches 53, is
        // capped at the threshold 50, and the method returns true. Relation itself is never
        // changed here, so stepping up is left to the caller.
        fd.Level += deltaInc * fd.Factor;

        float nextLevel = GetNextLevel(fd);

        if (fd.Level >= nextLevel)
        {
            fd.Level = nextLevel;
            // With autoSave false, saving the row is left to the caller.
            if (autoSave)
            {
                fd.Save();
            }
            return true;
        }
        else
        {
            if (autoSave)
            {
                fd.Save();
            }
            return false;
        }
    }

    /// <summary>
    /// Climbs one rung: Unknown, Someone, Friend, then More_than_friends when dating or Colaborator
    /// when not, then Dating, Engaged, Married, while Hater goes back to Unknown. Colaborator and
    /// Married match no branch, yet Level is still reset, the row saved and the popup shown.
    /// </summary>
    static public void IncreaseRelation(Friend_data fd, bool dating = true)
    {
        PlayerStateManager.OnEvent_event_IncreasedRelation((int)fd.Youtuber);

        // The starting rung is kept so the log and popup can show both the old and the new rung.
        EFriendRelation relationFrom = (EFriendRelation)fd.Relation;

        if (fd.Relation == (long)EFriendRelation.Unknown)
        {
            fd.Relation = (long)EFriendRelation.Someone;
        }
        else if (fd.Relation == (long)EFriendRelation.Someone)
        {
            fd.Relation = (long)EFriendRelation.Friend;
            CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_UP_TO_FRIEND, "CardFriend");
        }
        else if (fd.Relation == (long)EFriendRelation.Friend && dating == true)
        {
            fd.Relation = (long)EFriendRelation.More_than_friends;
            CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_UP_TO_MORE_THAN_FIENDS, "CardMoreThanFriend");
        }
        else if (fd.Relation == (long)EFriendRelation.Friend && dating == false)
        {
            fd.Relation = (long)EFriendRelation.Colaborator;
            fd.Level = GetNextLevel(fd) * 0.5f;
        }
        else if (fd.Relation == (long)EFriendRelation.More_than_friends)
        {
            fd.Relation = (long)EFriendRelation.Dating;
            CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_UP_TO_DATING, "CardDating");
        }
        else if (fd.Relation == (long)EFriendRelation.Dating)
        {
            fd.Relation = (long)EFriendRelation.Engaged;
            // Engagement schedules the wedding: an event record, an agenda row given
            // floor(current_day)+2.5 and floor(current_day) (9.5 and 7 for day 7.6), and the event
            // queued as incoming.
            DAO.Event pevent = EventDAO.AddWeddingEvent((int)fd.Youtuber);
            Game.instance.GetEngine().agendaDAO.InsertNewRow(Mathf.FloorToInt(Game.instance.GetEngine().current_day) + 2.5f,
                Mathf.FloorToInt(Game.instance.GetEngine().current_day),
                "event_name_wedding", AgendaDAO.RowType.wedding, string.Empty);
            Game.instance.GetEngine().events.AddIncomingEvent(pevent);
        }
        else if (fd.Relation == (long)EFriendRelation.Hater)
        {
            fd.Relation = (long)EFriendRelation.Unknown;
        }
        else if (fd.Relation == (long)EFriendRelation.Engaged)
        {
            fd.Relation = (long)EFriendRelation.Married;
            fd.Level = GetNextLevel(fd);
            CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, 100, "CardMarried");
        }

        EFriendRelation relationTo = (EFriendRelation)fd.Relation;

        if (relationTo == EFriendRelation.Friend)
        {
            PlayerStateManager.OnEvent_event_IncreaseToFriend((int)fd.Youtuber);
        }


        // Each new rung starts at 10% of its threshold, for example 10 for a new Friend; Married
        // instead starts at 95% of 1000, which is 950.
        fd.Level = GetNextLevel(fd) * 0.1f;

        if (fd.Relation == (long)EFriendRelation.Married)
        {
            fd.Level = GetNextLevel(fd) * 0.95f;
        }

        fd.Save();

        YoutuberController yc = YoutuberDAO.GetYoutuberController((int)fd.Youtuber);

        // A new collaborator gets full hunger and energy, and the collaborator set is rebuilt in a
        // coroutine.
        if (relationTo == EFriendRelation.Colaborator)
        {
            yc.hunger = 100;
            yc.energy = 100;

            Game.instance.StartCoroutine(Engine.Get().collaborators.Init());
            CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_UP_TO_COLABORATOR, "CardColaborator");
        }
        else if (relationTo == EFriendRelation.Friend)
        {
            List<Friend_data> listFriends = FindFriends();

            // Counts every rung except Unknown, Hater and Someone, so collaborators and partners
            // count towards the friends objective as well.
            int booleanFriendCounter = listFriends.FindAll(o => o.Relation != (int)EFriendRelation.Unknown && o.Relation != (int)EFriendRelation.Hater && o.Relation != (int)EFriendRelation.Someone).Count;
            Engine.Get().lifeObjectives.SetValueObjective("obj_amigos", booleanFriendCounter);
        }

        Debug.Log(yc.name + "-> Increase level Relation from " + relationFrom + " to " + relationTo);

        // The popup only opens when the photo callback runs; its text key is built from the rung
        // name, such as _noti_new_relation_Friend.
        Game.instance.youtubeGen.GetPhoto(yc, delegate (UnityEngine.Sprite s, UnityEngine.Object data)
        {
            UIController.instance.ShowPopupRelation(LocaleManager.getLiteral("_noti_new_relation_" + relationTo.ToString()), s, true, relationFrom, relationTo, yc.name, delegate (bool ok) { });
        }, null);
    }

    /// <summary>
    /// Jumps the relation straight to Hater with level and affinity at zero, saves, then shows the
    /// double-marriage popup once the photo is ready.
    /// </summary>
    static public void BreakMarriedBecauseAlreadyMarriedOther(Friend_data fd)
    {
        fd.Relation = (long)EFriendRelation.Hater;
        fd.Level = 0;
        fd.Affinity = 0;
        fd.Save();

        // The controller is built from the stored Youtuber record, not taken from
        // YoutuberDAO.GetYoutuberController as in the Increase and Decrease methods.
        YoutuberController yc = new YoutuberController();
        yc.Init(YoutuberDAO.GetYoutuber((int)fd.Youtuber));

        Debug.Log(yc.name + "-> Set Relation " + EFriendRelation.Hater);

        Game.instance.youtubeGen.GetPhoto(yc, delegate (UnityEngine.Sprite s, UnityEngine.Object data)
        {
            UIController.instance.ShowGenericPopupHomoYoutuber(
            LocaleManager.getLiteral("_double_married_conflict_title"),
            LocaleManager.getLiteral("_double_married_conflict_msg"),
            yc, null);

        }, null);

    }

    /// <summary>
    /// Sets any target rung directly rather than one step down, with level fixed at 20 and affinity
    /// at 0; the popup uses the drop key for the new rung.
    /// </summary>
    static public void BreakRelation(Friend_data fd, EFriendRelation newRelation)
    {
        EFriendRelation relationFrom = (EFriendRelation)fd.Relation;
        fd.Relation = (int)newRelation;
        EFriendRelation relationTo = (EFriendRelation)fd.Relation;
        fd.Level = 20;
        fd.Affinity = 0;
        fd.Save();

        YoutuberController yc = new YoutuberController();
        yc.Init(YoutuberDAO.GetYoutuber((int)fd.Youtuber));

        Debug.Log(yc.name + "-> Set Relation " + newRelation);

        Game.instance.youtubeGen.GetPhoto(yc, delegate (UnityEngine.Sprite s, UnityEngine.Object data)
        {
            UIController.instance.ShowPopupRelation(LocaleManager.getLiteral("_noti_drop_relation_" + relationTo.ToString()), s, false, relationFrom, relationTo, yc.name, delegate (bool ok) { });
        }, null);

        // Leaving the collaborator rung updates that youtuber's in-scene player, if one is
        // present, to friend and rebuilds the collaborator set.
        if (relationFrom == EFriendRelation.Colaborator)
        {
            PlayerStateManager player = Game.instance.GetPlayerInSceneWithId((int)fd.Youtuber);
            if (player != null)
            {
                player.isFriend = true;
                player.isCollaborator = false;
            }
            Game.instance.StartCoroutine(Engine.Get().collaborators.Init());
        }
    }

    /// <summary>
    /// Each call takes 0.2 level from every cached row except the friend the youtuber is chatting
    /// with, and counts Orders_failed down by one to a floor of 0. A Friend at 0.1 falls to -0.1
    /// and drops to Someone at level 45.
    /// </summary>
    static public void DailyDecreaseRelation()
    {
        for (int i = 0; i < FriendsALL.Count; i++)
        {
            Friend_data fd = FriendsALL[i];

            // This is a reference comparison with the cached object; the skipped row keeps its
            // level and failed-order count and is not saved.
            if (Game.instance.GetEngine().youtuber.GetFriendChat() == fd) continue;

            fd.Level -= 0.2f;

            // Unknown, Married, Engaged and Hater never drop from decay, so their level can keep
            // falling below zero.
            if (fd.Level < 0 &&
                    fd.Relation != (int)EFriendRelation.Unknown &&
                    fd.Relation != (int)EFriendRelation.Married &&
                    fd.Relation != (int)EFriendRelation.Engaged &&
                    fd.Relation != (int)EFriendRelation.Hater)
            {
                DecreaseRelation(fd);
            }

            if (fd.Orders_failed > 0)
            {
                fd.Orders_failed--;
            }

            fd.Save();
        }

    }

    /// <summary>
    /// Removes a share of the current threshold: a Friend at 30 with percentage 0.5 loses 50, is
    /// clamped to 0 and drops to Someone. Unlike daily decay, this applies to every rung, Married
    /// included. A null row does nothing.
    /// </summary>
    static public void DecrementRelationLevel(Friend_data fd, float percentage)
    {
        if (fd == null) return;
        fd.Level -= GetNextLevel(fd) * percentage;

        if (fd.Level < 0)
        {
            fd.Level = 0;
            DecreaseRelation(fd);
        }
        fd.Save();
    }

    /// <summary>
    /// Goes down one rung: Unknown becomes Hater, Colaborator becomes Friend, and Married falls
    /// straight to More_than_friends; a Hater stays a Hater. Level is then set to 90% of the new
    /// rung's threshold, so a drop to Someone leaves 45.
    /// </summary>
    static public void DecreaseRelation(Friend_data fd)
    {
        EFriendRelation relationFrom = (EFriendRelation)fd.Relation;

        if (fd.Relation == (int)EFriendRelation.Unknown)
        {
            fd.Relation = (int)EFriendRelation.Hater;
        }
        else if (fd.Relation == (int)EFriendRelation.Someone)
        {
            fd.Relation = (int)EFriendRelation.Unknown;
        }
        else if (fd.Relation == (int)EFriendRelation.Friend)
        {
            fd.Relation = (int)EFriendRelation.Someone;
        }
        else if (fd.Relation == (int)EFriendRelation.More_than_friends)
        {
            fd.Relation = (int)EFriendRelation.Friend;
        }
        else if (fd.Relation == (int)EFriendRelation.Colaborator)
        {
            fd.Relation = (int)EFriendRelation.Friend;
        }
        else if (fd.Relation == (int)EFriendRelation.Dating)
        {
            fd.Relation = (int)EFriendRelation.More_than_friends;
        }
        else if (fd.Relation == (int)EFriendRelation.Engaged)
        {
            fd.Relation = (int)EFriendRelation.Dating;
        }
        else if (fd.Relation == (int)EFriendRelation.Married)
        {
            fd.Relation = (int)EFriendRelation.More_than_friends;
        }
        else
        {
            fd.Level = 0;
        }

        EFriendRelation relationTo = (EFriendRelation)fd.Relation;
        fd.Level = GetNextLevel(fd) * 0.9f;

        fd.Save();

        YoutuberController yc = YoutuberDAO.GetYoutuberController((int)fd.Youtuber);

        Debug.Log(yc.name + "-> Decrease level Relation from " + relationFrom + " to " + relationTo);

        Game.instance.youtubeGen.GetPhoto(yc, delegate (UnityEngine.Sprite s, UnityEngine.Object data)
        {

            // A drop from Married uses its own popup text instead of the key for the new rung.
            String strCont = "_noti_drop_relation_" + relationTo.ToString();
            if (relationFrom == EFriendRelation.Married)
            {
                strCont = "_noti_drop_from_married";
            }
            UIController.instance.ShowPopupRelation(LocaleManager.getLiteral(strCont), s, false, relationFrom, relationTo, yc.name, delegate (bool ok) { });
        }, null);

        // Leaving the collaborator rung rebuilds the collaborator set.
        if (relationFrom == EFriendRelation.Colaborator)
        {
            Game.instance.StartCoroutine(Engine.Get().collaborators.Init());
        }
    }



    /// <summary>
    /// Every row except Hater and Unknown; the list is new but holds the cached row objects, so
    /// changes to them affect the cache.
    /// </summary>
    static public List<Friend_data> FindFriends()
    {
        return FriendsALL.FindAll(f => f.Relation != (long)EFriendRelation.Hater && f.Relation != (long)EFriendRelation.Unknown);
    }

    static public List<Friend_data> FindFriends(EFriendRelation onlyRelation)
    {
        return FriendsALL.FindAll(f => f.Relation == (int)onlyRelation);
    }

    /// <summary>
    /// Gathers rows on the given rung and every rung above it, in the order Unknown, Someone,
    /// Friend, Colaborator, More_than_friends, Dating, Engaged, Married. Colaborator sits between
    /// Friend and More_than_friends, so passing More_than_friends leaves collaborators out. Passing
    /// Hater returns an empty list.
    /// </summary>
    static public List<Friend_data> FindEqualOrBetterThan(EFriendRelation relation)
    {
        List<Friend_data> list = new List<Friend_data>();

        if (relation == EFriendRelation.Unknown)
        {
            List<Friend_data> unknowns = FriendData.FindFriends(EFriendRelation.Unknown);
            foreach (Friend_data fd in unknowns) { list.Add(fd); }
        }

        if (relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> someones = FriendData.FindFriends(EFriendRelation.Someone);
            foreach (Friend_data fd in someones) { list.Add(fd); }
        }

        if (relation == EFriendRelation.Friend ||
            relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> friends = FriendData.FindFriends(EFriendRelation.Friend);
            foreach (Friend_data fd in friends) { list.Add(fd); }
        }

        if (relation == EFriendRelation.Colaborator ||
            relation == EFriendRelation.Friend ||
            relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> colaborators = FriendData.FindFriends(EFriendRelation.Colaborator);
            foreach (Friend_data fd in colaborators) { list.Add(fd); }
        }

        if (relation == EFriendRelation.More_than_friends ||
            relation == EFriendRelation.Colaborator ||
            relation == EFriendRelation.Friend ||
            relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> moreThanFriends = FriendData.FindFriends(EFriendRelation.More_than_friends);
            foreach (Friend_data fd in moreThanFriends) { list.Add(fd); }
        }

        if (relation == EFriendRelation.Dating ||
            relation == EFriendRelation.Colaborator ||
            relation == EFriendRelation.More_than_friends ||
            relation == EFriendRelation.Friend ||
            relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> datings = FriendData.FindFriends(EFriendRelation.Dating);
            foreach (Friend_data fd in datings) { list.Add(fd); }
        }

        if (relation == EFriendRelation.Engaged ||
            relation == EFriendRelation.Colaborator ||
            relation == EFriendRelation.Dating ||
            relation == EFriendRelation.More_than_friends ||
            relation == EFriendRelation.Friend ||
            relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> engaged = FriendData.FindFriends(EFriendRelation.Engaged);
            foreach (Friend_data fd in engaged) { list.Add(fd); }
        }

        if (relation == EFriendRelation.Married ||
            relation == EFriendRelation.Colaborator ||
            relation == EFriendRelation.Engaged ||
            relation == EFriendRelation.Dating ||
            relation == EFriendRelation.More_than_friends ||
            relation == EFriendRelation.Friend ||
            relation == EFriendRelation.Someone ||
            relation == EFriendRelation.Unknown)
        {
            List<Friend_data> married = FriendData.FindFriends(EFriendRelation.Married);
            foreach (Friend_data fd in married) { list.Add(fd); }
        }

        return list;
    }

    /// <summary>
    /// Returns the live cache, not a copy.
    /// </summary>
    static public List<Friend_data> GetAll()
    {
        return FriendsALL;
    }

    /// <summary>
    /// First cached row for that youtuber, or null when there is none.
    /// </summary>
    static public Friend_data GetByYoutuber(int yId)
    {
        return FriendsALL.Find(f => f.Youtuber == yId);
    }

    /// <summary>
    /// Picks a uniformly random Someone or Friend row, or null when there is none; the integer
    /// Range excludes the count, so the index is always valid.
    /// </summary>
    static public Friend_data GetRandomKnown()
    {
        List<Friend_data> knowns = FriendsALL.FindAll(f => f.Relation == (int)EFriendRelation.Someone || f.Relation == (int)EFriendRelation.Friend);
        if (knowns.Count == 0) return null;
        return knowns[UnityEngine.Random.Range(0, knowns.Count)];
    }

    static public Friend_data GetRandomKnownOrders()
    {
        // Same pick as GetRandomKnown, but only among rows with no failed orders left; when
        // nothing qualifies, every row's rung and count is logged before null is returned.
        List<Friend_data> knowns = FriendsALL.FindAll(f => (f.Relation == (int)EFriendRelation.Someone || f.Relation == (int)EFriendRelation.Friend) && f.Orders_failed == 0);
        if (knowns.Count == 0)
        {
            foreach (Friend_data fd in FriendsALL)
            {
                Debug.Log("friend " + (EFriendRelation)fd.Relation + " " + fd.Orders_failed);
            }
            return null;
        }
        return knowns[UnityEngine.Random.Range(0, knowns.Count)];
    }

    /// <summary>
    /// Random Friend or More_than_friends row, or null when there is none.
    /// </summary>
    static public Friend_data GetRandomGoodFriend()
    {
        List<Friend_data> knowns = FriendsALL.FindAll(f => f.Relation == (int)EFriendRelation.Friend || f.Relation == (int)EFriendRelation.More_than_friends);
        if (knowns.Count == 0) return null;
        return knowns[UnityEngine.Random.Range(0, knowns.Count)];
    }

    static public string GetName(Friend_data fd)
    {
        Youtuber yt = YoutuberDAO.GetYoutuber((int)fd.Youtuber);
        return yt.Name;
    }
}
