/*
 * Tracks one event's progress for a youtuber and turns it into experience. SetEvent loads the
 * event data and the youtuber's avatar, resets progress, scores the outfit against the event's
 * dress code and stores the experience that outfit earns. Later relation and promotion actions add
 * to running scores. Each one pays out only the rise in GetTotalExpGained, through an on-screen
 * effect whose callback grants the experience. Friends met and comments are kept without
 * duplicates until the next Init or SetEvent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Event controller.
/// Manage dress code, conversations and the progress of the event.
/// </summary>
public class EventController
{

    #region PRIVATE_MEMBERS

    //Constants
    private const int SCORE_DRESSCODE_TORSO = 40;
    private const int SCORE_DRESSCODE_LEGS = 40;
    private const int SCORE_DRESSCODE_SHOES = 10;
    private const int SCORE_DRESSCODE_OTHERS = 10;
    private const int SCORE_RELATION_ASKDATE = 2;
    private const int SCORE_RELATION_TALK = 1;
    private const int SCORE_RELATION_DANCE = 1;
    private const int SCORE_RELATION_FLIRT = 3;
    private const int SCORE_RELATION_KISS = 4;
    private const int SCORE_RELATION_GIFT = 3;
    private const int SCORE_RELATION_ASKRELATION = 3;
    private const int SCORE_RELATION_ASKENGAGE = 4;
    private const int SCORE_RELATION_POSTPHOTO = 3;
    private const int SCORE_RELATION_SUPERKISS = 5;
    
    private const int SCORE_PROMOTION_TALKGAME = 1;
    private const int SCORE_PROMOTION_TALKPLAT = 2;
    private const int SCORE_PROMOTION_TALKCHANNEL = 5;

    //Current
    private DAO.Event currentEvent;
    private DAO.Event_data currentEventData;
    private DAO.Youtuber youtuber;
    private AvatarData youtuberAvatar;

    //Event progress
    private int score_relation = 0;
    private int score_promotion = 0;
    private int score_desscode = 0;
    private int expForDresscode = 0;

    //Event talks
    public Dictionary<int, int> dictTalks; //id_talk, number
    /// <summary>
    /// Ids of youtubers met during this event. AddNewFriend keeps them unique, so each one triggers
    /// the met-with notification once.
    /// </summary>
    private List<int> newFriends;
    private List<MessageData> comments; //not saved

    #endregion

    #region PUBLIC_MEMBERS

    public EventController()
    {
        dictTalks = new Dictionary<int, int>();
        newFriends = new List<int>();
        comments = new List<MessageData>();
    }

    /// <summary>
    /// Data trigger: met with friend.
    /// Status MetWith
    /// </summary>
    public void AddNewFriend(int y)
    {
        // A repeat meeting returns before notifying PlayerStateManager, so the met-with status
        // fires only on the first meeting per event.
        if (newFriends.Contains(y))
            return;

        PlayerStateManager.OnEvent_MetWithSomeone(y);
        newFriends.Add(y);
    }

    /// <summary>
    /// Resets the progress scores and clears the friend, comment and talk lists. expForDresscode is
    /// left as it is, because SetEvent recomputes it right after calling Init.
    /// </summary>
    public void Init()
    {
        score_relation = 0;
        score_promotion = 0;
        score_desscode = 0;

        //clear
        newFriends.Clear();
        comments.Clear();
        dictTalks.Clear();
    }

    public MessageData[] GetComments()
    {
        return comments.ToArray();
    }

    public void AddComment(string msg, int youtuber_id)
    {
        // Duplicates are judged by text alone, so the same message from a different youtuber is
        // still dropped.
        if (comments.Find(c => c.text == msg) != null)
            return;

        comments.Add(new MessageData(msg, youtuber_id));
    }

    public int[] GetNewFriends()
    {
        return newFriends.ToArray();
    }

    public DAO.Event GetEvent()
    {
        return currentEvent;
    }

    public void SetEvent(DAO.Event _event, DAO.Youtuber _youtuber)
    {
        currentEvent = _event;
        youtuber = _youtuber;
        // The avatar and the event data must be set before the dresscode scoring below, because
        // GetScoreDresscodePart reads both.
        youtuberAvatar = YoutuberDAO.GetYoutuberController(_youtuber.Id).avatar;

        currentEventData = EventDAO.GetEventData((int)_event.Id_event);

        //Reset progress
        Init();

        //Calculate dresscode score
        float torsoScore= GetScoreDresscodePart(PieceData.Type.torso);
        float legsScore = GetScoreDresscodePart(PieceData.Type.legs);
        float shoesScore = GetScoreDresscodePart(PieceData.Type.shoes);
        // Hat, piercing, glasses and neck give 2.5 each, so a full matching set adds 10.
        float othersScore = GetScoreDresscodePart(PieceData.Type.hat) + GetScoreDresscodePart(PieceData.Type.piercing)
            + GetScoreDresscodePart(PieceData.Type.glasses) + GetScoreDresscodePart(PieceData.Type.neck);
        int multiplierStyle = 1; 
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadConEstilo))
        {
            //If youtuber has the style progress, double the dresscode score
            multiplierStyle = 2;
        }
        // Integer division makes this score 0 or 1 only. A full match of 40+40+10+10=100 gives 1,
        // while 90 gives 0. With the style multiplier, 50 becomes 100 and gives 1.
        score_desscode = Mathf.Min(Mathf.FloorToInt((torsoScore + legsScore + shoesScore + othersScore) * multiplierStyle) / 100, 1);

        //Get total exp earned
        expForDresscode = GetTotalExpGained();
    }
       
    /// <summary>
    /// Returns the total experience earned so far, from three weighted parts. The dresscode part
    /// uses score_desscode directly. The relation and promotion parts are each divided by their
    /// goal and clamped to 0..1.
    /// </summary>
    public int GetTotalExpGained()
    {
        if (currentEvent == null || currentEventData == null)
            return 0;

        // Worked example: Fame_max 100, weights 30/40/30, dresscode 1, relation 3 of goal 6,
        // promotion 0 gives 100*(0.3+0.2+0)=50. The cast truncates any fraction.
        return (int)(currentEventData.Fame_max * (
            currentEventData.Weight_dresscode / 100f * score_desscode
            + currentEventData.Weight_relation / 100f * Mathf.Clamp01(score_relation / (float)currentEventData.Goal_relation)
            + currentEventData.Weight_promotion / 100f * Mathf.Clamp01(score_promotion / (float)currentEventData.Goal_promotion)));
    }

    /// <summary>
    /// Grants the dresscode experience stored by SetEvent. The grant happens in the effect's
    /// callback, not immediately.
    /// </summary>
    public void AddDresscodeScore()
    {
        //Add dress code exp
        if (expForDresscode > 0)
        {
            // The effect starts 0.6 units above the first player's BipedBones transform.
            UISpawner.StartExpFX(Game.instance.player[0].gameObject.GetComponentInChildren<BipedBones>().transform.position + Vector3.up * 0.6f, () =>
            {
                Game.instance.GetEngine().youtuber.AddMainExp(expForDresscode);
            });
        }
    }

    public void AddPromotionScore(PlayerTalkState.ETalkSubject talkSubject)
    {
        int score = 0;
        if (talkSubject == PlayerTalkState.ETalkSubject.Game)
        {
            score = SCORE_PROMOTION_TALKGAME;
        }
        else if (talkSubject == PlayerTalkState.ETalkSubject.Platform)
        {
            score = SCORE_PROMOTION_TALKPLAT;
        }
        else if (talkSubject == PlayerTalkState.ETalkSubject.Channel)
        {
            score = SCORE_PROMOTION_TALKCHANNEL;
        }
        else
        {
            // Any other subject ends here and changes no score.
            return;
        }

        // Only the change in total experience is paid out. Once promotion reaches its goal the
        // clamp keeps the total flat, and nothing more is granted. A gain lost to truncation is
        // still paid on a later step, because the total is recomputed each time.
        int lastExp = GetTotalExpGained();
        score_promotion += score;
        int currentExp = GetTotalExpGained();
        if (currentExp - lastExp > 0)
        {
            UISpawner.StartExpFX(Game.instance.player[0].gameObject.GetComponentInChildren<BipedBones>().transform.position + Vector3.up * 0.6f, () =>
            {
                Game.instance.GetEngine().youtuber.AddMainExp(currentExp - lastExp);
            });
        }
    }

    /// <summary>
    /// Maps the action to relation points and pays out the experience difference the same way as
    /// AddPromotionScore. An unlisted action adds 0 points, so the difference is 0 and no effect
    /// plays.
    /// </summary>
    public void AddRelationAction(FriendData.EFriendActions _action)
    {
        int score = 0;
        if (_action == FriendData.EFriendActions.AskDate)
        {
            score = SCORE_RELATION_ASKDATE;
        }
        else if (_action == FriendData.EFriendActions.Talk)
        {
            score = SCORE_RELATION_TALK;
        }
        else if (_action == FriendData.EFriendActions.Dance)
        {
            score = SCORE_RELATION_DANCE;
        }
        else if (_action == FriendData.EFriendActions.Flirt)
        {
            score = SCORE_RELATION_FLIRT;
        }
        else if (_action == FriendData.EFriendActions.Kiss)
        {
            score = SCORE_RELATION_KISS;
        }
        else if (_action == FriendData.EFriendActions.Gift)
        {
            score = SCORE_RELATION_GIFT;
        }
        else if (_action == FriendData.EFriendActions.AskSeriousRelation)
        {
            score = SCORE_RELATION_ASKRELATION;
        }
        else if (_action == FriendData.EFriendActions.AskEngage)
        {
            score = SCORE_RELATION_ASKENGAGE;
        }
        else if (_action == FriendData.EFriendActions.PostPhoto)
        {
            score = SCORE_RELATION_POSTPHOTO;
        }
        else if (_action == FriendData.EFriendActions.SuperKiss)
        {
            score = SCORE_RELATION_SUPERKISS;
        }

        int lastExp = GetTotalExpGained();
        score_relation += score;
        int currentExp = GetTotalExpGained();
        if (currentExp - lastExp > 0)
        {
            UISpawner.StartExpFX(Game.instance.player[0].gameObject.GetComponentInChildren<BipedBones>().transform.position + Vector3.up * 0.6f, () =>
            {
                Game.instance.GetEngine().youtuber.AddMainExp(currentExp - lastExp);
            });
        }
    }

    #endregion

    #region PRIVATE_METHODS

    /// <summary>
    /// Calculate score of a piece by type
    /// </summary>
    private float GetScoreDresscodePart(PieceData.Type _type)
    {
        // Without a piece of this type, full points are given only when the event sets neither a
        // dress code nor a color. Otherwise the part scores 0.
        DAO.Avatar_piece posseidedPiece = youtuberAvatar.GetPiece(_type);

        if (posseidedPiece == null)
        {
            if (currentEventData.Dresscode == 0 && currentEventData.Dresscode_color == 0)
            {
                //If youtuber doesn't posseid the piece and there is no dresscode, he gets the score constant
                return GetDresscodeScoreConstant(_type);
            }

            return 0;
        }

        DAO.Cloth_item posseidedCloth = ClothDAO.GetClothByPiece(posseidedPiece, (int)youtuberAvatar.sex);

        //Compare posseid dresscode and color with the target
        if (currentEventData.Dresscode == posseidedCloth.Dresscode || currentEventData.Dresscode == 0)
        {
            if (currentEventData.Dresscode_color == posseidedCloth.Dresscode_color || currentEventData.Dresscode_color == 0)
            {
                return GetDresscodeScoreConstant(_type);
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the points a matching piece is worth for its type. Any type not listed here is worth
    /// 0.
    /// </summary>
    private float GetDresscodeScoreConstant(PieceData.Type _type)
    {
        if (_type == PieceData.Type.torso)
        {
            return SCORE_DRESSCODE_TORSO;
        }
        else if (_type == PieceData.Type.legs)
        {
            return SCORE_DRESSCODE_LEGS;
        }
        else if (_type == PieceData.Type.shoes)
        {
            return SCORE_DRESSCODE_SHOES;
        }
        else if (_type == PieceData.Type.hat || _type == PieceData.Type.piercing || _type == PieceData.Type.glasses || _type == PieceData.Type.neck)
        {
            return 2.5f;
        }

        return 0;
    }

    #endregion

    /// <summary>
    /// A comment entry holding its text and the id of the youtuber it belongs to. AddComment uses
    /// the text to find duplicates.
    /// </summary>
    public class MessageData
    {
        public string text;
        public int youtuber_id;

        public MessageData(string _text, int _youtuber_id)
        {
            text = _text;
            youtuber_id = _youtuber_id;
        }
    }
}
