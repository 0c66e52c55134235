/*
 * Runs the NPC side of social actions. WillAcceptAction decides whether an NPC agrees to an action
 * the player starts, by comparing the friend's affinity with a randomized threshold from the
 * response-action table, and it raises or lowers affinity as a result. DailyUpdate chooses one
 * candidate friend and proactive action and stores it in pendingPack. HourlyUpdate shows that pack
 * as a popup once the game state allows it, and an accepted popup is routed through PerformAction,
 * which either enqueues an order on a player or changes friend, event or follower data directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Linq;

public class NPCController
{
    /// <summary>
    /// Set by each DailyUpdate, possibly to null, and cleared by HourlyUpdate. While HourlyUpdate's
    /// conditions fail it stays set, so it can still be shown in a later hour until the next
    /// DailyUpdate replaces it.
    /// </summary>
    private NPCActionPack pendingPack = null;

    /// <summary>
    /// Both tables are loaded once in the constructor and only queried with FindAll afterwards.
    /// </summary>
    private DAO.Npc_proactive_actionss proactivesALL;
    private DAO.Npc_response_actions actionsAll;

    public NPCController()
    {
        proactivesALL = new DAO.Npc_proactive_actionss();
        proactivesALL.GetAll();

        actionsAll = new DAO.Npc_response_actions();
        actionsAll.GetAll();
    }

    /// <summary>
    /// Returns false at once for youtuber id -1. Interview, StopColaboration and AskColaboration
    /// are accepted without touching affinity. Any other action uses only the first response record
    /// whose Name equals the enum name, and it returns false without changes when there is no such
    /// record or no friend data.
    /// </summary>
    public bool WillAcceptAction(FriendData.EFriendActions action, int youtuberID)
    {
        if (youtuberID == -1)
            return false;
        if (action == FriendData.EFriendActions.Interview)
            return true;
        if (action == FriendData.EFriendActions.StopColaboration)
            return true;
        if (action == FriendData.EFriendActions.AskColaboration)
            return true;

        DAO.Friend_data friendData = FriendData.GetByYoutuber(youtuberID);
        DAO.Youtuber youtuber = YoutuberDAO.GetYoutuber(youtuberID);

        List<DAO.Npc_response_action> actions = new List<DAO.Npc_response_action>();
        actions = actionsAll.FindAll(a => (a as DAO.Npc_response_action).Name == action.ToString());
        
        if ((friendData != null) && (actions.Count>=1))
        {            
            // The threshold is Min_affinity shifted by a random amount in ±Dispersion_affinity.
            // For example, Min 50 and Dispersion 10 give a threshold between 40 and 60, so
            // affinity 55 passes only when the roll is at most 5.
            float ramdom = UnityEngine.Random.Range(-(float)actions[0].Dispersion_affinity, (float)actions[0].Dispersion_affinity);

            if (friendData.Affinity >= actions[0].Min_affinity + ramdom)
            {
                // This is recorded before the Chat check, so a Chat refused below still leaves
                // this response set while affinity stays unchanged.
                Game.instance.GetEngine().youtuber.currentNPCResponse = actions[0];
                
                if (action == FriendData.EFriendActions.Chat)
                {
                    // A Chat is refused when the youtuber is already present in the scene as a
                    // PlayerStateManager.
                    PlayerStateManager[] friends = GameObject.FindObjectsOfType<PlayerStateManager>();
                    foreach (var friend in friends)
                    {
                        if (friend == null || friend.youtuber == null)
                            continue;
                        if (friend.youtuber.GetID() == youtuberID)
                            return false;
                    }
                }
               
                    
                // The gain is per-day plus constant, capped at 100. For example, 95 plus 3 plus 4
                // gives 102, which is stored as 100.
                friendData.Affinity += actions[0].Inc_affinity_per_day + actions[0].Inc_affinity_constant;
                if (friendData.Affinity > 100)
                {
                    friendData.Affinity = 100;
                }
                friendData.Save();
                return true;
            }
                    
            else
            {
                // A refusal subtracts the same amount, floored at 0, and lowers Level by 0.1. When
                // Level goes below 0 the relation is decreased. The method then falls through and
                // returns false.
                friendData.Affinity -= (actions[0].Inc_affinity_per_day + actions[0].Inc_affinity_constant);
                if (friendData.Affinity < 0)
                {                    
                    friendData.Affinity = 0;
                }
                FriendData.DecrementRelationLevel(friendData, 0.1f);
                if (friendData.Level < 0)
                {
                    FriendData.DecreaseRelation(friendData);
                }
                friendData.Save();                
            }
        }

        return false;
    }

    public void HourlyUpdate()
    {
        // The pending pack is shown only when no manual video is in progress, the player is in the
        // house, no tutorial is active and the narrative step is completed. If any of these fails,
        // the pack is kept for a later hour.
        if (pendingPack != null && !Game.instance.GetEngine().IsManualVideoInProgress() && Loader.IsInHouse() && !Game.instance.GetEngine().tutorial.istutorialActive && Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin))
        {
            // If the youtuber is already in the scene, the pack is kept and tried again next hour.
            if (Game.instance.GetPlayerInSceneWithId((int)pendingPack.youtuber.Id) != null)
                return;

            // When a popup is showing or queued, the day's pack is dropped instead of adding
            // another popup.
            if (UIController.instance.IsTherePopupOrQueue())
            {
                pendingPack = null;
                return;
            }

            // Npc_action must hold an exact EFriendActions name, because Enum.Parse throws on any
            // other string.
            FriendData.EFriendActions action = (FriendData.EFriendActions)System.Enum.Parse(typeof(FriendData.EFriendActions),pendingPack.proactive.Npc_action);
            // The callbacks below capture this local copy because pendingPack is nulled before
            // they run.
            NPCActionPack myPendingPack = pendingPack;
            
            YoutuberController yc = new YoutuberController();
            yc.Init(pendingPack.youtuber);            
            // Once the photo is ready, a two-button popup is shown. On confirm the action runs for
            // player 0 with no target player or object, and Talk is turned into Chat so that it
            // becomes a chat order.
            Game.instance.youtubeGen.GetPhoto(yc, (Sprite s, UnityEngine.Object data) => {
                UIController.instance.ShowGenericPopupBi(LocaleManager.getLiteral(yc.name), LocaleManager.getLiteral("_npc_proactive_" + action.ToString()), s, (bool ok) => {
                    if (ok)
                    {
                        FriendData.EFriendActions dataAction = action;
                        if (dataAction == FriendData.EFriendActions.Talk)
                        {
                            dataAction = FriendData.EFriendActions.Chat;
                        }
                        PerformAction(Game.instance.player[0], null, dataAction, null, myPendingPack.friend);                         
                    }
                });
             }, null);
            
            

            // The pack is cleared as soon as the photo is requested, whatever the user later
            // answers.
            pendingPack = null;
            return;
            
        }
    }

    /// <summary>
    /// This overwrites any pack that was never shown, and it may set null when no friend qualifies.
    /// </summary>
    public void DailyUpdate()
    {
        pendingPack = GetRandomFriendData();
    }

    /// <summary>
    /// Most in-person actions enqueue an order on psm1 aimed at psm2, and only when psm1 is not a
    /// friend. ColaborateOneVideo, PostMessage and PostPhoto do nothing, and actions that are not
    /// listed fall through with no effect.
    /// </summary>
    public void PerformAction(PlayerStateManager psm1, PlayerStateManager psm2, FriendData.EFriendActions action, TObject objeto, DAO.Friend_data friend, PlayerTalkState.ETalkSubject _talkSubject = PlayerTalkState.ETalkSubject.None)
    {
        if (action == FriendData.EFriendActions.Chat)
        {
            psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_ChatWithFriend, psm1, null, friend));
            Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.ChatMobil);
            // During the Social post-tutorial step, the computer is outlined and the camera moves
            // toward it.
            if (Game.instance.GetEngine().tutorial.isPostTutorial && Game.instance.GetEngine().tutorial.actualPostTutorialKey == TutorialManager.PostTutorial.Social)
            {
                var tObject = Game.instance.tObjects.Find(item => item is TComputer);
                var computer = tObject as TComputer;
                var comp = computer.GetComponent<OutlineObject>();
                comp.SetTutorialOutline();
                Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(computer.trStart.position, 75, false, 0.5f, 0.7f);
            }
        }            
        else if (action == FriendData.EFriendActions.Dance)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_Dance, psm2, objeto));
        }            
        else if (action == FriendData.EFriendActions.Talk)
        {
            if (_talkSubject == PlayerTalkState.ETalkSubject.Multiplayer)
            {
                // The refusal chance is 7 points per level that psm2 is above psm1, clamped to
                // 0..100. For example, levels 12 and 5 give 49, so a roll of 50..99 starts the
                // game. With equal levels only a roll of 0 refuses.
                int percent = psm2.youtuber.mainLevel - psm1.youtuber.mainLevel;
                percent = Mathf.Clamp(percent * 7, 0, 100);

                int luck = UnityEngine.Random.Range(0, 100);
                if (luck > percent)
                {
                    UIGamesCollection.MultiplayerGamePending = true;
                    UIGamesCollection.MultiplayerGameYoutuberId = friend.Youtuber;
                    Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Collection, Game.instance.player[0], Game.instance.tObjects.Find(o => o is TCollectionGames)));
                }
                else
                {
                    Game.instance.youtubeGen.GetPhoto(psm2.youtuber, (Sprite sprite , UnityEngine.Object data) => {
                        UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_no_video_multiplayer_title"), LocaleManager.getLiteral("_no_video_multiplayer"), sprite, null, 8f);
                    }, null);
                    // On refusal, affinity drops by 5 with no floor, and Level is scaled to 80%.
                    friend.Affinity -= 5;
                    friend.Level *= 0.8f;
                    friend.Save();
                }
            }
            else
            {
                if (!psm1.isFriend)
                {
                    psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_Talk, psm2, objeto, true, _talkSubject));
                }
            }
        }            
        else if (action == FriendData.EFriendActions.InviteParty)
        {
            // The disco event is placed 0.01 day after the current day.
            float incoming = Game.instance.GetEngine().current_day + 0.01f;
            DAO.Event discoEvent = EventDAO.CreateDisco(incoming);

            discoEvent.Friends_ids = friend.Youtuber.ToString() + "_X_X"; 
            Game.instance.GetEngine().events.AddIncomingEvent(discoEvent);
            discoEvent.Payed = 1; //Dicen que van a pagar la entrada
            discoEvent.Save();
        }
        else if (action == FriendData.EFriendActions.FollowFB)
        {
            Game.instance.GetEngine().socialNetworkDAO.CreateNewFollower((int)friend.Youtuber);
        }
        else if (action == FriendData.EFriendActions.AskColaboration)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_AskCollaboration, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.AskDate)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_AskDate, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.AskEngage)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_AskEngage, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.AskSeriousRelation)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_AskRelation, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.ColaborateOneVideo)
        {
            return;
        }
        else if (action == FriendData.EFriendActions.Flirt)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_Flirt, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.Gift)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_Gift, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.Hug)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_Hug, psm2, objeto));
        }
        else if (action == FriendData.EFriendActions.Kiss)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_Kiss, psm2, objeto));
        }            
        else if (action == FriendData.EFriendActions.SuperKiss)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_SuperKiss, psm2, objeto));
        }
        else if ((action == FriendData.EFriendActions.PostMessage) || (action == FriendData.EFriendActions.PostPhoto))
        {
            return;
        }
        else if (action == FriendData.EFriendActions.StopColaboration)
        {
            // Without a target player but with friend data, the relation breaks straight to Hater.
            // Otherwise a break order is queued.
            if ((psm2 == null) && (friend != null))
                FriendData.BreakRelation(friend, FriendData.EFriendRelation.Hater);
            else
            {
                if (!psm1.isFriend)
                    psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_BreakCol, psm2, objeto));
            }
        }            
        else if (action == FriendData.EFriendActions.StopRelation)
        {
            if (!psm1.isFriend)
                psm1.EnqueueAction(new OrderQueue(EOrderActions.OA_BreakRel, psm2, objeto));
        }            
        else if (action == FriendData.EFriendActions.UnfollowFB)
        {
            Game.instance.GetEngine().socialNetworkDAO.UnFollowFB((int)friend.Youtuber);
        }
    }

    /// <summary>
    /// Builds a candidate list in list order: up to 6 friends whose Relation is neither 0 nor 7,
    /// then up to 3 with Relation 0. Friends that have an entry in Game.instance.friends are
    /// removed first. The list is shuffled and the first friend with a matching proactive action is
    /// returned, or null if none matches.
    /// </summary>
    public NPCActionPack GetRandomFriendData()
    {
        List<DAO.Friend_data> followers = new List<DAO.Friend_data>();
        List<DAO.Friend_data> fdatas = new List<DAO.Friend_data>();

        fdatas = new List<DAO.Friend_data>(FriendData.GetAll());
       
        var pdatas = Game.instance.friends;
        // The index advances only when nothing was removed, because RemoveAt shifts the next item
        // into slot i.
        for (int i=0; i<fdatas.Count;)
        {
            if ((bool)pdatas.Find(pm => pm.youtuberID == fdatas[i].Youtuber))
                fdatas.RemoveAt(i);
            else
                i++;
        }

        List<DAO.Friend_data> others = fdatas.FindAll(f => f.Relation != 0 && f.Relation != 7);
        if (others.Count < 6)
            followers.AddRange(others);
        else
            followers.AddRange(others.GetRange(0, 6));

        others = fdatas.FindAll(f => f.Relation == 0);
        if (others.Count < 3)
            followers.AddRange(others);
        else
            followers.AddRange(others.GetRange(0, 3));

        System.Random rng = new System.Random();
        // Sorting by a random key shuffles the candidates, so the list order no longer decides
        // which friend acts.
        followers = followers.OrderBy(f => rng.Next()).ToList();

        List<DAO.Npc_proactive_actions> action = new List<DAO.Npc_proactive_actions>();        
        foreach (var f in followers)
        {
            // A new roll of 0..99 is made for each candidate. An action qualifies only if its
            // Probablility is at least the roll, so higher values match more often.
            int probability = UnityEngine.Random.Range(0, 100);
            
            if (f.Relation == (int)FriendData.EFriendRelation.Married)
            {
                // Married friends are limited to actions with Only_not_engaged equal to 0. Both
                // branches also require the relation name to match and the affinity to lie within
                // the action's inclusive range.
                action = proactivesALL.FindAll(p => p.Relation == ((FriendData.EFriendRelation)f.Relation).ToString() && f.Affinity >= p.Affinity_min && f.Affinity <= p.Affinity_max && p.Probablility >= probability && p.Only_not_engaged == 0);
            }
            else
            {
                action = proactivesALL.FindAll(p => p.Relation == ((FriendData.EFriendRelation)f.Relation).ToString() && f.Affinity >= p.Affinity_min && f.Affinity <= p.Affinity_max && p.Probablility >= probability);
            }

            if (action.Count > 0)

                return new NPCActionPack(f, action[0]);
        }

        return null;
    }
}

/// <summary>
/// Bundles a friend record with its chosen proactive action. The youtuber record is looked up once,
/// at construction, from friend.Youtuber.
/// </summary>
public class NPCActionPack
{
    public DAO.Youtuber youtuber;
    public DAO.Friend_data friend;
    public DAO.Npc_proactive_actions proactive;

    public NPCActionPack(DAO.Friend_data _friend, DAO.Npc_proactive_actions _proactive)
    {
        friend = _friend;
        proactive = _proactive;
        youtuber = YoutuberDAO.GetYoutuber((int)friend.Youtuber);
    }
}
