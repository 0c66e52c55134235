/*
 * Shows one event as a card and lets the player pay for it. FillData is started as a coroutine
 * with a DAO.Event. It stores that event in eventReference and looks up its Event_data by
 * Id_event. It then fills the date, the invited friends' avatars, the friend slot buttons, the
 * minimum relation icon, the title sprite, the perk-scaled cost, the duration and the dress-code
 * rows. buttonPay reloads the stored event, charges the same scaled cost, marks the event paid and
 * settles the tutorial state. The slot buttons hand their slot number to the event screen's
 * friends popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DAO;
using System.Collections.Generic;


public class UIEventBox : MonoBehaviour
{
    [Header("Title")]
    public Text titleText;
    public Image titleImage;
    /// <summary>
    /// Indexed 0 for cinema, 2–4 for the three fair types, and 5 plus the dress code for discos, so
    /// it needs more than 5 plus the largest dress code entries.
    /// </summary>
    public Sprite[] eventImages;
    public Button payButton;

    [Header("Conditions")]
    public Text dayText;
    public GameObject[] relationIcons;
    public HoverRelations hoverRelations;
    public Text durationText;
    public Text costText;
    public Text dressCodeText;
    public Text dressCodeText2;
    public Image dressCodeImage;
    public Image dressCodeImage2;
    /// <summary>
    /// Indexed directly by the event's Dresscode value, so index 0 is never shown.
    /// </summary>
    public Sprite[] dressCodes;
    public Sprite[] dressColors;

    [Header("Friends")]

    public GameObject friendsBox;

    public Button friend1Button;
    public Button friend2Button;
    public Button friend3Button;

    public GameObject friendsGObject;
    public Transform friendsparent;

    public List<Image> avatarFriend;
    public List<Text> plusFriends;

    /// <summary>
    /// Set by FillData and replaced by a freshly loaded copy in buttonPay, which then writes to it.
    /// </summary>
    public DAO.Event eventReference;

    private List<GameObject> friendsList;
    private int buttonFriend;
    /// <summary>
    /// Turned on only by FillData during the ComprarEvento tutorial objective and turned off by
    /// buttonPay.
    /// </summary>
    public GameObject boxMarcoTutorial;
 
    /// <summary>
    /// Has no yield return, so the whole fill runs in the coroutine's first step. While the game is
    /// loading or the event is null, it stops at once and leaves the card as it was.
    /// </summary>
    public IEnumerator FillData(DAO.Event eventToSet)
    {
        if (Game.instance.loading)
            yield break;

        if (eventToSet == null)
            yield break;

        if (friendsList == null)
        {
            friendsList = new List<GameObject>();
            friendsList.Add(friendsGObject);
        }

        eventReference = eventToSet;

        // The per-type data (Num_friends, Min_relation, Type, Time) comes from Event_data. The
        // per-instance values (Day, Cost, Dresscode, Payed, Friends_ids) come from eventToSet.
        Event_data evRef = new Event_data(eventToSet.Id_event);

        // An event already paid can't be paid again from this card.
        if (eventToSet.Payed == 1)
            payButton.interactable = false;
        else
            payButton.interactable = true;

        dayText.text = LocaleManager.formatDate(eventToSet.Day, "default");

        // All three slot buttons are hidden first and then re-shown by Num_friends below. For
        // example, Num_friends 2 shows buttons 1 and 2.
        friend1Button.gameObject.SetActive(false);
        friend2Button.gameObject.SetActive(false);
        friend3Button.gameObject.SetActive(false);

        // Friends_ids is a list split on underscores where entries containing "x" or "X" mark empty
        // slots; only numeric IDs are parsed, each kept at its own slot of youtcontrollers.
        string invFriends = eventToSet.Friends_ids;
        string[] invFriendsArr = invFriends.Split('_');

        YoutuberController[] youtcontrollers = new YoutuberController[3];
        // Entries past the third are ignored. For example, "12_x_7" fills slots 0 and 2 and leaves
        // slot 1 null. Any entry without an x must be a valid int for int.Parse.
        for (int i = 0; i < invFriendsArr.Length && i < youtcontrollers.Length; i++)
        {
            if (!invFriendsArr[i].ToLower().Contains("x"))
            {
                youtcontrollers[i] = YoutuberDAO.GetYoutuberController(int.Parse(invFriendsArr[i]));
            }
        }

        // Every slot is reset to a blank avatar with its plus marker shown, because a photo
        // callback only fills slots that have a friend.
        avatarFriend[0].sprite = null;
        avatarFriend[1].sprite = null;
        avatarFriend[2].sprite = null;
        plusFriends[0].gameObject.SetActive(true);
        plusFriends[1].gameObject.SetActive(true);
        plusFriends[2].gameObject.SetActive(true);
        // Empty slots are skipped.
        for (int i = 0; i < youtcontrollers.Length; i++)
        {
            
            if (youtcontrollers[i] == null) continue;

            // Each avatar is shown in the slot its friend holds in Friends_ids.
            int slot = i;
            // The loop variable of a C# for loop is shared across iterations, so the delegate
            // captures the per-iteration copy slot instead of i. The callback sets the avatar and
            // hides that slot's plus marker.
            Game.instance.youtubeGen.GetPhoto(youtcontrollers[i], delegate (Sprite s, Object data) { 

            avatarFriend[slot].sprite = s;
                plusFriends[slot].gameObject.SetActive(false);

            }, null);
        
        }

        if (evRef.Num_friends > 0 )
        {
            friend1Button.gameObject.SetActive(true);
        }

        if (evRef.Num_friends > 1)
        {
            friend2Button.gameObject.SetActive(true);
        }

        if (evRef.Num_friends > 2)
        {
            friend3Button.gameObject.SetActive(true);
        }

        // All icons are hidden first. Only a Min_relation of 0 to 7 lights one of them, and any
        // other value leaves them all hidden.
        for (int i = 0; i < relationIcons.Length; i++)
        {
            relationIcons[i].SetActive(false);
        }

        hoverRelations.relationYoutuber = (int)evRef.Min_relation;

        if (evRef.Min_relation == 0)
        {
            relationIcons[0].SetActive(true);
        }
        else if (evRef.Min_relation == 1)
        {
            relationIcons[1].SetActive(true);

        }
        else if (evRef.Min_relation == 2)
        {
            relationIcons[2].SetActive(true);
        }
        else if (evRef.Min_relation == 3)
        {
            relationIcons[3].SetActive(true);
        }
        else if (evRef.Min_relation == 4)
        {
            relationIcons[4].SetActive(true);
        }
        else if (evRef.Min_relation == 5)
        {
            relationIcons[5].SetActive(true);
        }
        else if (evRef.Min_relation == 6)
        {
            relationIcons[6].SetActive(true);
        }
        else if (evRef.Min_relation == 7)
        {
            relationIcons[7].SetActive(true);
        }

        titleText.text = eventToSet.Name;

        // Types not matched below keep whatever title sprite the card showed before. For a disco,
        // Dresscode -1 uses eventImages[5], the same as Dresscode 0, and Dresscode 2 uses
        // eventImages[7].
        EventDAO.EType type = (EventDAO.EType)evRef.Type;
        if (type == EventDAO.EType.Cine)
        {
            titleImage.sprite = eventImages[0];
        }
        else if (type == EventDAO.EType.Disco)
        {
            if(eventToSet.Dresscode == -1)
            {
                titleImage.sprite = eventImages[5];
            }
            else
            {
                titleImage.sprite = eventImages[5 + eventToSet.Dresscode];
            }          
        }
        else if (type == EventDAO.EType.Feria1)
        {
            titleImage.sprite = eventImages[2];
        }
        else if (type == EventDAO.EType.Feria2)
        {
            titleImage.sprite = eventImages[3];
        }
        else if (type == EventDAO.EType.Feria3)
        {
            titleImage.sprite = eventImages[4];
        }

        //Precio del producto incrementado
        float powerUpPrice = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
        // The price is Cost times (1 + the ShopPrices perk), the same formula buttonPay charges.
        // For example, a perk of 0.1 on a cost of 200 shows 220.
        costText.text = LocaleManager.formatMoney(eventToSet.Cost * powerUpPrice);
        // Time is divided by 24 before formatting, so 48 becomes 2.0.
        durationText.text = LocaleManager.formatTime(evRef.Time / 24.0f);

        //dresscode
        if(eventToSet.Dresscode == 0 || eventToSet.Dresscode == -1)
        {
            dressCodeText.gameObject.SetActive(false);
            dressCodeImage.gameObject.SetActive(false);
        }
        else
        {
            dressCodeText.gameObject.SetActive(true);
            dressCodeImage.gameObject.SetActive(true);
            dressCodeText.text = LocaleManager.getLiteral("_dress_code_" + eventToSet.Dresscode);
            dressCodeImage.sprite = dressCodes[eventToSet.Dresscode];
        }

        // The colour row is also hidden when Dresscode_color is past the end of dressColors. It
        // uses the same "_dress_code_" literal prefix as the dress-code row.
        if (eventToSet.Dresscode_color == 0 || eventToSet.Dresscode_color == -1)
        {
            dressCodeText2.gameObject.SetActive(false);
            dressCodeImage2.gameObject.SetActive(false);
        }
        else if(dressColors.Length > eventToSet.Dresscode_color)
        {
            dressCodeText2.gameObject.SetActive(true);
            dressCodeImage2.gameObject.SetActive(true);
            dressCodeText2.text = LocaleManager.getLiteral("_dress_code_" + eventToSet.Dresscode_color);
            dressCodeImage2.sprite = dressColors[eventToSet.Dresscode_color];
        }
        else
        {
            dressCodeText2.gameObject.SetActive(false);
            dressCodeImage2.gameObject.SetActive(false);
        }

        if (Game.instance.GetEngine().tutorial.istutorialActive && Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.ComprarEvento))
        {
            boxMarcoTutorial.SetActive(true);
        }
    }

    /// <summary>
    /// The event is reloaded by Id so the Cost and Payed values written back come from storage, not
    /// from the displayed copy.
    /// </summary>
    public void buttonPay()
    {
        eventReference = new DAO.Event(eventReference.Id);
        // The cost shown on the card is spent, as the phone agenda pays; without the money the
        // event stays unpaid.
        float powerUpPrice = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
        if (!Game.instance.GetEngine().SpendMoney(eventReference.Cost * powerUpPrice))
            return;
        // Saving comes before SyncEvents so the engine's event list reads the paid flag.
        eventReference.Payed = 1;
        eventReference.Save();
        Game.instance.GetEngine().events.SyncEvents();

        payButton.interactable = false;

        // Completing the purchase objective also raises the youtuber's motivation by 50.
        if (Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.ComprarEvento))
        {
            Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.ComprarEvento);
            Game.instance.GetEngine().youtuber.motivationIncrease(50);
        }

        // The event type is read again through EventDAO. Paying a cinema or disco event cancels
        // the matching post-tutorial.
        Event_data ec = EventDAO.GetEventData((int)eventReference.Id_event);
        if ((int)ec.Type == (int)EventDAO.EType.Cine)
        {
            Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Cine);
        }

        if ((int)ec.Type == (int)EventDAO.EType.Disco)
        {
            Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Fiesta);
        }

        boxMarcoTutorial.SetActive(false);
    }

    /// <summary>
    /// The photo lands in the slot indexed by buttonFriend whenever GetPhoto calls back, but
    /// friendsBox is hidden straight away.
    /// </summary>
    public void buttonAddFriendClicked(YoutuberController youtuber)
    {

        Game.instance.youtubeGen.GetPhoto(youtuber, delegate (Sprite s, Object d) {
            avatarFriend[buttonFriend].sprite = s;
        }, null);

    

        friendsBox.SetActive(false);
    }

    /// <summary>
    /// popups[5] is cast with as, so a popup of another type gives null here. The coroutine runs on
    /// this component with the event Id and the slot number.
    /// </summary>
    public void buttonFriendClicked(int numButton )
    {
        UIEventScreen egScreen = (UIController.instance.popups[5] as UIEventScreen);
        StartCoroutine(egScreen.openFriendsPopup(eventReference.Id, numButton));
        
    }
}
