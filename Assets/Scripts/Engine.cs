using System.Collections.Generic;
using UnityEngine;
using DAO;

/// <summary>
/// The running game: the clock (current_day in game days, advanced by Update from Time.deltaTime,
/// the speed factor and the seconds one day lasts), the money and the savegame row, the player's
/// youtuber and the videos being made, and the game's subsystems. Game owns it (Game.GetEngine);
/// when the player leaves for another scene the same engine is carried over in Game.currentEngine
/// and InitEngine sets it up again for that scene.
/// </summary>
public class Engine
{
	public delegate void YoutuberEvent(int youtuberId);
	public delegate void TiredEvent(int youtuberId, bool goBed);

	public static event YoutuberEvent eventVideoCompleted;
	public static event YoutuberEvent eventRestingCompleted;
	public static event YoutuberEvent eventCourseCompleted;
	public static event TiredEvent eventTiredAlert;
	public static event YoutuberEvent eventVideoStateChanged;
	public static event YoutuberEvent eventOnFriendComplete;
	public static event YoutuberEvent eventJobFinished;

	/// <summary>
	/// Real seconds a game day lasts, normally and while time runs fast (work, exams, sleeping,
	/// punishment).
	/// </summary>
	const float kSecondsPerDay = 600f;
	const float kFastSecondsPerDay = 20f;
	const float kStartMoney = 100f;
	const int kRivals = 49;

	static int savegame = 0;
	static Engine lastEngine = null;

	public float current_day = 0f;
	public int current_house = 0;
	/// <summary>
	/// Game days passed in the last Update.
	/// </summary>
	public float delta_time = 0f;
	public float seconds_per_day = kSecondsPerDay;
	public float speed_factor = 1f;
	public bool game_paused = false;
	/// <summary>
	/// The clock stands still while the game goes on (photocall).
	/// </summary>
	public bool isTimePaused = false;
	/// <summary>
	/// Hours worked this week; WeeklyExpenses sets it back to 0.
	/// </summary>
	public float numHoursWork = 0f;
	public string lastSavedTime = string.Empty;

	public DAO.Savegame savegameData;
	public YoutuberController youtuber;
	public int youtuberSelected = -1;

	public List<VideoMaker> videoMaker = new List<VideoMaker>();
	public VideoMaker currentWorkingVideoMaker;
	public VideoMaker pendingWorkingVideoMaker;

	public NPCController npc;
	public TutorialManager tutorial;
	public Narrativa narrativa;
	public ProgressController progress;
	public Courses courses;
	public Collaborators collaborators;
	public DeliverySystem deliverySystem;
	public UnexpectedIntruders unexpectedIntruders;
	public EventController eventController;
	public Events events;
	public GameShelf gamesShelf;
	public LifeObjectivesDAO lifeObjectives;
	public Missions missions;
	public MiniHistorias miniHistorias;
	public AgendaDAO agendaDAO;
	public SocialNetworkDAO socialNetworkDAO;
	public TalentTreeController talentController;
	public SystemNotifications notifications;
	public ObjetivosNarrativa objetivos;
	public WorkData jobs;
	public TechHealth techHealth;

	WeeklyExpenses weeklyExpenses;
	int last_hour = -1;
	int last_day = -1;
	int last_month = -1;
	float hourly_delta = 0f;

	public Engine()
	{
		lastEngine = this;
	}

	public static Engine Get()
	{
		if (Game.instance != null && Game.instance.GetEngine() != null)
			return Game.instance.GetEngine();
		return lastEngine;
	}

	public static int GetSavegame()
	{
		return savegame;
	}

	public static void SetSavegame(int id)
	{
		savegame = id;
	}

	public float Money
	{
		get { return savegameData == null ? 0f : savegameData.Money; }
	}

	#region New game, load, save

	/// <summary>
	/// Builds the subsystems once the database of the savegame is open and the youtuber known.
	/// </summary>
	void CreateSubsystems()
	{
		progress = new ProgressController();
		courses = new Courses();
		collaborators = new Collaborators();
		deliverySystem = new DeliverySystem();
		unexpectedIntruders = new UnexpectedIntruders();
		eventController = new EventController();
		events = new Events();
		lifeObjectives = new LifeObjectivesDAO();
		missions = new Missions();
		miniHistorias = new MiniHistorias();
		agendaDAO = new AgendaDAO(this, current_day);
		socialNetworkDAO = new SocialNetworkDAO();
		talentController = new TalentTreeController();
		notifications = new SystemNotifications();
		objetivos = new ObjetivosNarrativa();
		jobs = new WorkData();
		techHealth = new TechHealth();
		npc = new NPCController();
		narrativa = new Narrativa();
		tutorial = new TutorialManager();
		weeklyExpenses = new WeeklyExpenses();
		Narrativa.Reset();
		FriendData.InitFriendsAll();
		GamingPlatformDAO.ResetPlatforms();
		StoryFactory.ResetFactory();
	}

	/// <summary>
	/// A new savegame in the database just opened: its row, the youtuber made in character
	/// creation with its first channel, the rival youtubers, the game library, the starting PC,
	/// cards and relations.
	/// </summary>
	public void createNewGame(ChannelDAO.ChannelType channelType)
	{
		current_day = 0f;
		current_house = 0;

		// The new save file has no savegame row yet; this one also records the database version.
		savegameData = new DAO.Savegame();
		savegameData.Db_version = SqliteDatabase.DBVersion;
		savegameData.House = 0;
		savegameData.Money = kStartMoney;
		savegameData.Current_date = 0f;
		savegameData.Save_date = System.DateTime.Now.ToString("s");
		savegameData.Tutorial = string.Empty;
		savegameData.Unpayed = 0;
		savegameData.Arrow_times = 0;
		savegameData.Id_archienemigo = 0;
		savegameData.Save();
		SetSavegame((int)savegameData.Id);
		Game.slotToSave = (int)savegameData.Id;

		youtuber = Game.createdYoutuber;
		youtuber.Save();
		youtuberSelected = youtuber.GetID();
		ChannelDAO.createChannel(channelType, MarketData.MarketLanguages.English, youtuber.GetID(), Game.newChannelName);
		youtuber.currentChannelIndex = (int)channelType;

		CreateRivals();
		CreateSubsystems();

		GamingGameLibraryDAO.createLibrary(this, savegame);
		TechnologyDAO.AddPurchaseBasicPC(0);
		GamingPlatformDAO.PurchaseConsoleImmeadiate((int)GamingPlatformDAO.GamingPlatform.PC, 0);
		CardsDAO.createDefaultCards(savegame);
		// Everyone starts unknown but for a few acquaintances and friends, who also follow the
		// player on the social network.
		FriendData.CreateInitialRelations();
		FriendData.CreateRandomRelations(3, FriendData.EFriendRelation.Someone);
		FriendData.CreateRandomRelations(2, FriendData.EFriendRelation.Friend);
		StoryFactory.InitFactory();
		// The first exam of the first house; the next ones are set when each is marked.
		ExamDAO.ScheduleNewExam(this, current_day);
	}

	/// <summary>
	/// Rival youtubers with a random look, skills, experience and one channel each.
	/// </summary>
	void CreateRivals()
	{
		System.Array types = System.Enum.GetValues(typeof(ChannelDAO.ChannelType));
		for (int i = 0; i < kRivals; i++)
		{
			AvatarData.ESex sex = Random.Range(0, 2) == 0 ? AvatarData.ESex.Male : AvatarData.ESex.Female;
			DAO.Youtuber y = new DAO.Youtuber();
			y.Id_savegame = savegame;
			y.Name = YoutuberController.GetRandomName(sex);
			y.Sex = (long)sex;
			y.Player_controlled = 1;
			y.Is_professional = Random.Range(0, 3) == 0 ? 1 : 0;
			y.Energy = 100f;
			y.Hunger = 100f;
			y.Motivation = 100f;
			y.Social_life = 100f;
			y.Voice_type = sex == AvatarData.ESex.Female ? 2 : 1;
			// A professional starts further on; its experience, all from its one channel, places
			// it on the level curve.
			int level = Random.Range(1, 6) + (int)y.Is_professional * Random.Range(3, 10);
			ChannelDAO.ChannelType type = (ChannelDAO.ChannelType)types.GetValue(Random.Range(0, types.Length));
			y.Main_exp = 0;
			YoutuberController.incYoutuberChannelExperience(y, type, YoutuberController.getExperienciePerLevel(level) * 100L);
			YoutuberController.UpdateYoutuberMainLevel(y);
			y.Scripting = Random.Range(1f, 3f) * level;
			y.Acting = Random.Range(1f, 3f) * level;
			y.Editing = Random.Range(1f, 3f) * level;
			y.Sound = Random.Range(1f, 3f) * level;
			y.Effects = Random.Range(1f, 3f) * level;
			y.Save();

			AvataDataDAO.InsertMultipleAvatarPieces(AvataDataDAO.CreateRandom(y));
			ChannelDAO.createChannel(type, MarketData.MarketLanguages.English, y.Id, ChannelDAO.GetRandomChannelName(y, type), Random.Range(1, 2 + level));
		}
	}

	/// <summary>
	/// Loads the savegame row of the slot (the database already open), its youtuber and its
	/// unfinished videos, and sets the engine up for the scene.
	/// </summary>
	public void load(int slot)
	{
		Savegames sgs = new Savegames();
		sgs.GetBySqlStatement("select * from savegame where id={0}", slot);
		if (sgs.Count == 0)
			sgs.GetAll();
		savegameData = sgs[0];
		SetSavegame((int)savegameData.Id);

		current_day = savegameData.Current_date;
		current_house = (int)savegameData.House;

		DAO.Youtuber me = YoutuberDAO.GetYoutuberPlayer();
		youtuber = YoutuberDAO.GetYoutuberController(me.Id);
		youtuberSelected = youtuber.GetID();

		CreateSubsystems();
		// The videos find their channel among the ones InitEngine reads.
		InitEngine();

		videoMaker.Clear();
		Videos videos = new Videos();
		videos.GetBySqlStatement("select * from video where id_savegame={0} and status>{1} and status<{2}", savegame, (int)VideoMaker.EState.Editing, (int)VideoMaker.EState.Finish);
		foreach (Video v in videos)
		{
			VideoMaker vm = new VideoMaker();
			vm.Load(v, current_day);
			videoMaker.Add(vm);
		}
	}

	/// <summary>
	/// Sets the engine up for the scene just loaded: reloads what each subsystem keeps from the
	/// database and finds the scene's shelf.
	/// </summary>
	public void InitEngine()
	{
		isTimePaused = false;
		speed_factor = 1f;
		seconds_per_day = kSecondsPerDay;
		if (youtuber != null)
		{
			youtuberSelected = youtuber.GetID();
			youtuber.SetOffsetAttributes();
		}

		gamesShelf = Object.FindObjectOfType<GameShelf>();

		ChannelDAO.Init();
		CardsDAO.InitUnread();
		ExamDAO.Init();
		CastigDAO.Init();
		courses.ReUpdate();
		narrativa.Init();
		agendaDAO.Init();
		deliverySystem.Init();
		deliverySystem.SetDailyDeliveries();
		unexpectedIntruders.Init();
		events.Initialize();
		lifeObjectives.Init();
		notifications.Init();
		miniHistorias.Init();
		talentController.loadGamingTalents();
		socialNetworkDAO.RechargeFriends();
		socialNetworkDAO.RechargeMessages();

		last_hour = Mathf.FloorToInt(current_day * 24f);
		last_day = Mathf.FloorToInt(current_day);
		last_month = LocaleManager.getDateTime(current_day).Month;
		hourly_delta = 0f;

		tutorial.Init();
	}

	/// <summary>
	/// Writes the savegame row, the youtuber, the channels, the videos and the course progress.
	/// </summary>
	public void save()
	{
		if (savegameData == null)
			return;
		savegameData.Current_date = current_day;
		savegameData.House = current_house;
		if (!string.IsNullOrEmpty(lastSavedTime))
			savegameData.Save_date = lastSavedTime;
		savegameData.Save();
		if (youtuber != null)
			youtuber.Save();
		if (collaborators != null)
		{
			foreach (YoutuberController c in collaborators.Get())
			{
				if (c != null && c != youtuber)
					c.Save();
			}
		}
		ChannelDAO.Save();
		SaveVideos();
		if (courses != null && Game.instance != null && Game.instance.player != null)
			courses.Save();
	}

	public void SaveVideos()
	{
		foreach (VideoMaker v in videoMaker)
		{
			if (v != null)
				v.Save();
		}
	}

	#endregion

	#region Clock

	public void pause()
	{
		game_paused = true;
		if (Game.instance != null)
			Game.instance.Pause();
	}

	public void resume()
	{
		game_paused = false;
		if (Game.instance != null)
			Game.instance.Resum();
	}

	/// <summary>
	/// Time runs fast while the selected youtuber is away working, at an exam, making a video
	/// outside, sleeping or waiting for the PC back.
	/// </summary>
	bool IsTimeLapse()
	{
		YoutuberController y = GetSelectedYoutuber();
		if (y == null)
			return false;
		return y.action == YoutuberController.YoutuberAction.DoingJob
			|| y.action == YoutuberController.YoutuberAction.Exam
			|| y.action == YoutuberController.YoutuberAction.VideoOutside
			|| y.action == YoutuberController.YoutuberAction.WaitingForPC
			|| y.action == YoutuberController.YoutuberAction.Resting;
	}

	/// <summary>
	/// One frame of game time (Game.Update calls it once loaded).
	/// </summary>
	public void Update()
	{
		seconds_per_day = IsTimeLapse() ? kFastSecondsPerDay : kSecondsPerDay;
		if (game_paused || isTimePaused)
			delta_time = 0f;
		else
			delta_time = Time.deltaTime * speed_factor / seconds_per_day;
		current_day += delta_time;
		hourly_delta += delta_time;

		// When the party's time runs out the guests leave, or the player comes home from the
		// party place.
		bool partyRunning = youtuber != null && youtuber.partyRemainingTime > 0f;
		UpdateYoutubers();
		if (partyRunning && youtuber.partyRemainingTime <= 0f && Game.instance != null)
		{
			if (Game.instance.isPartyOutside)
				Game.instance.OnPartyOutsideFinished();
			else if (Game.instance.isParty)
				Game.instance.DismissFriendsParty();
		}
		UpdateVideos();

		ChannelDAO.updateSubscribersStatus(savegame, youtuber.GetID(), delta_time);
		ChannelDAO.updateChannelsStats();

		if (Loader.IsInHouse())
		{
			deliverySystem.Update();
			unexpectedIntruders.Update();
			ExamDAO.Update(current_day);
			CastigDAO.Update(current_day);
		}
		events.Update();
		miniHistorias.Update();
		tutorial.Update();
		StoryFactory.CheckCreateNewHistories(current_day);

		// The month's expenses are taken when there is money for them; a shortfall is counted by
		// WeeklyExpenses itself.
		float expenses = weeklyExpenses.Update(current_day, current_house);
		if (expenses > 0f && expenses <= Money)
			SpendWithoutCheck(expenses);

		int hour = Mathf.FloorToInt(current_day * 24f);
		if (hour != last_hour)
		{
			last_hour = hour;
			OnNewHour();
		}
		int day = Mathf.FloorToInt(current_day);
		if (day != last_day)
		{
			last_day = day;
			OnNewDay();
		}
	}

	void UpdateYoutubers()
	{
		List<YoutuberController> updated = new List<YoutuberController>();
		if (youtuber != null)
		{
			youtuber.Update(delta_time);
			updated.Add(youtuber);
		}
		if (Game.instance == null || Game.instance.player == null)
			return;
		foreach (PlayerStateManager p in Game.instance.player)
		{
			if (p == null || p.youtuber == null || updated.Contains(p.youtuber))
				continue;
			p.youtuber.Update(delta_time);
			updated.Add(p.youtuber);
		}
	}

	/// <summary>
	/// Videos render and upload with each frame; published videos gather views once a game hour,
	/// with the hour's time (they count views and subscribers in whole numbers, which a frame's
	/// share never reaches). A video that has reached Finish leaves the list.
	/// </summary>
	void UpdateVideos()
	{
		bool newHour = Mathf.FloorToInt(current_day * 24f) != last_hour;
		for (int i = videoMaker.Count - 1; i >= 0; i--)
		{
			VideoMaker v = videoMaker[i];
			if (v == null)
			{
				videoMaker.RemoveAt(i);
				continue;
			}
			v.UpdateVideo(delta_time, GetControllerInScene(v.data.Id_youtuber));
			if (v.status != VideoMaker.EState.Published)
				v.UpdateCurrentState(current_day, delta_time);
			else if (newHour)
				v.UpdateCurrentState(current_day, hourly_delta);
			if (v.status == VideoMaker.EState.Finish)
			{
				videoMaker.RemoveAt(i);
				if (currentWorkingVideoMaker == v)
					currentWorkingVideoMaker = null;
				if (pendingWorkingVideoMaker == v)
					pendingWorkingVideoMaker = null;
				if (eventVideoCompleted != null)
					eventVideoCompleted((int)v.data.Id_youtuber);
			}
		}
	}

	void OnNewHour()
	{
		agendaDAO.HourlyUpdate();
		socialNetworkDAO.HourlyUpdate();
		npc.HourlyUpdate();
		notifications.AddLaunchGameNotifications();
		GamingGameLibraryDAO.Update(current_day, Mathf.FloorToInt(current_day), savegame, hourly_delta);
		hourly_delta = 0f;
	}

	void OnNewDay()
	{
		npc.DailyUpdate();
		narrativa.CheckNewDay();
		FriendData.DailyDecreaseRelation();
		ChannelDAO.UpdateDailyChannelStats();
		events.CheckNewEventTypes();
		NetworkDAO.DeleteBanneds();
		// Preordered games that came out are sent, then the day's deliveries are listed.
		GamingGamesOwnedDAO.UpdateOwneds();
		deliverySystem.SetDailyDeliveries();

		// Rival channels grow on their own.
		Channels rivals = new Channels();
		rivals.GetBySqlStatement("select * from channel where id_savegame={0} and id_youtuber!={1}", savegame, youtuber.GetID());
		foreach (Channel c in rivals)
			ChannelDAO.updateAIChannel(c, current_day);

		int month = LocaleManager.getDateTime(current_day).Month;
		if (month != last_month)
		{
			last_month = month;
			NetworkDAO.ResetMonthlyStats();
		}
	}

	#endregion

	#region Events

	public void OnVideoStateChanged(int youtuberId)
	{
		if (eventVideoStateChanged != null)
			eventVideoStateChanged(youtuberId);
	}

	public void OnCourseComplete(int youtuberId)
	{
		if (eventCourseCompleted != null)
			eventCourseCompleted(youtuberId);
	}

	public void OnJobFinished(int youtuberId)
	{
		if (eventJobFinished != null)
			eventJobFinished(youtuberId);
	}

	public static void FireRestingCompleted(int youtuberId)
	{
		if (eventRestingCompleted != null)
			eventRestingCompleted(youtuberId);
	}

	public static void FireTiredAlert(int youtuberId, bool goBed)
	{
		if (eventTiredAlert != null)
			eventTiredAlert(youtuberId, goBed);
	}

	public static void FireFriendComplete(int youtuberId)
	{
		if (eventOnFriendComplete != null)
			eventOnFriendComplete(youtuberId);
	}

	#endregion

	#region Youtubers

	YoutuberController GetControllerInScene(long youtuberId)
	{
		if (youtuber != null && youtuber.GetID() == youtuberId)
			return youtuber;
		if (Game.instance != null && Game.instance.player != null)
		{
			foreach (PlayerStateManager p in Game.instance.player)
			{
				if (p != null && p.youtuber != null && p.youtuber.GetID() == youtuberId)
					return p.youtuber;
			}
		}
		return null;
	}

	public void SelectYoutuber(int youtuberId)
	{
		youtuberSelected = youtuberId;
		Game.FireYoutuberChangedEvent();
	}

	/// <summary>
	/// Selects the youtuber at that place of the house's players (0 is the player).
	/// </summary>
	public void SelectYoutuberAt(int index)
	{
		if (Game.instance != null && Game.instance.player != null && index >= 0 && index < Game.instance.player.Length && Game.instance.player[index] != null)
			SelectYoutuber(Game.instance.player[index].youtuberID);
		else if (youtuber != null)
			SelectYoutuber(youtuber.GetID());
	}

	public YoutuberController GetSelectedYoutuber()
	{
		YoutuberController y = GetControllerInScene(youtuberSelected);
		return y != null ? y : youtuber;
	}

	/// <summary>
	/// Objects and people can be clicked for the selected youtuber only while it is in the house
	/// and free: not away (work, exam, video outside), not punished, not at a party.
	/// </summary>
	public bool IsSelectedYoutuberInteractable()
	{
		if (Game.instance == null || Game.instance.loading)
			return false;
		YoutuberController y = GetSelectedYoutuber();
		if (y == null)
			return false;
		return y.action != YoutuberController.YoutuberAction.DoingJob
			&& y.action != YoutuberController.YoutuberAction.Exam
			&& y.action != YoutuberController.YoutuberAction.VideoOutside
			&& y.action != YoutuberController.YoutuberAction.WaitingForPC
			&& y.action != YoutuberController.YoutuberAction.EventParty;
	}

	#endregion

	#region Videos

	static bool IsWorking(VideoMaker v)
	{
		return v != null && (!VideoMaker.IsVideoPublished(v) || v.status == VideoMaker.EState.Pending);
	}

	/// <summary>
	/// The video the youtuber is making (not yet published, or made and waiting to be published),
	/// or null.
	/// </summary>
	public VideoMaker GetCurrentWorkingVideo(long youtuberId)
	{
		return videoMaker.FindLast(v => IsWorking(v) && v.data.Id_youtuber == youtuberId);
	}

	public VideoMaker GetMyYoutuberWorkingVideo()
	{
		return youtuber == null ? null : GetCurrentWorkingVideo(youtuber.GetID());
	}

	public VideoMaker GetVideoInProgressByID(long videoId)
	{
		return videoMaker.Find(v => v != null && v.data.Id == videoId);
	}

	/// <summary>
	/// Whether a video that is not a collaborator's automatic one is being thought, recorded or
	/// edited.
	/// </summary>
	public bool IsManualVideoInProgress()
	{
		return videoMaker.Exists(v => v != null && v.data.Automatic == 0 && !VideoMaker.CanCreateNewVideo(v.status));
	}

	/// <summary>
	/// Drops the video the youtuber is making; its youtuber stops working on it.
	/// </summary>
	public void CancelCurrentWorkingVideo(long youtuberId)
	{
		VideoMaker v = GetCurrentWorkingVideo(youtuberId);
		if (v == null)
			return;
		videoMaker.Remove(v);
		if (currentWorkingVideoMaker == v)
			currentWorkingVideoMaker = null;
		if (pendingWorkingVideoMaker == v)
			pendingWorkingVideoMaker = null;
		YoutuberController y = GetControllerInScene(youtuberId);
		if (y != null)
		{
			if (y.action == YoutuberController.YoutuberAction.Thinking || y.action == YoutuberController.YoutuberAction.Recording || y.action == YoutuberController.YoutuberAction.Editing)
				y.setAction(YoutuberController.YoutuberAction.Idle);
			y.SetFutureAction(YoutuberController.YoutuberAction.Idle);
		}
	}

	/// <summary>
	/// Drops every unpublished video of the youtuber; published ones keep gathering views.
	/// </summary>
	public void RemoveAllVideosInProgress(long youtuberId)
	{
		videoMaker.RemoveAll(v => v != null && !VideoMaker.IsVideoPublished(v) && v.data.Id_youtuber == youtuberId);
	}

	#endregion

	#region Money and purchases

	public void AddMoney(float money)
	{
		if (savegameData == null)
			return;
		savegameData.Money += money;
	}

	/// <summary>
	/// Takes the money if there is enough; false (and nothing taken) otherwise.
	/// </summary>
	public bool SpendMoney(float money)
	{
		if (savegameData == null || money > Money)
			return false;
		savegameData.Money -= money;
		return true;
	}

	public void SpendWithoutCheck(float money)
	{
		if (savegameData != null)
			savegameData.Money -= money;
	}

	/// <summary>
	/// Shop prices with the life objectives' shop perk applied, as the shops show them.
	/// </summary>
	float ShopPrice(float price)
	{
		return price * (1f + lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices));
	}

	float DeliveryDay()
	{
		return current_day + deliverySystem.GetDeliveryTime();
	}

	public bool PurchaseBasicPC(int group, float price)
	{
		if (!SpendMoney(price))
			return false;
		TechnologyDAO.AddPurchaseBasicPC(group);
		return true;
	}

	public void PurchaseCloth(DAO.Cloth_item cloth)
	{
		if (SpendMoney(ShopPrice(cloth.Price)))
			ClothDAO.AddPurchaseCloth((int)cloth.Id);
	}

	public void PurchaseCourse(DAO.Course course)
	{
		SpendMoney(ShopPrice(course.Price));
	}

	/// <summary>
	/// Bought (or given, when free) decoration arrives as a package.
	/// </summary>
	public void PurchaseDecoration(DAO.Decoration_item deco, bool free)
	{
		if (!free && !SpendMoney(ShopPrice(deco.Price)))
			return;
		DecorationDAO.AddOwned((DecorationDAO.TYPE)(int)deco.Id, StoreDAO.PuchaseState.Delivering);
		DeliveryDataDAO.AddDecoDelivery((int)deco.Id, DeliveryDay());
		deliverySystem.SetDailyDeliveries();
	}

	public void PurchaseFood(FoodData.TYPE type, int quantity)
	{
		DAO.Food_data food = FoodDAO.GetFood(type);
		if (food != null && SpendMoney(ShopPrice(food.Price) * quantity))
			FoodDAO.AddPurchaseFood(food, quantity);
	}

	/// <summary>
	/// A present: a piece of clothing not owned yet, or null when there is none.
	/// </summary>
	public DAO.Cloth_item PurchaseRandomCloth()
	{
		DAO.Cloth_item cloth = ClothDAO.GetRandomClothItemNotOwned((long)youtuber.avatar.sex);
		if (cloth != null)
			ClothDAO.AddPurchaseCloth((int)cloth.Id);
		return cloth;
	}

	public DAO.Decoration_item PurchaseRandomDecoration()
	{
		DAO.Decoration_item deco = DecorationDAO.GetRandomDecorationItemNotOwned();
		if (deco != null)
			PurchaseDecoration(deco, true);
		return deco;
	}

	public void PurchaseTech(DAO.Technology_item tech, int group)
	{
		if (!SpendMoney(ShopPrice(tech.Price)))
			return;
		TechnologyDAO.AddPurchaseTech((int)tech.Id, group, StoreDAO.PuchaseState.Delivering);
		DeliveryDataDAO.AddTechDelivery((int)tech.Id, group, DeliveryDay());
		deliverySystem.SetDailyDeliveries();
	}

	public void purchaseConsole(GamingPlatformDAO.GamingPlatform platform, int offPercent)
	{
		DAO.Gaming_platform p = new DAO.Gaming_platform((long)platform);
		if (!SpendMoney(ShopPrice(p.Price) * (100 - offPercent) / 100f))
			return;
		GamingPlatformDAO.PurchaseConsole((int)platform, 0);
		DeliveryDataDAO.AddConsoleDelivery(p, 0, DeliveryDay());
		deliverySystem.SetDailyDeliveries();
	}

	/// <summary>
	/// Games cost their edition price with the shop perk, less the OffPrice talent's discount, as
	/// the game shop shows it.
	/// </summary>
	public void purchaseGame(DAO.Gaming_game game)
	{
		float mult = 1f + lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
		if (talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.OffPrice))
			mult -= talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.OffPrice) / 100f;
		if (!SpendMoney(GamingGameLibraryDAO.GetEditionPrice(game) * mult))
			return;
		GamingGamesOwnedDAO.AddPurchasedGame((int)game.Id, StoreDAO.PuchaseState.Delivering);
		DeliveryDataDAO.AddGameDelivery(game, DeliveryDay());
		missions.SetProgressByObjective("mis_buy_game", 1);
	}

	/// <summary>
	/// The package being opened becomes owned.
	/// </summary>
	public void CompleteDeco(int id_deco)
	{
		DecorationDAO.SetDecoState(id_deco, StoreDAO.PuchaseState.Purchased);
		Game.instance.itemsAssigner.ReUpdateDecoration();
	}

	public void CompleteTech(int group)
	{
		DeliverySystem.Item item = deliverySystem.currentItem;
		TechnologyDAO.SetTechOwnedState(item.referenceDataTech, StoreDAO.PuchaseState.Purchased, item.referenceDataTechGroup);
		TechnologyDAO.SetActive(new DAO.Technology_item(item.referenceDataTech), item.referenceDataTechGroup);
		Game.instance.itemsAssigner.ReUpdateComputer();
	}

	public void CompleteConsole()
	{
		DeliverySystem.Item item = deliverySystem.currentItem;
		GamingPlatformDAO.SetConsoleCompleted((int)item.referenceDataConsole, item.referenceConsoleGroup);
	}

	public void CompleteGame()
	{
		GamingGamesOwnedDAO.setGameOwnedState(deliverySystem.currentItem.referenceDataGame, StoreDAO.PuchaseState.Purchased);
	}

	/// <summary>
	/// Eats one of the food: the youtuber at the freezer eats it over a few seconds, anyone else
	/// at once. A food that is not endless is used up from the owned ones.
	/// </summary>
	public void EatFood(DAO.Food_data food, PlayerStateManager psm = null)
	{
		if (food == null)
			return;
		if (psm == null && Game.instance != null)
			psm = Game.instance.GetSelectedPlayerStateManager();

		if (food.Endless == 0)
		{
			DAO.Food_owned owned = FoodDAO.GetOwned((FoodData.TYPE)(int)food.Type);
			if (owned != null && owned.Quantity > 0)
			{
				owned.Quantity--;
				owned.Save();
			}
		}

		PlayerUseFreezerState freezer = psm == null ? null : psm.currentState as PlayerUseFreezerState;
		if (freezer != null)
		{
			freezer.totalHungerReward = food.Hunger_reward;
			freezer.totalMotivationReward = food.Motivation;
			freezer.StartIncrement();
			psm.AnimatorSetTrigger("freezer_in");
		}
		else
		{
			YoutuberController y = psm != null && psm.youtuber != null ? psm.youtuber : youtuber;
			y.Eat(food.Hunger_reward);
			y.motivationIncrease(food.Motivation);
		}
	}

	#endregion
}
