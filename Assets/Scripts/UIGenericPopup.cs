/*
 * Base behaviour for a family of popups. In activates the GameObject, stores the in-animation and
 * result callbacks and marks the popup visible. When StopsTime is set, In also pauses the engine
 * and remembers whether it was already paused. Out clears visibility and resumes the engine only
 * if this popup did the pausing; it does not deactivate the object, which OnAnimationOutEnded does
 * before running the out callback. OutSilent only hides the object; it neither runs callbacks nor
 * touches the pause state. Data is a bag of optional fields, and each constructor fills only the
 * subset one popup kind reads.
 */
using UnityEngine;

public class UIGenericPopup : MonoBehaviour {

    /// <summary>
    /// Popup kind tag carried by Data; the constructors take it from the caller, except the
    /// exam-mark constructor, which forces EXAM.
    /// </summary>
    public enum EType
    {
        HOMO,
        BI,
        RELATION_CHANGE,
        EXAM,
        INFO,
        LEVELUP,
        VIDEO_END,
        RIVAL,
        VIDEO_RESULT,
        VIDEO_COMMENTS,
        MINI_HISTORIAS,
        MARKET_HOMO,
        MARKET_BI,
        NEW_CARD
    }
    /// <summary>
    /// When true, In pauses the engine and Out resumes it, unless the engine was already paused
    /// when In ran.
    /// </summary>
    public bool StopsTime = false;
    /// <summary>
    /// Set by In and cleared by Out, OutSilent and OnAnimationOutEnded; subclasses check it before
    /// auto-closing so a popup that is already closed isn't closed twice.
    /// </summary>
    public bool isVisible = false;

    /// <summary>
    /// Fields the chosen constructor doesn't set keep their defaults (null, 0, false), except
    /// waitTime, which starts at 8.
    /// </summary>
    public class Data
    {
        public string namenpc;
        public string title;
        public string des;
        public Sprite sprite;
        public DataLevelUpItem[] datalevelupItems;
        public EType type;
        public int fromRelation;
        public int toRelation;
        public bool isIncrease;
        public int mark;
        public int timesWeek;
        public int timeMonth;
        public delegate_Result callbackResult;
        public int level;
        public DAO.Video video;
        public YoutuberController youtuber;
        public string des2;
        public Sprite spriteMarket;
        public string buttonOkText;
        public DAO.Action_card card;
        public string textOK;
        public string textNO;
        public float waitTime = 8;	//Tiempo para cerrar automáticamente

        /// <summary>
        /// One entry in the level-up popup. iconType None with no sprite shows text only. None with
        /// a sprite shows just the sprite. Any other value indexes the level-up popup's sprite
        /// list.
        /// </summary>
        public class DataLevelUpItem
        {
            public enum IconTypes
            {
                Comida,
                Consolas,
                Arcade,
                Ropa,
                Decoracion,
                Ordenadores,
                Clips,
                Cartas,
                Bombillas,
                Talent,
                Skill,
                None
            }
            public Sprite sprite;
            public IconTypes iconType;
            public string sUp;
            public string sDown;
            public int numItems;
            public string extraText;
        }

        public Data(EType _type, DAO.Action_card _card)
        {
            card = _card;
            type = _type;
        }
        /// <summary>
        /// _waitTime sets how long the auto-closing popup stays up; the other constructors leave
        /// the 8-second default.
        /// </summary>
        public Data(string _title, string _message, EType _type, Sprite _sprite, delegate_Result _callback, float _waitTime = 8)
        {
            title = _title;
            des = _message;
            type = _type;
            sprite = _sprite;
            callbackResult = _callback;
            waitTime = _waitTime;
        }
        public Data(string _title, string _message, string _message2, string _stringButtonOk, EType _type, Sprite _sprite, Sprite _spriteMarket, delegate_Result _callback)
        {
            title = _title;
            des = _message;
            des2 = _message2;
            type = _type;
            sprite = _sprite;
            spriteMarket = _spriteMarket;
            callbackResult = _callback;
            buttonOkText = _stringButtonOk;
        }

        public Data(string _title,string _message, EType _type, Sprite _sprite, int _from, int _to, bool _isIncrease, string _namenpc, delegate_Result _callback)
        {
            title = _title;
            des = _message;
            type = _type;
            sprite = _sprite;
            callbackResult = _callback;
            fromRelation = _from;
            toRelation = _to;
            namenpc = _namenpc;
            isIncrease = _isIncrease;
        }
        /// <summary>
        /// Exam-mark popup: the type is always EXAM, whatever the caller wants.
        /// </summary>
        public Data(int _mark, delegate_Result _callback)
        {
            mark = _mark;
            type = EType.EXAM;
            callbackResult = _callback;
        }
        public Data(string _message, EType _type, int _level, DataLevelUpItem[] _data, delegate_Result _callback)
        {
            des = _message;
            type = _type;
            level = _level;
            datalevelupItems = _data;
            callbackResult = _callback;
        }
        public Data(EType _type, DAO.Video vid)
        {
            type = _type;
            video = vid;
        }
        public Data(EType _type, string _title, string _question, string _textOK, string _textNO, Sprite _sprite, delegate_Result _callback)
        {
            type = _type;
            title = _title;
            des = _question;
            textOK = _textOK;
            textNO = _textNO;
            sprite = _sprite;
            callbackResult = _callback;
        }
        /// <summary>
        /// Here the question goes into title, not des.
        /// </summary>
        public Data(EType _type, string _question, string _des, YoutuberController _yout, delegate_Result _callback)
        {
            type = _type;
            title = _question;
            des = _des;
            youtuber = _yout;

            callbackResult = _callback;
        }
    }
    public delegate void delegate_InFinished();
    delegate_InFinished callbackIn;
    public delegate void delegate_OutFinished();
    delegate_OutFinished callbackOut;
    public delegate void delegate_Result(bool ok);
    protected delegate_Result callbackResult;

    float openingTimeScale = 0;

    /// <summary>
    /// Pause state captured by In; Out reads it so a popup opened over an already paused game
    /// doesn't resume the game on close.
    /// </summary>
    bool wasTimeStoppedBefore;
    /// <summary>
    /// Each call replaces the stored callbacks, so reopening a visible popup drops the earlier
    /// ones.
    /// </summary>
    public virtual void In(delegate_InFinished callback = null, delegate_Result _callbackResult = null)
    {
        callbackIn = callback;
        callbackResult = _callbackResult;
        gameObject.SetActive(true);
        isVisible = true;
        if (StopsTime)
        {
            if (Game.instance != null)
            {
                // Read before pause() so it records the state from before this popup opened.
                wasTimeStoppedBefore = Game.instance.GetEngine().game_paused;
                Game.instance.GetEngine().pause();
            }
        }
    }

    public void OutSilent()
    {
        isVisible = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only clears visibility; the object stays active so the out animation can play until
    /// OnAnimationOutEnded deactivates it.
    /// </summary>
    public virtual void Out(delegate_OutFinished callback = null)
    {
        callbackOut = callback;
        isVisible = false;
        if((StopsTime && !wasTimeStoppedBefore))
            if (Game.instance != null)
                Game.instance.GetEngine().resume();
    }
    public void OnAnimationInEnded()
    {
        if (callbackIn != null)
            callbackIn();
    }
    /// <summary>
    /// Deactivates the object first, then runs the callback that was passed to Out, if any.
    /// </summary>
    public void OnAnimationOutEnded()
    {
        isVisible = false;
        gameObject.SetActive(false);
        if (callbackOut != null)
            callbackOut();
    }

}
