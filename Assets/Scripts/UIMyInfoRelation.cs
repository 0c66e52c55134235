/*
 * Shows the player's relation with another youtuber on the profile screen: the relation name,
 * status icon, progress bar, hover text and a set of action buttons. SetRelation loads the friend
 * record, queries the actions allowed at the current relation and progress percent, filters them,
 * and wires them to the buttons. Update refreshes the bar and hover text every frame. After a
 * button action that leaves the screen open, Update calls SetRelation again three frames later so
 * the buttons match the changed relation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DAO;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UIMyInfoRelation : MonoBehaviour {

  public HoverRelations hoverRelations;
  public GameObject[] imgsFriendStatus;
  public Text labelRelationType;
  public Image imageBarRelation;
  public GameObject[] buttonBlues;
  public Text hoverText;
  private DAO.Friend_data friend;
  private YoutuberController youtuber;
  private bool upadeNextFrame;
  private int nextFrameCount;
  void Update()
  {
    // Nothing is drawn while the game is loading or before SetRelation has stored a youtuber and a
    // friend record.
    if (Game.instance.loading || youtuber == null)
      return;
    if (friend == null)
      return;

    if (upadeNextFrame)
    {
      // The countdown starts at 3 when a button is clicked. SetRelation clears the flag, so the
      // refresh happens only once.
      nextFrameCount--;
      if (nextFrameCount == 0) {
        SetRelation (youtuber); 
      }
    }

    // The text clamps the level to zero or more and the percent to 0–100. For example, level 45
    // with a next level of 60 shows "45 / 60 75%".
    hoverText.text 			= ((int)Mathf.Max(friend.Level,0) + " / " + (int)FriendData.GetNextLevel(friend)).ToString();
    hoverText.text += " " + Mathf.Clamp((float)((int)((friend.Level / FriendData.GetNextLevel(friend)) * 100f)),0,100) + "%";
    imageBarRelation.fillAmount = friend.Level / FriendData.GetNextLevel(friend);
  }
  public void SetRelation(YoutuberController youtuber)
  {
    upadeNextFrame = false;
    // For the player's own youtuber nothing is updated, and the fields keep the previous relation.
    if (youtuber.GetID() != Game.instance.GetEngine().youtuber.GetID())
    {
      this.youtuber = youtuber;
      // The follower entry decides later whether the follow button turns into an unfollow button.
      var facebookfriend = Game.instance.GetEngine().socialNetworkDAO.GetFollower(youtuber.GetID());
      friend = FriendData.GetByYoutuber(youtuber.GetID());
      hoverRelations.relationYoutuber = (int)friend.Relation;
      // Collaborator and more-than-friends labels take an extra suffix for the youtuber's sex.
      if (friend.Relation == (long)FriendData.EFriendRelation.Colaborator || friend.Relation == (long)FriendData.EFriendRelation.More_than_friends)
        labelRelationType.text = LocaleManager.getLiteral(((FriendData.EFriendRelation)friend.Relation).ToString() + "_" + youtuber.avatar.sex);
      else
        labelRelationType.text = LocaleManager.getLiteral(((FriendData.EFriendRelation)friend.Relation).ToString());

      // Every status icon is hidden, then one is chosen. Icon indices do not follow enum order,
      // and Married shares index 6 with More_than_friends.
      for (int i = 0; i < imgsFriendStatus.Length; i++)
        imgsFriendStatus[i].SetActive(false);

      if (friend.Relation == (long)FriendData.EFriendRelation.Friend)
        imgsFriendStatus[1].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Someone)
        imgsFriendStatus[2].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Engaged)
        imgsFriendStatus[4].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Colaborator)
        imgsFriendStatus[5].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.More_than_friends)
        imgsFriendStatus[6].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Unknown)
        imgsFriendStatus[0].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Hater)
        imgsFriendStatus[3].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Dating)
        imgsFriendStatus[7].SetActive(true);
      else if (friend.Relation == (long)FriendData.EFriendRelation.Married)
        imgsFriendStatus[6].SetActive(true);

      // The floored progress percent, for example 45/60 → 75, is the threshold for which actions
      // are available.
      int percent = (int)Mathf.Floor(100.0f * friend.Level / FriendData.GetNextLevel(friend));

      Npc_cross_actionss relationActions = new Npc_cross_actionss();
      // The query selects actions for via 0 and the current relation whose required percent is at
      // most the current percent.
      relationActions.GetBySqlStatement("select * from npc_cross_actions where via={0} and relation={1} and available<={2};", 0, friend.Relation, percent);
      // ocultamos botones
      for (int i = 0; i < buttonBlues.Length; i++) {
        // Every button is hidden first, so buttons left over from a previous relation disappear.
        buttonBlues[i].SetActive(false);
      }
      // mostramos botones
      int idx = 0;
      // idx advances only for actions that pass the filters, so visible buttons fill from the
      // start. buttonBlues needs as many entries as there are passing actions.
      foreach (var npcaction in relationActions) {
        FriendData.EFriendActions Action = (FriendData.EFriendActions)npcaction.Action;
        // During the social post-tutorial step, only the chat action is offered.
        if (Game.instance.GetEngine().tutorial.istutorialActive && //EMPIEZA TUTORIAL
        Game.instance.GetEngine().tutorial.actualPostTutorialKey == TutorialManager.PostTutorial.Social) {
          if (Action != FriendData.EFriendActions.Chat)
            continue;
        } 
        if (Action == FriendData.EFriendActions.StopRelation) {
          continue;
        }
        // While dating, the party invite and chat actions are not offered.
        if ((Action == FriendData.EFriendActions.InviteParty || Action == FriendData.EFriendActions.Chat) && friend.Relation == (long)FriendData.EFriendRelation.Dating)
          continue;
        // Chat is hidden while this youtuber is the current intruder.
        if (Action == FriendData.EFriendActions.Chat && Engine.Get().unexpectedIntruders.currentIntruder == youtuber.GetID())
          continue;
        // The party invite is hidden while player 0 is already carrying out a chat order with this
        // same friend.
        if (Action == FriendData.EFriendActions.InviteParty &&
          Game.instance.player[0].currentOrderQueue != null &&
          Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_ChatWithFriend &&
          Game.instance.player[0].currentOrderQueue.friend.Youtuber == youtuber.GetID())
        {
          continue;
        }

        Button b = buttonBlues[idx].GetComponent<Button>();
        buttonBlues[idx].SetActive(true);
        // While this punishment is active, the invite button stays visible but cannot be clicked.
        // interactable is set every time because buttons are reused.
        if (Action == FriendData.EFriendActions.InviteParty && CastigDAO.GetIsCastigActive((int)CastigData.ECastigsSN.sale_poco_de_casa) == true)
        {
          b.interactable = false;
        }
        else {
          b.interactable = true;
        }

        // An existing follower turns FollowFB into UnfollowFB. Action is declared inside the loop,
        // so each listener captures its own value.
        if (Action == FriendData.EFriendActions.FollowFB && facebookfriend != null) {
          Action = FriendData.EFriendActions.UnfollowFB;
        }

        // Old listeners are removed so repeated SetRelation calls do not stack handlers on the
        // same button.
        b.onClick.RemoveAllListeners ();
        b.onClick.AddListener (() => {
          EventSystem.current.SetSelectedGameObject(null);
          bool isaproved = Game.instance.GetEngine().npc.WillAcceptAction (Action, youtuber.GetID());
          if (isaproved == false) {
            Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite s, UnityEngine.Object d) {
              UIController.instance.ShowGenericPopupHomo(youtuber.name, LocaleManager.getLiteral("_text_rechazo_mejorar_relacion"), s, null, 8f);
            });
          } else {
            if (Action == FriendData.EFriendActions.InviteParty) {
              // Guest capacity comes from the current house. If there is room, the youtuber is
              // spawned with the intruder AI. Otherwise a "full" popup shows the player's own
              // youtuber.
              int actualGuests = Game.instance.friends.Count;
              if( actualGuests < HouseData.guests[Game.instance.GetEngine().current_house]){
                //BIEN
                UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_ok_coming"),
                  LocaleManager.getLiteral("_ok_coming_des"), youtuber, delegate(bool ok) {});
                StartCoroutine(Game.instance.SpawnPlayer(youtuber.data, typeof(AI_IntruderPlay), -1, -1, null));
              } else {
                //NO CABEN MÁS
                UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_invite_full_title"),
                  LocaleManager.getLiteral("_invite_full_des"), Game.instance.GetEngine().youtuber, delegate(bool ok) {});
              }
            }else {
              Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], null, Action, null, friend);
            }
          }

          // Chat and invite close all screens. Other actions keep the screen open and schedule a
          // refresh three frames later.
          if (Action == FriendData.EFriendActions.Chat || Action == FriendData.EFriendActions.InviteParty){
            UIController.instance.HideAllScreens();
          }else {
            nextFrameCount = 3;
            upadeNextFrame = true;
          }
        });
        // The button label key is "OA_" plus the action name, using the swapped action when
        // unfollow applies.
        buttonBlues[idx].transform.FindChild("Text").GetComponent<Text>().text = LocaleManager.getLiteral("OA_" + Action.ToString());
        idx++;
      }




    }

  }


  public void OnButtonAddFriend()
  {
    // Acts on the friend record stored by the last SetRelation, passing null where other calls
    // pass player 0.
    Game.instance.GetEngine().npc.PerformAction(null, null, FriendData.EFriendActions.FollowFB, null, friend);
  }
}
