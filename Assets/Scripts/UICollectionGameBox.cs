/*
 * Drives one card of the games collection: it shows a game's name, date, rating, trend and genre,
 * and lets the player pick a video type and start making a video. The static game details are
 * written only on the first Init; each later Init refreshes trend, talent locks, video counts,
 * platform ownership and the selection state. A box index maps through dropdownRelations to a
 * VideoType, SelectVideoType stores it in videoSelected, and ButtonSelectGame builds a VideoMaker
 * from it. A pending multiplayer game forces the Live_GamingWFriends type and keeps the type panel
 * from opening. ScrollRectSnap shows, hides and closes each card's info panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UICollectionGameBox : MonoBehaviour  
{
    /// <summary>
    /// Assigned only on the first Init; later calls keep this game and ignore their g argument.
    /// </summary>
    DAO.Gaming_game game;
    UIGamesCollection parent;

    public Image caratula;
    public Image consola;
    public Image genero;
    public Text textGenero;
    public Text nombre;
    public Text launchDate;
    public Image[] stars;
    public GameObject[] trend;
    public GameObject info;
    public Text trendValue;
    public Text[] videosText;
    public Button botonCrear;
    public Button botonComprarConsola;
    public Button sellButton;

    public Text dropdownLabel;
    public Dropdown dropdownObjects;

    public GameObject[] starsHovers;
    public GameObject[] tendenciesHovers;
    public GameObject inactiveSelect;
    public GameObject activeSelect;
    bool initialized;
    bool initializedPhoto;

    Dropdown.OptionData preselectedOptionData;

    public GameObject multiInfo;
    bool hasToShowMultiInfo;

    /// <summary>
    /// Maps a box or option index to its VideoType; Init fills indices 0 to 5.
    /// </summary>
    Dictionary<int, VideoMaker.VideoType> dropdownRelations;

    /// <summary>
    /// Copied from UIGamesCollection.MultiplayerGamePending on each Init.
    /// </summary>
    bool MultiplayerForcedVideo;
    VideoMaker.VideoType videoSelected;

    /// <summary>
    /// Maps a (game id, video type) pair to a video count; a missing key reads as 0.
    /// </summary>
    Dictionary<KeyValuePair<long, VideoMaker.VideoType>, long> numVideosRelation;

    //Boxes animations
    [Header("Boxes VideoTypes")]
    public Animator AnimBigBoxx;
    public Button videotypeBut;

    public Button[] boxes;
    public Text[] numberVideos;
    public Image[] lockets;
    public Image[] selecteds;
    public Image imageChosen;
    public Text textChosen;
    public Image[] imageTypes;
    public Text[] textTypes;
    public Text numVideosOfSelected;

    //INIT
    public void Init(UIGamesCollection _parent,DAO.Gaming_game g, Dictionary<KeyValuePair<long, VideoMaker.VideoType>, long> _numVideosRelation)
    {
        this.numVideosRelation = _numVideosRelation;
        this.parent = _parent;
        
        if (initialized == false)
        {
            this.game = g;

            nombre.text = this.game.Name;

            launchDate.text = LocaleManager.formatDate(this.game.Launch_date, "default");

            int numStars = GamingGameLibraryDAO.getNumStarsRating(this.game.Rating);
            // Turns on the first numStars of five stars; for example, 3 lights stars 0 to 2.
            for (int i = 0; i < 5; i++)
            {
                if (i < numStars)
                    stars[i].enabled = true;
                else
                    stars[i].enabled = false;
            }

            foreach (GameObject item in starsHovers)
            {
                item.SetActive(false);
            }

            // The hover matches the star count, and zero stars falls back to the first hover.
            if (numStars > 0)
            {
                starsHovers[numStars - 1].SetActive(true);
            }
            else
            {
                starsHovers[0].SetActive(true);
            }

            consola.sprite = GamingPlatformDAO.GetConsoleLogo(this.game.Id_platform);
            genero.sprite = GamingGameLibraryDAO.GetGenereSprite(this.game.Id_genre);

            textGenero.text = GamingGameLibraryDAO.getGenreName((GamingGameLibraryDAO.GamingGameGenre)this.game.Id_genre);
            info.SetActive(false);

            dropdownRelations = new Dictionary<int, VideoMaker.VideoType>();
            dropdownRelations.Clear();
            dropdownRelations.Add(0, VideoMaker.VideoType.FirstImpressions);
            dropdownRelations.Add(1, VideoMaker.VideoType.Gameplay);
            dropdownRelations.Add(2, VideoMaker.VideoType.Review);
            dropdownRelations.Add(3, VideoMaker.VideoType.Tutorial);
            dropdownRelations.Add(4, VideoMaker.VideoType.Live_GamingWFriends);
            dropdownRelations.Add(5, VideoMaker.VideoType.Proeza);
        }

        initialized = true;
        // Each Init resets the card to unselected, and the create button stays disabled until
        // SelectVideoType runs.
        inactiveSelect.SetActive(true);
        activeSelect.SetActive(false);
        botonCrear.interactable = false;
        
        int currentTendence = GamingGameLibraryDAO.GetCurrentTrending(game,Game.instance.GetEngine().current_day);
        foreach (var item in trend)
        {
            item.SetActive(false);
        }
        // The trend value is offset by one, so -1 maps to element 0 and 0 to element 1.
        // GetCurrentTrending must return at least -1 and less than trend.Length - 1.
        trend[currentTendence + 1].SetActive(true);
        trendValue.text = "" + (int)this.game.Trending_current;

        foreach (var item in tendenciesHovers)
        {
            item.SetActive(false);
        }
        tendenciesHovers[currentTendence + 1].SetActive(true);

        // Must come before ForceMultiplayer, because CheckUnlockeds re-enables the boxes that
        // ForceMultiplayer then disables.
        CheckUnlockeds();

        MultiplayerForcedVideo = UIGamesCollection.MultiplayerGamePending;
        if(MultiplayerForcedVideo)
        {
            ForceMultiplayer();
        }

        // Reads dropdownRelations[i], so numberVideos may hold at most the six mapped indices.
        for (int i = 0; i < numberVideos.Length; i++)
        {
            KeyValuePair<long, VideoMaker.VideoType> keypair = new KeyValuePair<long, VideoMaker.VideoType>(this.game.Id, dropdownRelations[i]);
            long numVideos = numVideosRelation.ContainsKey(keypair) ? numVideosRelation[keypair] : 0;
            numberVideos[i].text = numVideos.ToString();
        }

        List<DAO.Gaming_platforms_owned> platformsOwned = new List<DAO.Gaming_platforms_owned>(GamingPlatformDAO.GetPlatformsOwned().ToArray());
        // Owning the game's platform decides whether the create button or the buy-console button
        // is shown.
        bool unlocked = platformsOwned.Find(o => o.Id_platform == this.game.Id_platform) != null ;

        if(unlocked == false)
        {
            botonComprarConsola.gameObject.SetActive(true);
            botonCrear.gameObject.SetActive(false);
        }
        else
        {
            botonComprarConsola.gameObject.SetActive(false);
            botonCrear.gameObject.SetActive(true);
        }

        HideMultiplayerInfo();

        if(Engine.Get().tutorial.istutorialActive)
        {
            sellButton.interactable = false;
        }
        else{
            sellButton.interactable = true;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Does nothing during the tutorial. It passes the game and cover sprite to UISellItem through
    /// static fields before opening the popup.
    /// </summary>
    public void OpenSellMenu()
    {
        if(Engine.Get().tutorial.istutorialActive)
        { return; }

        CloseScreen();
        UISellItem.wantToSellType = UISellItem.SellType.VideoGame;
        UISellItem.gameToSell = this.game;
        UISellItem.gameImage = caratula.sprite;
        UIController.instance.ShowScreen(UIController.EPopup.SellItem);
    }

    /// <summary>
    /// Opens the video-type panel and disables its button while open; it does nothing when
    /// multiplayer is forced.
    /// </summary>
    public void OpenBox () {
        if (!MultiplayerForcedVideo)
        {
            this.videotypeBut.interactable = false;
            this.AnimBigBoxx.SetTrigger("In");
        }
    }
    public void CloseBox () {
        this.videotypeBut.interactable = true;
        // The Out trigger is sent only when the animator is initialized.
        if(AnimBigBoxx.isInitialized)
            this.AnimBigBoxx.SetTrigger("Out");
    }

    /// <summary>
    /// Locks every box and selects index 4, which maps to Live_GamingWFriends. Because
    /// MultiplayerForcedVideo is set, SelectVideoType enables the create button.
    /// </summary>
    void ForceMultiplayer () {
        for (int i = 0; i < this.boxes.Length; i++)
        {
            boxes[i].interactable = false;
            selecteds[i].gameObject.SetActive(false);
        }
        videoSelected = VideoMaker.VideoType.Live_GamingWFriends;
        selecteds[4].gameObject.SetActive(true);
        SelectVideoType(4);
    }
    
    //Button Close Screen
    public void CloseScreen()
    {
        // Cancels any queued collection order of the first player before closing the parent
        // screen.
        OrderQueue oq_current = Game.instance.player[0].actionQueue.Find(prev => prev.order == EOrderActions.OA_Collection);
        if (oq_current != null)
            Game.instance.player[0].CancelCurrentAction(oq_current.id);

        parent.Out();
    }

    /// <summary>
    /// Resets all boxes to unlocked, then greys out and locks each one whose talent is missing,
    /// using alpha 80. Box 1 (Gameplay) has no talent check, and box 5 (Proeza) is gated by
    /// SpeedRun.
    /// </summary>
    private void CheckUnlockeds () {
        for (int i = 0; i < this.boxes.Length; i++)
        {
            boxes[i].interactable = true;
            this.imageTypes[i].color = new Color32(255, 255, 255, 255);
            selecteds[i].gameObject.SetActive(false);
            lockets[i].gameObject.SetActive(false);
        }
            
        TalentTreeGaming tree = Engine.Get().talentController.gamingTalents;
        if(!tree.GetUnlockedValue(TalentTreeGaming.TalentType.PrimerasImpresiones)){
            boxes[0].interactable = false;
            lockets[0].gameObject.SetActive(true);
            this.imageTypes[0].color = new Color32(255, 255, 255, 80);
        }
        if(!tree.GetUnlockedValue(TalentTreeGaming.TalentType.Review)){
            boxes[2].interactable = false;
            lockets[2].gameObject.SetActive(true);
            this.imageTypes[2].color = new Color32(255, 255, 255, 80);
        }
        if(!tree.GetUnlockedValue(TalentTreeGaming.TalentType.Tutorial)){
            boxes[3].interactable = false;
            lockets[3].gameObject.SetActive(true);
            this.imageTypes[3].color = new Color32(255, 255, 255, 80);
        }
        if(!tree.GetUnlockedValue(TalentTreeGaming.TalentType.LiveGamingFriend)){
            boxes[4].interactable = false;
            lockets[4].gameObject.SetActive(true);
            this.imageTypes[4].color = new Color32(255, 255, 255, 80);   
        }
        if(!tree.GetUnlockedValue(TalentTreeGaming.TalentType.SpeedRun)){
            boxes[5].interactable = false;
            lockets[5].gameObject.SetActive(true);
            this.imageTypes[5].color = new Color32(255, 255, 255, 80);
        }
    }

    /// <summary>
    /// The index addresses boxes, imageTypes, textTypes, selecteds and dropdownRelations together.
    /// </summary>
    public void SelectVideoType (int videoTypeNum)
    {
        for (int i = 0; i < this.selecteds.Length; i++)
            selecteds[i].gameObject.SetActive(false);

        this.imageChosen.sprite = imageTypes[videoTypeNum].sprite;
        // The box's own label text is used as the locale key.
        this.textChosen.text = LocaleManager.getLiteral(textTypes[videoTypeNum].text);
        this.videoSelected = this.dropdownRelations[videoTypeNum];
        selecteds[videoTypeNum].gameObject.SetActive(true);

        KeyValuePair<long, VideoMaker.VideoType> keypair = new KeyValuePair<long, VideoMaker.VideoType>(this.game.Id, this.dropdownRelations[videoTypeNum]);
        long numVideos = numVideosRelation.ContainsKey(keypair) ? numVideosRelation[keypair] : 0;
        this.numVideosOfSelected.text = numVideos.ToString();

        // Choosing the live type without a pending multiplayer game disables create and lets
        // ShowMultiplayerInfo display its hint.
        if (!MultiplayerForcedVideo && this.dropdownRelations[videoTypeNum] == VideoMaker.VideoType.Live_GamingWFriends){
                this.botonCrear.interactable = false;
                hasToShowMultiInfo = true;
        }else{
            this.botonCrear.interactable = true;
            hasToShowMultiInfo = false;
        }

        inactiveSelect.SetActive(false);
        activeSelect.SetActive(true);

        CloseBox();
    }

    /// <summary>
    /// Adds an option only when the talent is unlocked, numbering options consecutively, and
    /// returns the next free number. Dictionary.Add throws if counterOptions is already a key.
    /// </summary>
    int AddVideoTypeIfUnlocked(TalentTreeGaming.TalentType talent, VideoMaker.VideoType video_type, int counterOptions)
    {
        if(Engine.Get().talentController.gamingTalents.GetUnlockedValue(talent))
        {
            KeyValuePair<long, VideoMaker.VideoType> keypair = new KeyValuePair<long, VideoMaker.VideoType>(this.game.Id, video_type);
            int numVideos = numVideosRelation.ContainsKey(keypair) ? (int)numVideosRelation[keypair] : 0;

            Dropdown.OptionData data = new Dropdown.OptionData(LocaleManager.getLiteral(VideoMaker.GetVideoTypeName(video_type)) + " (" + numVideos + ")");
            data.image = null;
            dropdownObjects.options.Add(data);
            dropdownRelations.Add(counterOptions, video_type);
            counterOptions++;

            if (MultiplayerForcedVideo && talent == TalentTreeGaming.TalentType.LiveGamingFriend)
                preselectedOptionData = data;
        }

        return counterOptions;
    }

    public void dropdownValueChanged()
    {
    }

    public void InitializePhoto()
    {
        // Runs once; the flag is set before the cover arrives, so repeat calls don't request it
        // again.
        if (initializedPhoto == true)
            return;

        CaratulaGenerator.Instance.GetCaratulaForGame(this.game, this.caratula, delegate (Texture tex, object data)
        {
            //Eliminate the WEB meta
            Sprite spriteImage = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height - 28), new Vector2(0, 0), 128);
            (data as Image).sprite = spriteImage;
        });
        initializedPhoto = true;

    }

    public void ShowDownBox()
    {
        info.SetActive(true);
    }
    public void HideDownBox()
    {
        info.SetActive(false);
        CloseBox();
    }
    
    public void ButtonSelectGame()
    {
        List<DAO.Gaming_platforms_owned> platformsOwned = GamingPlatformDAO.GetPlatformsOwned();
        bool unlocked = platformsOwned.Find(o => o.Id_platform == this.game.Id_platform) != null;
        // Does nothing unless the game's platform is owned.
        if(!unlocked)
            return;
        
        PlayerStateManager myPlayer = Game.instance.GetPlayerFromId(Game.instance.player[0].id_youtuber_collection);
        YoutuberController playerYoutuberController = myPlayer.youtuber;
        int claimedYoutuberID = Game.instance.player[0].id_youtuber_collection;

        DAO.Channel chanCurrent = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
        // Screens are hidden before the collaborator check, so that early return leaves them
        // hidden.
        UIController.instance.HideAllScreens();
        VideoMaker obj_video_uploader = new VideoMaker(this.videoSelected, (int)chanCurrent.Id, playerYoutuberController.GetID(), this.game);

        obj_video_uploader.collaborator = YoutuberDAO.GetYoutuberController((int)UIGamesCollection.MultiplayerGameYoutuberId);
        // A video with a friend is abandoned when the collaborator isn't present in the scene.
        if(obj_video_uploader.IsWithFriend())
        {
            if(Game.instance.GetPlayerInSceneWithId(obj_video_uploader.collaborator.GetID()) == null)
            {
                obj_video_uploader = null;
                return;
            }
        }
        Game.instance.GetEngine().videoMaker.Add(obj_video_uploader);
        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.EscogeJuego);

        obj_video_uploader.NextStep();

        // When the claimed youtuber is another nonzero id, that player's current action is
        // replaced by a new create-video order that starts at once.
        if(Engine.Get().youtuber.GetID() != claimedYoutuberID && claimedYoutuberID != 0)
        {
            myPlayer.CancelCurrentAction();
            OrderQueue oq = new OrderQueue(EOrderActions.OA_CreateVideo, myPlayer);
            myPlayer.currentOrderQueue = oq;
            myPlayer.CreateVideo();
        }
        else
        {
            // Otherwise any queued or running create-video order and its working video are
            // cancelled first, so that exactly one new order is enqueued.
            OrderQueue oq_create = myPlayer.actionQueue.Find(a => a.order == EOrderActions.OA_CreateVideo);
            if (oq_create != null)
            {
                myPlayer.CancelCurrentAction(oq_create.id);
                Engine.Get().CancelCurrentWorkingVideo(myPlayer.youtuber.GetID());
            }

            if (myPlayer.currentOrderQueue != null && myPlayer.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
            {
                Engine.Get().CancelCurrentWorkingVideo(myPlayer.youtuber.GetID());
                myPlayer.CancelCurrentAction();
            }

            myPlayer.EnqueueAction(new OrderQueue(EOrderActions.OA_CreateVideo, myPlayer));
        }
    }

    public void ButtonBuyConsole()
    {
        // Acts only once ConsolesShop progress is reached; the static store type makes the shop
        // open on consoles.
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ConsolesShop) == true)
        {
            Game.instance.player[0].CancelCurrentAction();

            UIController.instance.HideAllScreens();

            UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Consoles; 

            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0]));
        }
    }

    public void ShowMultiplayerInfo()
    {
        // Shows the hint only after SelectVideoType set the flag.
        if(hasToShowMultiInfo)
        {
            if(!multiInfo.activeSelf)
                multiInfo.SetActive(true);
        }
    }

    public void HideMultiplayerInfo()
    {
        if(multiInfo.activeSelf)
            multiInfo.SetActive(false);
    }
}
