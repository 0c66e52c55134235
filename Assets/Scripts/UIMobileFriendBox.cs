/*
 * Fills one row of the mobile friend list and handles the row's buttons. Fill loads the name and
 * photo only when the row is new or shows a different youtuber. It then switches between the
 * chat/profile buttons and the invite button, and draws the relation bar, icons and hover text
 * from the friend record. The youtuber and agenda_event that Fill stores are read later by the
 * button handlers, so Fill has to run before any of them.
 */
using UnityEngine;
using System.Collections;
using DAO;
using UnityEngine.UI;

public class UIMobileFriendBox : MonoBehaviour {
  // MOBILE
  public GameObject chatButton;
  public GameObject profileButton;
  public GameObject inviteButton;
  public Image imageFace;
  public Text textName;
  public Image friendBar;
  public Image[] relationImages;
  public Image background;
  public HoverRelations hoverRelations;
  public Text hoverText;
  private int id;
  private YoutuberController youtuber;
  public UIMobileAgendaBox agenda_event;


  private bool firstLoad = true;

  /// <summary>
  /// Runs to completion in one step and yields nothing. youIndex serves both as the youtuber id and
  /// as the key for the friend record.
  /// </summary>
  public IEnumerator Fill(int youIndex, Color32 rowColor, bool is_invite = false, UIMobileAgendaBox eventFriendsScreen = null) {
    if (firstLoad || id != youIndex) //only if is first time or if youtubers order is changed.
    {
      id = youIndex;
      youtuber = YoutuberDAO.GetYoutuberController(id);
      textName.text = youtuber.name;
      // The photo arrives through a callback, which may fire after Fill has already returned.
      Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite s, Object d) {
          imageFace.sprite = s;
        });
      firstLoad = false;
    }

    if (is_invite == false) {
      chatButton.SetActive(true);
      profileButton.SetActive(true);
      inviteButton.SetActive(false);
    } else {
      chatButton.SetActive(false);
      profileButton.SetActive(false);
      inviteButton.SetActive(true);
      // agenda_event is assigned only in invite mode. In normal mode it keeps whatever an earlier
      // invite fill stored.
      agenda_event = eventFriendsScreen;
    }

    Friend_data fd = FriendData.GetByYoutuber(youIndex);
    // Every relation icon is hidden first, so only the icons chosen below stay visible on a reused
    // row.
    foreach (Image img in relationImages) { img.gameObject.SetActive(false); }
    if (fd.Relation > 0) {
      // The bar shows progress toward the next level threshold. For example, Level 30 with a next
      // level of 60 gives a fill of 0.5.
      double relation_percent = fd.Level / FriendData.GetNextLevel(fd);
      friendBar.fillAmount = (float)relation_percent;

      string key_rel = fd.Relation.ToString();
      if (fd.Relation == (long)FriendData.EFriendRelation.Friend)
      {
        key_rel += ("_" + YoutuberDAO.GetYoutuberController((int)fd.Youtuber).avatar.sex);
      }
    } else {
      friendBar.fillAmount = 0;
    }

    // The relation value indexes relationImages directly, and only when it falls inside the array.
    if (fd.Relation < relationImages.Length)
      relationImages[fd.Relation].gameObject.SetActive(true);

    // Married also turns on the icon at index 6, on top of the icon its own value selects.
    if (fd.Relation == (long)FriendData.EFriendRelation.Married)
      relationImages[6].gameObject.SetActive(true);

    hoverRelations.relationYoutuber = (int)fd.Relation;
    // The hover text reads "level / next" followed by a truncated percent. For example, 30 and 60
    // give "30 / 60 50%".
    hoverText.text = ((int)fd.Level +" / "+ (int)FriendData.GetNextLevel(fd)).ToString();
    hoverText.text += " " + ((int)((fd.Level / FriendData.GetNextLevel(fd)) * 100f) + "%");

    gameObject.SetActive(true);
    yield break;
  }

  /// <summary>
  /// Click en botón para ver perfil de un amigo
  /// </summary>
  public void ButtonViewPerfil() {
    // Hides the mobile first, then hands the stored youtuber to the stats screen before that
    // screen is shown.
    Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.PerfilAmigo);
    //close mobile
    UIMobileDevice mobileScreen = (UIMobileDevice)UIController.instance.popups[(int)UIController.EPopup.Mobile];
    mobileScreen.HideMobile();
    //open profile
    UIMyInfoScreen infoScreen = (UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats];
    infoScreen.SetYoutuber(this.youtuber);
    UIController.instance.ShowScreen(UIController.EPopup.Stats);
  }

  /// <summary>
  /// Click en botón para ver el canal de tu amigo
  /// </summary>
  public void ButtonViewChannel() {
    //close mobile
    UIMobileDevice mobileScreen = (UIMobileDevice)UIController.instance.popups[(int)UIController.EPopup.Mobile];
    // This handler only closes the mobile and opens no other screen.
    mobileScreen.HideMobile();
  }

  /// <summary>
  /// Asks the NPC logic whether this youtuber accepts a chat. On refusal it shows a rejection popup
  /// with their photo, lasting 8 seconds. The mobile is hidden in both cases.
  /// </summary>
  public void OnButtonChatPressed() {
    Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.PerfilAmigo);

    FriendData.EFriendActions action = FriendData.EFriendActions.Chat;
    bool isaproved = Game.instance.GetEngine().npc.WillAcceptAction(action, youtuber.GetID());
    if (isaproved == false) {
      Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite s, Object d) {
          UIController.instance.ShowGenericPopupHomo(youtuber.name, LocaleManager.getLiteral("_text_rechazo_mejorar_relacion"), s, null, 8f);
        });
    } else {
      Friend_data frienddata = FriendData.GetByYoutuber(youtuber.GetID());
      // Player 0's current action is cancelled before the chat is performed, so the chat replaces
      // it.
      Game.instance.player[0].CancelCurrentAction(-1);
      Game.instance.GetEngine().npc.PerformAction(Game.instance.player[0], null, action, null, frienddata);
    }

    UIMobileDevice mobileScreen = (UIMobileDevice)UIController.instance.popups[(int)UIController.EPopup.Mobile];
    mobileScreen.HideMobile();

  }

  /// <summary>
  /// Does something only in invite mode, where Fill stored the agenda box that receives the chosen
  /// youtuber.
  /// </summary>
  public void OnButtonInvitePressed() {
    if (agenda_event != null) {
      agenda_event.buttonAddFriendClicked(youtuber);
    }
  }


}
