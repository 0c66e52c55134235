/*
 * Summarizes a finished event: the event name, its comments as a paged carousel of instantiated
 * cards, and the new friends in a fixed set of boxes. In calls FillData, which destroys earlier
 * cards, rebuilds them from the event controller and pauses the engine, and Out unpauses it.
 * current_comment indexes the card list for the next and previous buttons. current_friend_index is
 * the rotating offset UpdateFriendBox uses when there are more friends than boxes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UICompleteEventScreen : UIGenericScreen {

    
    public GameObject prefabComment;
    public Transform trContent;

    public Text labelNameEvent;
    public Image imageIcon;
    public Text numberComment;



    public UICompleteEventFriendBox[] friendBoxes;

    int current_comment = 0;
    int current_friend_index = 0;
    public GameObject friendArrowLeft;
    public GameObject friendArrowRgiht;
    public GameObject commentsArrowLeft;
    public GameObject commentsArrowRight;

    public GameObject BoxComments;
    List<GameObject> comments = new List<GameObject>();

    DAO.Event theEvent;

    void Start()
    {
        // The template stays hidden; GetBoxItem activates each clone.
        prefabComment.SetActive(false);
    }

    /// <summary>
    /// Clears the cards and both indexes so a refill starts at the first comment and the first
    /// friend.
    /// </summary>
    void Reset()
    {
        foreach (var c in comments)
            Destroy(c);
        comments.Clear();
        current_comment = 0;
        current_friend_index = 0;
    }


    protected override void FillData()
    {
        // While the game is loading nothing is rebuilt and the pause flag is not set.
        if (Game.instance.loading)
            return;
        
        Reset();

        theEvent = Game.instance.GetEngine().eventController.GetEvent();
        if (theEvent != null)
        {
            labelNameEvent.text = theEvent.Name;
        }
        
        EventController.MessageData[] data = Game.instance.GetEngine().eventController.GetComments();
        // With no comments the comment box is hidden, but the friend boxes are still updated
        // below.
        if(data.Length == 0)
        {
            BoxComments.SetActive(false);
        }
        else
        {
            BoxComments.SetActive(true);
        }

        for (int i = 0; i < data.Length; i++)
        {
            UICompleteEventComment box = GetBoxItem();
            box.comment.text = data[i].text;

            var y = YoutuberDAO.GetYoutuber(data[i].youtuber_id);
            if (y != null)
            {
                box.user.text = y.Name;

                YoutuberController yc = new YoutuberController();
                yc.Init(y);

                // The null check on box.photo keeps the callback from assigning into a card whose
                // image is gone, such as one destroyed by Reset.
                Game.instance.youtubeGen.GetPhoto(yc, (s, tdata) =>
                {
                    if(box.photo != null)
                        box.photo.sprite = s;
                });

                box.youtuber = yc;
            }

            box.parentScreen = this;
            comments.Add(box.gameObject);

            // Since current_comment is 0 after Reset, this plays InRight on the first card and the
            // counter ends as 1/N, e.g. 1/3 for three comments.
            comments[current_comment].GetComponent<Animator>().Play("InRight");
            numberComment.text = (current_comment + 1) + "/" + comments.Count;
        }

        UpdateFriendBox();
        // The pause lasts until Out clears game_paused.
        Game.instance.GetEngine().game_paused = true;
    }

    void UpdateFriendBox()
    {
        Debug.Log("entra?");
        var friens = Game.instance.GetEngine().eventController.GetNewFriends();
        Debug.Log(friens.Length.ToString());
        // When all friends fit, boxes beyond the friend count are hidden and both arrows are
        // turned off.
        if (friens.Length <= friendBoxes.Length)
        {
            for (int i = 0; i < friendBoxes.Length; i++)
            {
                if (i < friens.Length)
                {
                    friendBoxes[i].gameObject.SetActive(true);
                    friendBoxes[i].Fill(friens[i]);
                }
                else
                    friendBoxes[i].gameObject.SetActive(false);
            }

            friendArrowRgiht.SetActive(false);
            friendArrowLeft.SetActive(false);
        }
        else
        {
            for (int i = 0; i < friendBoxes.Length; i++)
            {
                friendBoxes[i].gameObject.SetActive(true);
                // More friends than boxes: box i shows the friend at offset+i, wrapping past the
                // end once. E.g. 5 friends, 3 boxes, offset 4 gives indexes 4, 0, 1.
                int ind = current_friend_index + i;
                if( ind >= friens.Length)
                {
                    int val = ind - friens.Length;
                    ind = val;
                }
                friendBoxes[i].Fill(friens[ind]);
            }
            friendArrowRgiht.SetActive(true);
            friendArrowLeft.SetActive(true);
        }
    }

    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        FillData();
        if (callback != null) callback();
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();
        // Releases the pause set by FillData.
        Game.instance.GetEngine().game_paused = false;
        if ( callback != null ) callback();
    }

    UICompleteEventComment GetBoxItem()
    {
        GameObject newItem;
        // Each card is a clone of the hidden template, parented under trContent with local
        // position zero and unit scale.
        newItem = GameObject.Instantiate(prefabComment, Vector3.zero, Quaternion.identity);

        newItem.transform.SetParent(trContent);
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;

        newItem.SetActive(true);
        return newItem.GetComponent<UICompleteEventComment>();
    }

   public void ButtonOpenHelp()
    {
        UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Events);
    }

    public void ButtonFriendNext()
    {
        var friens = Game.instance.GetEngine().eventController.GetNewFriends();
        // Advances the friend offset, wrapping from the last friend back to 0, then redraws.
        current_friend_index++;
        if (current_friend_index >= friens.Length)
            current_friend_index = 0;

        UpdateFriendBox();
    }

    public void ButtonFriendPrev()
    {
        var friens = Game.instance.GetEngine().eventController.GetNewFriends();
        current_friend_index--;
        // Steps the offset back, wrapping from 0 to the last friend index.
        if (current_friend_index < 0)
            current_friend_index = friens.Length - 1;

        UpdateFriendBox();
    }

    public void OnButtonNextComment()
    {
        // Stops at the last card; otherwise the current card leaves to the left, the next enters
        // from the right, and the counter shows the 1-based position.
        if (current_comment + 1 >= comments.Count)
            return;


        comments[current_comment].GetComponent<Animator>().Play("OutLeft");
        current_comment++;
        comments[current_comment].GetComponent<Animator>().Play("InRight");
        numberComment.text = (current_comment + 1) + "/" + comments.Count;
    }

    public void OnButtonPrevComment()
    {
        // Stops at the first card; the animations mirror OnButtonNextComment.
        if (current_comment <= 0)
            return;

        comments[current_comment].GetComponent<Animator>().Play("OutRight");
        current_comment--;
        comments[current_comment].GetComponent<Animator>().Play("InLeft");
        numberComment.text = (current_comment + 1) + "/" + comments.Count;
    }
}
