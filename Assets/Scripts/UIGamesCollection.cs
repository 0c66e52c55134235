/*
 * Shows the owned game collection with console, genre and rating filters. Awake fills the three
 * dropdowns and the parallel allPlatforms and allGeneres lists, whose first entry, -1, means no
 * filter. FillData reloads owned games capped by the current house's games space, and a coroutine
 * creates or reuses one box per game across frames, then sets initialized; only after that do
 * dropdown changes refilter through UpdateContent. Boxes are cached by game id in gameBoxes and
 * hidden rather than destroyed between refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using DAO;
using DAOData = DAO.ORM;

public class UIGamesCollection : UIGenericScreen, IScrollable
{
	public GameObject videoEntryPrefab;
	public Transform scrollParent;
	public ScrollRectSnap scrollSnap;

	public GameObject loadingBox;
	public GameObject contentBox;

	public Dropdown menuConsoles;
	public Dropdown menuGenere;
	public Dropdown menuRating;

	Dictionary<long, UICollectionGameBox> gameBoxes;
	Gaming_games allGamesOwned;
	public List<int> allPlatforms = new List<int>();
	public List<int> allGeneres = new List<int>();
	public int MaxResults = 20;
	public bool initialized = false;
	public static long MultiplayerGameYoutuberId = -1;
	public static bool MultiplayerGamePending = false;


	////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
        gameBoxes = new Dictionary<long, UICollectionGameBox>();
        

        // One none option object is shared as the first entry of all three menus.
        Dropdown.OptionData option = new Dropdown.OptionData(LocaleManager.getLiteral("none"));
        option.image = null;

        /// Menu consoles
        menuConsoles.captionText.text = LocaleManager.getLiteral("shop_consoles");
        menuConsoles.options = new List<Dropdown.OptionData>();
        menuConsoles.options.Add(option);
        // allPlatforms mirrors menuConsoles.options entry for entry, so the dropdown value indexes
        // it directly.
        allPlatforms.Add(-1);
        Gaming_platforms plts = GamingPlatformDAO.GetPlatformsFromOwned();
        foreach (Gaming_platform p in plts)
        {
            Dropdown.OptionData consoleOption = new Dropdown.OptionData(GamingGameLibraryDAO.getConsoleFullName(p.Name));
            menuConsoles.options.Add(consoleOption);
            allPlatforms.Add((int)p.Id);
        }


        /// Menu genres
        menuGenere.captionText.text = LocaleManager.getLiteral("game_genere");
        menuGenere.options = new List<Dropdown.OptionData>();
        menuGenere.options.Add(option);
        allGeneres.Add(-1);
        foreach (int i in Enum.GetValues(typeof(GamingGameLibraryDAO.GamingGameGenre)))
        {
            // The GamingPlatform genre is skipped in both the menu and allGeneres, keeping them
            // aligned.
            if (i != (int)GamingGameLibraryDAO.GamingGameGenre.GamingPlatform)
            {
                Dropdown.OptionData genreOption = new Dropdown.OptionData(GamingGameLibraryDAO.getGenreName((GamingGameLibraryDAO.GamingGameGenre)i));
                genreOption.image = GamingGameLibraryDAO.GetGenereSprite(i);
                menuGenere.options.Add(genreOption);
                allGeneres.Add((int)i);
            }
        }
        /// Rating
        menuRating.captionText.text = LocaleManager.getLiteral("rating");
        menuRating.options = new List<Dropdown.OptionData>();
        menuRating.options.Add(option);

        // Rating entries are 1 to 5 stars, so the menu value itself is the star count and 0 means
        // any.
        for (int i = 1; i <= 5; i++)
        {
            Dropdown.OptionData ratingOption = new Dropdown.OptionData(LocaleManager.getLiteral("rating_stars", "n", i.ToString()));
            ratingOption.image = null;
            menuRating.options.Add(ratingOption);
        }
    }

    public void OnDropdownUpdateData()
    {
        // Dropdown events before the first full fill are ignored.
        if (initialized)
        {
            UpdateContent();
        }
    }
	////////////////////////////////////////////////////////////////////////////

	protected override void FillData()
	{
		if(Game.instance.loading)
			return;
		
		loadingBox.SetActive(true);
		contentBox.SetActive(false);
		
		// MaxResults is replaced on each fill by the current house's games space.
		MaxResults = HouseData.gamesSpace[Engine.Get().current_house];


		if (gameBoxes != null)
		{
			foreach (UICollectionGameBox box in gameBoxes.Values)
			{
				box.gameObject.SetActive(false);
			}
		}


        // numVideosRelation is passed to every box Init, so it must be set before the coroutine or
        // UpdateContent runs.
        numVideosRelation = ChannelDAO.GetGlobalVideosDone();
        allGamesOwned = GamingGameLibraryDAO.GetOwnedGames(MaxResults);
        StartCoroutine(IterateShelfContent());

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Estanteria);
    }

    Dictionary<KeyValuePair<long, VideoMaker.VideoType>, long> numVideosRelation;
    public IEnumerator IterateShelfContent()
    {
        for (int i = 0; i < allGamesOwned.Count; ++i)
        {
            // Entries past MaxResults are skipped, though the loop still walks them.
            if (i >= MaxResults)
                continue;

            var gg = allGamesOwned[i];

            /// Create or update box
            var box = GetBoxItem(gg.Id);
            // GetBoxItem returns the cached box for a known id, so refills re-Init existing boxes
            // instead of cloning.
            box.Init(this, gg, numVideosRelation);
            box.InitializePhoto();
            if (gameBoxes.ContainsKey(gg.Id) == false)
                gameBoxes.Add(gg.Id, box);

            // One box per frame while loadingBox is shown.
            yield return null;
        }

        loadingBox.SetActive(false);
        contentBox.SetActive(true);

        if (scrollSnap != null)
        {
            scrollSnap.Init();
            scrollSnap.UpdateContent();
            yield return null;
        }

        // From here dropdown changes refilter.
        initialized = true;

        // Waits one frame per box before clearing MultiplayerGamePending.
        foreach (var gbox in gameBoxes.Values)
        {
            yield return null;
        }
        UIGamesCollection.MultiplayerGamePending = false;
    }

    public void UpdateContent()
    {
        foreach (UICollectionGameBox box in gameBoxes.Values)
        {
            box.gameObject.SetActive(false);
        }

        int i = 0;
        foreach (Gaming_game gg in GetFilteredGamesOwned())
        {
            // All matches are counted, but boxes are built only for the first MaxResults.
            if (i < MaxResults)
            {
                UICollectionGameBox uicGameBox = GetBoxItem(gg.Id);
                uicGameBox.Init(this, gg, numVideosRelation);

                if (gameBoxes.ContainsKey(gg.Id) == false)
                    gameBoxes.Add(gg.Id, uicGameBox);
            }
            i++;
        }

        if (scrollSnap != null)
            scrollSnap.UpdateContent();
    }

    public List<Gaming_game> GetFilteredGamesOwned()
    {
        List<Gaming_game> games = new List<Gaming_game>();

        // Platform and genre come from the parallel lists, where -1 disables that filter. Rating
        // compares getNumStarsRating with the menu value, e.g. value 3 keeps only 3-star games.
        int platform = allPlatforms[menuConsoles.value];
        int genre = allGeneres[menuGenere.value];
        int rating = menuRating.value;

        foreach (Gaming_game gg in allGamesOwned)
        {
            if (platform >= 0)
            {
                if (platform != (int)gg.Id_platform)
                {
                    continue;
                }
            }

            if (genre >= 0)
            {
                if (genre != (int)gg.Id_genre)
                {
                    continue;
                }
            }

            if (rating > 0)
            {
                if (rating != GamingGameLibraryDAO.getNumStarsRating(gg.Rating))
                {
                    continue;
                }
            }

            games.Add(gg);
        }
        return games;
    }


    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        FillData();

        if( callback != null )
            callback();
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();
        // Closing resumes the engine and, unless the game is loading, starts the shelf camera's
        // close transition.
        Game.instance.GetEngine().resume();
        if (!Game.instance.loading)
        {
            Game.instance.GetEngine().gamesShelf.StartCloseCameraTransition();
        }
        if ( callback != null )
            callback();
    }
    





    UICollectionGameBox GetBoxItem(long idGame)
    {
        if (gameBoxes.ContainsKey(idGame))
        {
            return gameBoxes[idGame];
        }
        else
        {
            GameObject newItem = Instantiate(videoEntryPrefab, Vector3.zero, Quaternion.identity);
            // New boxes go first among scrollParent's children; callers add them to gameBoxes.
            newItem.transform.SetParent(scrollParent, false);
            newItem.transform.SetAsFirstSibling();

            newItem.SetActive(true);

            return newItem.GetComponent<UICollectionGameBox>();
        }
    }

    public void OnButtonClose()
    {
        // The first queued collection order of player 0 is cancelled by id before closing.
        OrderQueue distractionOrder = Game.instance.player[0].actionQueue.Find((OrderQueue o) => { return o.order == EOrderActions.OA_Collection; });
        if (distractionOrder != null)
        {
            Game.instance.player[0].CancelCurrentAction(distractionOrder.id);
        }
		Out();
    }

    public void ScrollDown()
    {
    }

    public void ScrollUp()
    {
    }

    
    public void OnButtonStore()
    {
        if (Game.instance.player != null &&
                 Game.instance.player.Length > 0 &&
                 Game.instance.player[0] != null &&
                 Game.instance.player[0].currentOrderQueue != null)
        {
            // Player 0's current order is cancelled, and directOpenStore is set before the shop
            // order is queued.
            Game.instance.player[0].CancelCurrentAction();
        }
        Out();
        UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.AmazingOn;
        Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0]));
    }
}
