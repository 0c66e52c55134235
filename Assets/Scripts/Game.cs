/*
 * Builds and runs one game scene, then handles the engine's gameplay events in it. Initialize
 * resets the per-scene lists and flags and starts cUpdate, a coroutine that loads in stages across
 * frames. It first finds the scene components, then reuses the engine handed over in
 * currentEngine, creates a new save database, or loads slotToLoad. After that it spawns the
 * player, sets floor visibility and ghost PCs, and raises eventUIShouldInit and
 * eventLoadingCompleted. Once loaded is true, Update drives the engine every frame, and the static
 * Engine events subscribed in OnEnable reset player actions and save. The rest spawns friends and
 * intruders into the friends list and decides object use through order targets and per-group
 * queues.
 */
using HighlightingSystem;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class defining the game handler and control variables
/// </summary>
public class Game : MonoBehaviour {

	#region Public Delegates

	/// <summary>
	/// Extra filter for GetCloser, applied after the exact type match; returning false drops that
	/// object from the candidates.
	/// </summary>
	public delegate bool GetCloser_ExtraQuery(TObject obj);

	/// <summary>
	/// Passed to SpawnPlayer and its helpers, which call it with the spawned or reused
	/// PlayerStateManager after its AI is attached.
	/// </summary>
	public delegate void OnPlayerSpawned(PlayerStateManager m);

	/// <summary>
	/// Stored on a ghost's TBasicPCBuyer by EnablePositionObjectChooser and called with the data
	/// object given there; CreateGhostPCBasic passes the zone number, which its callback casts back
	/// to int.
	/// </summary>
	public delegate void OnPositionChose(object data);

	#endregion Public Delegates

	#region Public Fields

	/// <summary>
	/// The friends present in the game scene
	/// </summary>
	public List<PlayerStateManager> friends = null;

	/// <summary>
	/// Set by SpawnMom. cSetUpIntruder checks it to choose between spawning a new mom and swapping
	/// the AI on the one already in the scene.
	/// </summary>
	public PlayerStateManager momReference;
	/// <summary>
	/// Both of these are taken as the last entry of friends once the spawn coroutine in
	/// cAppearCompanion or cAppearLover has finished.
	/// </summary>
	public PlayerStateManager companionReference;
	public PlayerStateManager loverReference;

	/// <summary>
	/// The players present in the game scene
	/// </summary>
	public PlayerStateManager[] player = null;

	/// <summary>
	/// The game objects per floor
	/// </summary>
	public List<ObjectFloor> floorObjects = new List<ObjectFloor>();

	/// <summary>
	/// The current active floor
	/// </summary>
	public int currentActiveFloor = 0;

	/// <summary>
	/// The layer mask of the walls for the wall shooter
	/// </summary>
	public LayerMask wallShooterLayerMask;

	/// <summary>
	/// The number of the house. 0 Mr. Foundation. 1 Mr Worm, 2 Miss Sweety, 3 Mr Jones
	/// </summary>
	public int num_house;

	/// <summary>
	/// Is there somebody in a party?
	/// </summary>
	public bool isParty = false;

	/// <summary>
	/// Is there somebody in a party outside?
	/// </summary>
	public bool isPartyOutside = false;

	/// <summary>
	/// A reference to the main door of the house
	/// </summary>
	[HideInInspector]
	public Door door;

	/// <summary>
	/// A reference to all the TObjects on the current scene
	/// </summary>
	public List<TObject> tObjects = null;

	[HideInInspector]
	public GenerateYoutubers youtubeGen;

	public Shader myShader = null;
	public Shader myShaderDoubleSided = null;

	/// <summary>
	/// A reference to the Game engine
	/// </summary>
	private Engine engine;

	/// <summary>
	/// Returns the instance to the Game engine
	/// </summary>
	public Engine GetEngine() {
		return engine;
	}
	public void SetEngine(Engine _new) {
		engine = _new;
	}
	/// <summary>
	/// Is the game initializing? The game should handle lack of other script inizialitations
	/// </summary>
	public bool loading = false;

	/// <summary>
	/// Is everything loaded?
	/// </summary>
	public bool loaded = false;

	[HideInInspector]
	public AssetsLoader assets;

	/// <summary>
	/// Highest group number found among TComputer objects at the end of loading; the zone loop then
	/// runs from 0 to this value inclusive.
	/// </summary>
	[HideInInspector]
	public int numberOfZones = 0;

     private static Game _instance;
     /// <summary>
     /// Resolved lazily with FindObjectOfType when nothing is cached yet; Awake only stores itself
     /// if the cache is still empty, so the first Game cached is the one kept.
     /// </summary>
     public static Game instance
     {
        get
         {
           if(_instance == null)
            {
              _instance = FindObjectOfType<Game>();
            }
           return _instance;
         }   
     }
	/// <summary>
	/// Initialize replaces this list. AddPausableElement skips duplicates, Pause and Resum skip
	/// null entries, and cDismissFriendsParty takes leaving friends out of it.
	/// </summary>
	public List<IPausable> pausableElements = new List<IPausable>();

	[HideInInspector]
	public ActionPositions actionPositions;

	[HideInInspector]
	public CameraControllers cameras;

	[HideInInspector]
	public ItemsAssigner itemsAssigner;

	[HideInInspector]
	public Place place;

	[HideInInspector]
	public BoxPresent box;

	[HideInInspector]
	public List<PlayerSpawn> spawns;

	/// <summary>
	/// Static so it outlives a scene load: OnPlayerExitDoor stores the running engine here before
	/// Loader.LoadScene, and cUpdate in the next scene adopts it and clears the field.
	/// </summary>
	public static Engine currentEngine = null;

	/// <summary>
	/// createdYoutuber and newChannelName name the new save database when a game starts with
	/// slotToLoad at -1; -1 is the new-game marker checked by cUpdate, and slotToSave is the slot
	/// every Save call writes to.
	/// </summary>
	public static YoutuberController createdYoutuber = null;
	public static string newChannelName = string.Empty;
	public static int slotToLoad = -1;
	public static int slotToSave = 0;
	
	/// <summary>
	/// Created on first use by EnablePositionObjectChooser; destroyed ghosts stay in the list as
	/// objects that compare equal to null.
	/// </summary>
	public List<GameObject> ghosts = null;

	public GameObject prefabPlayer = null;
	public GameObject prefabMom = null;
	public GameObject prefabChacha = null;
	public GameObject prefabTechnician = null;
	public GameObject prefabArrow = null;
	/// <summary>
	/// The Engine events are static, so each handler added here has to be removed in OnDisable, or
	/// a disabled Game would keep receiving them.
	/// </summary>
	void OnEnable() {
		
		Engine.eventVideoCompleted      += OnVideoFinished;
		Engine.eventRestingCompleted    += OnRestingComplete;
		Engine.eventCourseCompleted     += OnCourseComplete;
		Engine.eventTiredAlert          += OnTiredAlert;
		Engine.eventVideoStateChanged   += OnVideoStateChanged;
		Engine.eventOnFriendComplete    += OnCompleteSomething;
		Engine.eventJobFinished			+= OnJobFinished;
	}
	void OnDisable() {
		
		Engine.eventVideoCompleted      -= OnVideoFinished;
		Engine.eventRestingCompleted    -= OnRestingComplete;
		Engine.eventCourseCompleted     -= OnCourseComplete;
		Engine.eventTiredAlert          -= OnTiredAlert;
		Engine.eventVideoStateChanged   -= OnVideoStateChanged;
		Engine.eventOnFriendComplete    -= OnCompleteSomething;
		Engine.eventJobFinished			-= OnJobFinished;
	}

	/// <summary>
	/// Only fills the static cache when it is empty, so a second Game awakening later does not
	/// replace the first.
	/// </summary>
	void Awake() {
		if (_instance == null)
			_instance = this;
		AudioListenerFollower.instance.CleanOtherListeners();
	}
	/// <summary>
	/// Inits the game. It should be called after the Game object is created (and all scripts are run).
	/// If not, waits until all other scripts are initalized
	/// </summary>
	public void Initialize() {
		// A load already in progress makes this a no-op, so cUpdate is not restarted halfway. The
		// load block in cUpdate also needs loaded to be false, and this method does not reset
		// loaded.
		if (loading)
			return;

		isPartyOutside = false;
		isParty = false;

		currentActiveFloor = 0;
		loading = true;
		UISpawner.HideRelationBox();

		floorObjects = new List<ObjectFloor>();
		pausableElements = new List<IPausable>();
		friends = new List<PlayerStateManager>();
		// Snapshot of every TObject present at this moment. Door, computer and console lookups
		// throughout the class search this list, and objects this class instantiates later are not
		// added to it.
		tObjects = new List<TObject>(((Object.FindObjectsOfType(typeof(TObject))) as TObject[]));


		// When the scene was entered without going through the main menu, the most recent savegame
		// by save_date becomes both the load slot and the save slot; with no rows the slot fields
		// keep their previous values.
		if(!UIMain.Test_CameThroughMainMenu)
		{
			DAO.Savegames sg = new DAO.Savegames();
			sg.GetBySqlStatement("select * from savegame order by save_date desc limit 1");
			if(sg.Count >= 1)//hay guardados
			{
				Game.slotToSave = (int)sg[0].Id;
				Game.slotToLoad = (int)sg[0].Id;
			}
		}

		StartGame();
	}

	private void StartGame() {

		// Cached here for OnPartyFinished, which opens it when not null.
		door = (Object.FindObjectOfType(typeof(Door)) as Door);

		// Stops the previous cUpdate and any spawn or party coroutine running on this component
		// before starting again; StartCoroutine needs an active GameObject, so an inactive Game
		// never loads.
		StopAllCoroutines();
		if (gameObject.activeSelf)
			StartCoroutine(cUpdate());
	}

	public static event System.Action eventLoadingCompleted;
	public static event System.Action eventYoutuberSelected;
	public static event System.Action eventUIShouldInit;

	/// <summary>
	/// Endless loop that yields one frame per pass. The load block runs once, when loading is set
	/// and loaded is not, and the yields between its steps spread the work over several frames.
	/// </summary>
	private IEnumerator cUpdate() {

		while (true)
		{
			if (loading && !loaded)
			{
				yield return null;
				// Component lookups happen one per frame; the later steps call itemsAssigner
				// without a null check, so the scene needs an ItemsAssigner.
				youtubeGen = FindObjectOfType<GenerateYoutubers>();

				actionPositions = FindObjectOfType<ActionPositions>();
				yield return null;

				cameras = FindObjectOfType<CameraControllers>();
				yield return null;

				itemsAssigner = FindObjectOfType<ItemsAssigner>();
				yield return null;

				place = FindObjectOfType<Place>();
				yield return null;

				box = FindObjectOfType<BoxPresent>();
				yield return null;

				spawns = new List<PlayerSpawn>(FindObjectsOfType<PlayerSpawn>());
				yield return null;



				// The main camera stays off while the scene is built and is switched back on only
				// after the first youtuber has been selected and the engine resumed.
				if (cameras != null && cameras.mainCamera != null) {
					cameras.mainCamera.enabled = false;
				}

				yield return null;



				// Loading bar progress rises step by step from 0.2 up to 1 at the very end of the
				// block.
				UILoading.instance.SetPercent(0.2f);
				itemsAssigner.Inizialize();
				yield return null;

				UILoading.instance.SetPercent(0.3f);
				if (AvatarCombination.instance != null)
					yield return StartCoroutine(AvatarCombination.instance.cPreLoadData());

				UILoading.instance.SetPercent(0.5f);


				// UI images have to be loaded before UIGame.Init runs on the next line.
				yield return StartCoroutine(AssetsLoader.Instance.cLoadUIImages());

				UIController.instance.gameObject.GetComponentInChildren<UIGame>().Init();

				// Now load the youtuber
				if(currentEngine != null)
				{
					// Path 1: an engine handed over from the previous scene is only initialized
					// again; no database is opened or loaded.
					engine = currentEngine;
					currentEngine = null;
					engine.InitEngine();
					UILoading.instance.SetPercent(0.8f);
				}
				else if (slotToLoad == -1)
				{
					// Path 2: new game. The open connection is closed, and a file name is built
					// from youtuber name, channel name and a yyyyMMddHHmmss timestamp. While that
					// file exists, a suffix from 1 to 999 is appended, since Random.Range with
					// ints excludes its upper bound.
					engine = new Engine();

					SqliteDatabase.closeConnection();
					string bd_path = SqliteDatabase.getSaveGamePath(createdYoutuber.name + "_" + newChannelName + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
					while (System.IO.File.Exists(bd_path))
					{
						bd_path = SqliteDatabase.getSaveGamePath(createdYoutuber.name + "_" + newChannelName + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Random.Range(1,1000));
					}
					yield return SqliteDatabase.instance.cStartDB(bd_path, null);
					UILoading.instance.SetPercent(0.76f);

					yield return null;

					// A new game always starts as a Gaming channel in house 0.
					engine.createNewGame(ChannelDAO.ChannelType.Gaming);
					UILoading.instance.SetPercent(0.78f);

					yield return null;

					engine.InitEngine();
					engine.current_house = 0;
					num_house = 0;
					UILoading.instance.SetPercent(0.8f);

					yield return null;
				}
				else
				{
					// Path 3: load an existing slot. The following read of engine.current_house
					// needs the engine to be set once this returns.
					GameSaver.LoadGame(slotToLoad);
					UILoading.instance.SetPercent(0.8f);
					
				}
				// num_house mirrors the engine's house on all three paths; the ghost PC logic
				// below compares it with 1.
				num_house = engine.current_house;

				yield return null;

				Debug.Log("Constructing scenery...");

				// Indoor scenes refresh computers, consoles and decoration in that order. They
				// then check progress, set the youtuber's four base change rates to 0, spawn the
				// player and initialize collaborators. cSetUpParty later sets these rates to the
				// event's per-hour values times 24.
				if (Loader.IsInHouse())
				{
					itemsAssigner.ReUpdateComputer();
					yield return null;
					UILoading.instance.SetPercent(0.85f);

					itemsAssigner.ReUpdateConsole();
					// The shelf is filled after the consoles on the table are shown, as a delivery does:
					// those kept on the shelf (not active) are shown again there.
					engine.gamesShelf.InitShelves();
					yield return null;

					UILoading.instance.SetPercent(0.87f);

					itemsAssigner.ReUpdateDecoration();
					yield return null;

					UILoading.instance.SetPercent(0.92f);

					Engine.Get().progress.CheckBDProgress();

					Engine.Get().youtuber.base_energy_speed	= 0;
					Engine.Get().youtuber.base_hunger_speed = 0;
					Engine.Get().youtuber.base_motivation_speed	= 0;
					Engine.Get().youtuber.base_social_speed = 0;

					yield return null;
					// Yielding the IEnumerator runs SpawnPlayer as a nested coroutine, so the
					// collaborators are initialized only after the player exists, just as the
					// StartCoroutine form on the outdoor path waits.
					yield return SpawnPlayer();
					yield return Engine.Get().collaborators.Init();
					UILoading.instance.SetPercent(0.95f);
				}
				else //Is outdoor
				{
					// Outdoor scenes run the Place setup, when a Place exists, before the player
					// is spawned.
					if (place != null)
					{
						yield return StartCoroutine(place.cSetup());
					}

					yield return StartCoroutine(SpawnPlayer());
				}

				UILoading.instance.SetPercent(0.96f);

				yield return null;

				if (UIController.instance != null)
					UIController.instance.ShowAllScreens();

				if (UIController.instance != null) {
					UIController.instance.popHomo.gameObject.SetActive(true);
				}

				if (UIController.instance != null) {
					UIController.instance.popBi.gameObject.SetActive(true);
				}
				// Writes the freshly built state to slotToSave before the loading screen goes
				// away.
				GameSaver.SaveGame(slotToSave);
				yield return null;


				UILoading.instance.SetPercent(0.97f);


				if (UIController.instance != null)
					UIController.instance.HideAllScreens();

				yield return null;

				// From here on Update drives the engine every frame, even while the rest of this
				// block is still spread over later frames.
				loading = false;
				loaded = true;

				// The selected player's floor becomes the active floor, and each ObjectFloor is
				// shown only if it is on that floor; with no player the floor stays at the 0 set
				// by Initialize.
				PlayerStateManager currentP = GetSelectedPlayerStateManager();
				if (currentP != null) {
					SetCurrentFloor(currentP.currentFloor);
				}

				foreach (ObjectFloor of in floorObjects)
				{
					if (of.floor == currentActiveFloor)
					{
						of.SetVisible(true);
					}
					else
					{
						of.SetVisible(false);
					}
				}
				UILoading.instance.SetPercent(0.98f);

				numberOfZones = 0;

				// Example: TComputers in groups 0, 1 and 2 give numberOfZones 2, and the loop
				// below visits zones 0, 1 and 2; with no computers it visits only zone 0.
				List<TObject> pcs = instance.tObjects.FindAll(delegate (TObject o) { return o is TComputer; });
				foreach (TObject pc in pcs)
				{
					if (pc.GetGroup() > numberOfZones) numberOfZones = pc.GetGroup();
				}

				for (int z = 0; z <= numberOfZones; z++)
				{
					// Ghost PCs appear only indoors when num_house is above 1: a zone whose
					// computer is incomplete gets ghost placeholders, a complete one gets its PC
					// enabled.
					if (Loader.IsInHouse() && num_house > 1)
					{
						if(!IsPCGroupComplete(z))
							CreateGhostPCBasic(z);
						else
							EnablePcAt(z);
					}
				}

				UILoading.instance.SetPercent(0.99f);

				// Automatic videos that are not published and not flagged Publish_asap are
				// restarted by their youtuber's player, one per frame. With forceOne set, an
				// unknown ID falls back to player[0], so a video is skipped only when that lookup
				// gives null.
				for(int i = 0; i < Engine.Get().videoMaker.Count; ++i){

					VideoMaker vm = Engine.Get ().videoMaker[i];

					if (vm == null)
						continue;
					if(vm.data.Automatic == 1 && ! VideoMaker.IsVideoPublished(vm) && vm.data.Publish_asap == 0){

						PlayerStateManager theone = GetPlayerFromId((int)vm.data.Id_youtuber,true);

						if (theone == null)
							continue;

						theone.CreateVideo();
								
					}
					yield return null;
				}

				yield return null;

				// The first youtuber is selected, then the engine resumes at normal speed before
				// the camera comes back on.
				Engine.Get().SelectYoutuberAt(0);

				Engine.Get().resume();
				Engine.Get().speed_factor = 1;

				yield return null;

				if (cameras != null && cameras.mainCamera != null) {
					cameras.mainCamera.enabled = true;
				}

				yield return null;

				// UI init, hiding the loading screen and the loading-completed event each happen a
				// frame apart, in this order.
				if (eventUIShouldInit != null)
					eventUIShouldInit();

				yield return null;

				UILoading.instance.HideLoading();

				yield return null;

				if (eventLoadingCompleted != null)
					eventLoadingCompleted();

                Engine.Get().deliverySystem.ResetNotOpened();

                Engine.Get().narrativa.CheckLoadScene();

                

                yield return null;

				// Frees assets that nothing references any more once the scene is built.
				Resources.UnloadUnusedAssets();

                yield return null;

                UILoading.instance.SetPercent(1);
			}

			// Keeps the coroutine alive after loading; later passes do nothing but wait one frame.
			yield return null;
		}
	}

	/// <summary>
	/// Only stores the number; floor visibility is applied by the load block in cUpdate, not here.
	/// </summary>
	public void SetCurrentFloor(int nFloor)
	{
		currentActiveFloor = nFloor;
	}

	/// <summary>
	/// Main game update
	/// </summary>
	private void Update() {
		// Nothing runs while a load is in progress or before the first one has finished, and
		// OnPlayerExitDoor sets loading before a scene change, so the engine stops being updated
		// here from then on.
		if (loading || !loaded)
			return;
		engine.Update();

		GameSaver.SaveWhenPossible();

		// -1 means no wedding is pending. Otherwise the new spouse's relation is raised, every
		// other friend with Relation 8 goes through BreakMarriedBecauseAlreadyMarriedOther, and
		// the marker is set back to -1 so this runs once per wedding.
		if (Wedding.justMarriedYoutuberID != -1) {
			FriendData.IncreaseRelation(FriendData.GetByYoutuber(Wedding.justMarriedYoutuberID),true);

			List<DAO.Friend_data> amigos = FriendData.GetAll();
			List<DAO.Friend_data> casados = amigos.FindAll (obj=>obj.Relation == 8 && !(obj.Youtuber == Wedding.justMarriedYoutuberID ));

			for (int c = 0; c < casados.Count; ++c) {
				if (casados [c] == null)
					continue;
				FriendData.BreakMarriedBecauseAlreadyMarriedOther (casados [c]);
			}
			Wedding.justMarriedYoutuberID = -1;
		}
	}

	/// <summary>
	/// Creates the ghost PCs on the scene
	/// Basic version of PCs
	/// </summary>
	/// <param name="zone"></param>
	void CreateGhostPCBasic(int zone)
	{
		// Ghost sources are the TComputerPart objects of this zone whose GameObject name contains
		// "1". Each gets a ghost whose callback buys a basic PC for 500 in that zone; on success
		// the zone's ghosts are removed, computers are refreshed and the narrative step is
		// checked.
		List<TObject> ghostsPC = instance.tObjects.FindAll(delegate (TObject o) { return o is TComputerPart && o.GetGroup() == zone && o.gameObject.name.Contains("1"); });
		foreach (TObject ghostObject in ghostsPC)
		{

			instance.EnablePositionObjectChooser(ghostObject, zone, delegate (object dat) {
				int z = (int)dat;
				if (instance.GetEngine().PurchaseBasicPC(z, 500))
				{
					RemoveGhosts(z);
					instance.itemsAssigner.ReUpdateComputer();
					Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa3_NuevoPCComprado);
				}
			});
		}
	}

	/// <summary>
	/// Removes the ghosts in the zone
	/// </summary>
	/// <param name="zone">The zone.</param>
	void RemoveGhosts(int zone)
	{
		// Destroy is deferred to the end of the frame, so the foreach over ghosts is not affected;
		// EnablePcAt runs for every ghost that has a TBasicPCBuyer, whatever its zone.
		foreach (GameObject ghost in ghosts) {
			if (ghost == null) {
				continue;
			}

			TBasicPCBuyer bPC = ghost.GetComponent<TBasicPCBuyer> ();

			if (bPC == null)
				continue;
			
			if (bPC.GetZone() == zone) Destroy(ghost);
			
			EnablePcAt(zone);
			
		}
	}


	/// <summary>
	/// Enables the pc at the zone
	/// </summary>
	/// <param name="zone">The zone.</param>
	public void EnablePcAt(int zone)
	{
		// Takes the first TComputer of the group in tObjects; with none found nothing changes.
		TComputer pc = (TComputer)tObjects.Find(c => c.GetGroup() == zone && c is TComputer);
		if (pc != null) pc.gameObject.SetActive(true);
	}
	#region Events

	void OnTiredAlert(int p, bool goBed)
	{
	}

	/// <summary>
	/// Brings player[0] back from a job. It is reactivated and warped to the door's end position
	/// unless its order is OA_Eat, then set to idle animation and PS_EnterHouse with no action. The
	/// game is saved and the TimeWait popup that OnPlayerExitDoor showed is hidden.
	/// </summary>
	public 	void OnJobFinished(int p)
	{
		if (!instance.player[0].gameObject.activeSelf)
			instance.player [0].gameObject.SetActive (true);

		// The warp below reads trEndPosition, so this path needs a TDoor in tObjects.
		TDoor tdoor = tObjects.Find (o => o is TDoor) as TDoor;

		if (instance.player [0].currentOrder != EOrderActions.OA_Eat)
			instance.player [0].chrMoveto.GetAgent ().Warp (tdoor.trEndPosition.position);

		instance.player [0].AnimatorPlay ("anim_stand_idle", 0, 0);

		instance.player[0].ChangeState(EPlayerStates.PS_EnterHouse);
		instance.player[0].currentAction = EPlayerActions.PA_None;
		instance.Save(slotToSave);

		UIController.instance.HideScreen(UIController.EPopup.TimeWait);
	}

	/// <summary>
	/// Puts player[0] back at the door entrance: movement is disabled before the teleport and made
	/// static after it. Its queue is cleared, it goes idle, the door opens when known, and the game
	/// is saved.
	/// </summary>
	void OnPartyFinished(int p)
	{

		instance.player[0].gameObject.SetActive(true);

		instance.player[0].chrMoveto.Disable();
		instance.player[0].transform.position = instance.actionPositions.trDoorEntrance.position;
		instance.player[0].chrMoveto.MakeStatic();

		instance.player[0].actionQueue.Clear();

		instance.player[0].ChangeState(EPlayerStates.PS_Idle);
		instance.player[0].AnimatorPlay("anim_stand_idle", 0, 0);
		instance.player[0].currentAction = EPlayerActions.PA_None;

		if (door != null)
			door.OpenDoor();

		instance.Save(slotToSave);
	}
	/// <summary>
	/// Finish video
	/// </summary>
	/// <param name="youtuberId">Youtuber identifier</param>
	void OnVideoFinished(int youtuberId)
	{
		// GetPlayerFromId with forceOne set returns player[0] for an unknown ID, so p is player[0]
		// in that case.
		PlayerStateManager p = instance.GetPlayerFromId (youtuberId, true);


		if (p.youtuber.nextAction == YoutuberController.YoutuberAction.Idle)
			p.currentAction = EPlayerActions.PA_None;

		instance.Save(slotToSave);
	}

	/// <summary>
	/// When resting is complete
	/// </summary>
	/// <param name="youtuberId"></param>
	void OnRestingComplete(int youtuberId)
	{
		// For the selected youtuber only the current action is cleared, and only when its next
		// action is Idle. Any other youtuber is reactivated, given an OA_None order aimed at the
		// door with PS_Idle as the wanted state, set to PA_EnterHouse and given a future action of
		// Idle.
		PlayerStateManager p = instance.GetPlayerFromId (youtuberId, true);

		if (p.youtuberID == Engine.Get().youtuber.GetID()) {

			if (p.youtuber.nextAction == YoutuberController.YoutuberAction.Idle) {
				
				p.currentAction = EPlayerActions.PA_None;
			}
		} else {
			p.gameObject.SetActive (true);

			p.actionQueue.Clear();

			p.ChangeState(EPlayerStates.PS_Idle);

			p.currentOrderQueue = new OrderQueue (EOrderActions.OA_None, p, instance.tObjects.Find (o => o is TDoor));
			p.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
			p.currentAction = EPlayerActions.PA_EnterHouse;
			p.youtuber.SetFutureAction (YoutuberController.YoutuberAction.Idle);

			Debug.Log ("OnRestingComplete");
		}
	}

	/// <summary>
	/// When a course has been completed
	/// </summary>
	/// <param name="youtuberId"></param>
	void OnCourseComplete(int youtuberId)
	{
		PlayerStateManager p = instance.GetPlayerFromId (youtuberId, true);

		if (p.youtuber.nextAction == YoutuberController.YoutuberAction.Idle)
			p.currentAction = EPlayerActions.PA_None;

		instance.Save(slotToSave);

	}

	/// <summary>
	/// When social level has been completed
	/// </summary>
	/// <param name="youtuberId"></param>
	void OnCompleteSomething(int youtuberId)
	{
		PlayerStateManager p = instance.GetPlayerFromId (youtuberId, true);

		if (p.youtuber.nextAction == YoutuberController.YoutuberAction.Idle)
			p.currentAction = EPlayerActions.PA_None;

	}

	/// <summary>
	/// Maps the current video's state to the matching PlayerCreateVideoHelper step; states other
	/// than Recording, Editing and Thinking are ignored, as is a youtuber with no working video.
	/// </summary>
	void OnVideoStateChanged(int youtuberId)
	{
		VideoMaker v = engine.GetCurrentWorkingVideo (youtuberId);
		if (v == null)
			return;

		if (v.status == VideoMaker.EState.Recording)
		{
			PlayerCreateVideoHelper.GoRecord (instance.GetPlayerFromId (youtuberId,true));
		}
		else if (v.status == VideoMaker.EState.Editing)
		{
			// Unboxing videos first trigger finish_box_open so the box animation ends before
			// editing starts.
			if (v.videoType == VideoMaker.VideoType.Game_Unboxing)
				instance.GetPlayerFromId(youtuberId, true).AnimatorSetTrigger("finish_box_open");
			PlayerCreateVideoHelper.GoEdit (instance.GetPlayerFromId (youtuberId,true));
		}
		else if (v.status == VideoMaker.EState.Thinking)
		{
			PlayerCreateVideoHelper.GoThink (instance.GetPlayerFromId (youtuberId,true));
		}
	}

	#endregion

	/// <summary>
	/// Adds a pausable element to have its OnPause/OnResum triggered
	/// </summary>
	/// <param name="p">The pausable element</param>
	public void AddPausableElement(IPausable p) {
		// Reference check, so adding the same element twice keeps one entry.
		if (!pausableElements.Contains(p))
			pausableElements.Add(p);
	}

	/// <summary>
	/// Pauses all the game objects
	/// </summary>
	public void Pause() {
		foreach (IPausable p in pausableElements) {
			if (p == null)
				continue;
			p.OnPause();
		}
	}

	/// <summary>
	/// Resums all the pausable elements
	/// </summary>
	public void Resum() {
		foreach (IPausable p in pausableElements) {
			if (p == null)
				continue;
			p.OnResum();
		}
	}

	/// <summary>
	/// These helpers run their coroutines on this component, so StopAllCoroutines in StartGame
	/// cancels any of them that are still running.
	/// </summary>
	public void SetUpParty() {
		StartCoroutine(cSetUpParty());
	}

	#region FriendOutside
	public void SetUpIntruderAsync() {
		StartCoroutine(cSetUpIntruder());
	}

	public void OnPartyOutsideFinished() {
		StartCoroutine(place.cEnd());
	}

	public void AppearCompanion() {
		StartCoroutine(cAppearCompanion());
	}

	public void AppearLover(int id_youtuber) {
		StartCoroutine(cAppearLover(id_youtuber));
	}

	public void AppearMomClean() {
		// momReference is read straight after starting the spawn coroutine, and SpawnMom sets it
		// before its only yield.
		StartCoroutine(instance.SpawnPlayer(null, typeof(AI_MomInHouse)));
		instance.momReference.ChangeState(EPlayerStates.PS_Idle);

	}

	IEnumerator cAppearLover(int id_youtuber) {

		var yc = YoutuberDAO.GetYoutuberController(id_youtuber);
		yield return StartCoroutine(instance.SpawnPlayer(yc.data, typeof(AI_Lover)));
		// Takes the newest friends entry, which SpawnOtherYoutuber appends when it spawns someone
		// new.
		loverReference = instance.friends[instance.friends.Count - 1];

	}

	IEnumerator cAppearCompanion() {

		var yc = Narrativa.GetYoutuberController();

		yield return StartCoroutine(instance.SpawnPlayer(yc.data, typeof(AI_Companion)));
		companionReference = instance.friends[instance.friends.Count - 1];

	}

	IEnumerator cSetUpIntruder() {
		// Intruder codes: 201 is the mom, 200 does nothing, 202 a technician, 203 the arrow, and
		// any other value is a youtuber ID spawned with AI_Dummy.
		if (instance.GetEngine().unexpectedIntruders.currentIntruder == 201) {

			// With no mom in the scene a new one is spawned. Otherwise the existing AI_MomInHouse
			// is told to end, and its action is awaited until it is PA_None. The old AI is
			// replaced by AI_Mom with the intruder behaviour, and the coroutine exits before the
			// intruder flags below are set.
			if (momReference == null) {
				StartCoroutine(SpawnPlayer(null, typeof(AI_Mom)));
			}
			else {
				AI_MomInHouse ai = momReference.GetComponent<AI_MomInHouse>();

				ai.end = true;
				while (momReference.currentAction != EPlayerActions.PA_None)
				{
					yield return null;
				}
				Destroy(momReference.gameObject.GetComponent<AI_Base>());
				momReference.currentAction = EPlayerActions.PA_None;
				AI_Mom newAI = momReference.gameObject.AddComponent(typeof(AI_Mom)) as AI_Mom;

				newAI.SetTodo(instance.GetEngine().unexpectedIntruders.momBehaviour);
				momReference.ChangeState(EPlayerStates.PS_EnterHouse);

				newAI.Init();
				yield break;
			}
		}
		else if (instance.GetEngine().unexpectedIntruders.currentIntruder == 200) {
		}
		else if (instance.GetEngine().unexpectedIntruders.currentIntruder == 202) {

			StartCoroutine(SpawnPlayer(null, typeof(AI_Technician)));

		}
		else if (instance.GetEngine().unexpectedIntruders.currentIntruder == 203) {
			StartCoroutine(SpawnPlayer(null, typeof(AI_Arrow)));

		}
		else {
			YoutuberController y = YoutuberDAO.GetYoutuberController(instance.GetEngine().unexpectedIntruders.currentIntruder);
			StartCoroutine(SpawnPlayer(y.data, typeof(AI_Dummy)));

		}

		// Every path except converting an existing mom marks the intruder as present and shown,
		// and ends its generation.
		engine.unexpectedIntruders.isThereIntruder 				= true;
		engine.unexpectedIntruders.willShow 					= true;
		engine.unexpectedIntruders.isGeneratingIntruder			= false;
	}

	//Used by AI_Intruderplay and AI_Talk
	public bool IsActionOccupied (EPlayerActions action, TObject obj){
		
		// Outside scenes whose loaded level name contains "habitacio" nothing counts as occupied;
		// inside them the object's isBeingUsed flag decides.
		if (!Application.loadedLevelName.Contains ("habitacio"))
			return false;
		
		return obj.isBeingUsed;
	}

	#endregion

	IEnumerator cSetUpParty() {

		// friends.Clear only drops the references; the characters already spawned stay in the
		// scene.
		instance.isParty = true;
		friends.Clear();
		DAO.Event partySelected = instance.GetEngine().youtuber.GetFutureParty();
		DAO.Event_data eventData = EventDAO.GetEventData((int)partySelected.Id_event);

		// Per-hour event rates are scaled by 24 into the youtuber's base speeds; for example an
		// Energy_per_hour of 2 gives a base_energy_speed of 48.
		instance.GetEngine().youtuber.base_energy_speed = eventData.Energy_per_hour * 24;
		instance.GetEngine().youtuber.base_social_speed = eventData.Social_per_hour * 24;
		instance.GetEngine().youtuber.base_motivation_speed = eventData.Motivation_per_hour * 24;
		instance.GetEngine().youtuber.base_hunger_speed = eventData.Hunger_per_hour * 24;

		// Each invited friend is spawned with AI_Party, two seconds apart. The spawns run as
		// separate coroutines, so the event is set once the last wait ends and not when every
		// spawn has finished.
		for (int i = 0; i < instance.GetEngine().youtuber.currentFriendsParty.Length; ++i)
		{
			DAO.Friend_data f = instance.GetEngine().youtuber.currentFriendsParty[i];
			StartCoroutine(SpawnPlayer(YoutuberDAO.GetYoutuber((int)f.Youtuber), typeof(AI_Party)));
			yield return new WaitForSeconds(2.0f);
		}

		instance.GetEngine().eventController.SetEvent(partySelected, engine.youtuber.data);
		instance.GetEngine().eventController.AddDresscodeScore();
	}

	/// <summary>
	/// Description here...
	/// </summary>
	/// <param name="eventToDo">Event to do.</param>
	public void InitParty(DAO.Event eventToDo)
	{
		// Ignored when player[0] already has a go-party or party-invite order queued, so repeated
		// calls do not queue the party twice.
		if (instance.player[0].IsOrderEnqueued (EOrderActions.OA_GoParty) || instance.player[0].IsOrderEnqueued (EOrderActions.OA_PartyInvite))
			return;
		List<DAO.Friend_data> friendsInvited = new List<DAO.Friend_data>();

		// Friends_ids holds youtuber IDs joined by '_'; "12_7" selects the friends whose Youtuber
		// prints as "12" or "7". Split always returns at least one element, and an empty string
		// yields one empty entry that matches no friend.
		string s = eventToDo.Friends_ids;
		string[] invFriendsArr = s.Split('_');

		List<DAO.Friend_data> friendsListInvited = new List<DAO.Friend_data>();

		if (invFriendsArr.Length > 0)
		{
			friendsListInvited = FriendData.GetAll()
				.FindAll(f => System.Array.IndexOf(invFriendsArr, f.Youtuber.ToString()) >= 0);
		}

		foreach (DAO.Friend_data f in friendsListInvited)
		{
			Debug.Log(f.Youtuber + " " + f.Relation);
			friendsInvited.Add(f);
		}



		// No match stores null, not an empty array.
		instance.GetEngine().youtuber.currentFriendsParty = friendsInvited.Count == 0 ? null : friendsInvited.ToArray();

		DAO.Event_data eventData = EventDAO.GetEventData((int)eventToDo.Id_event);

		EventDAO.EType eType = (EventDAO.EType)(int)eventData.Type;
		instance.GetEngine().youtuber.SetFutureParty(eventToDo);

		// Event Time is divided by 24, so a Time of 6 sets a remaining time of 0.25.
		instance.GetEngine().youtuber.SetPartyRemainingTime(eventData.Time / 24.0f);
		//Manera guarra y muerta (no muchas ganas) de mandar a vestirse al personaje
		instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_ClothingPreparty, instance.player[0], instance.tObjects.Find (o => o is TClothCloset)));

		// The check is on the enum name: a type whose lowercase name contains "casa" is held at
		// home through an invite order, and every other type leaves through the door.
		if (eType.ToString().ToLower().Contains("casa"))
		{
			instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_PartyInvite, instance.player[0], null));
		}
		else
		{
            // Both presentation targets are reset to -1 first; a positive Param1 then becomes the
            // game index when Is_game is 1 and the console otherwise.
            if (eType == EventDAO.EType.Presentacion)//Si entramos a una presentación
            {
                Actes.consoleToPresent = -1;
                Actes.indexGameToPresentInGames = -1;

                if (eventToDo.Param1 > 0)
                {
                    if (eventToDo.Is_game == 1)//Y es un Juego
                    {
                        Actes.indexGameToPresentInGames = (int)eventToDo.Param1;
                    }
                    else
                    {
                        Actes.consoleToPresent = (int)eventToDo.Param1;
                    }
                }
            }
			TDoor tdoor = instance.tObjects.Find(o => o is TDoor) as TDoor;
			
			// The EventParty exit action on this order is what OnPlayerExitDoor checks to load the
			// event's scene.
			instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_GoParty, instance.player[0], tdoor, YoutuberController.YoutuberAction.EventParty));
			instance.GetEngine().missions.SetProgressByObjective("mis_go_disco", 1);
		}

		instance.GetEngine().lifeObjectives.CheckObjective("obj_fiestas");

	}

	public void DismissFriendsParty() {
		StartCoroutine(cDismissFriendsParty());
	}

	public void OnPlayerExitDoor(YoutuberController youtuber){

		// Videos are saved before any scene change or time jump below.
		Engine.Get().SaveVideos ();

		// An order leaving with EventParty loads the scene for the party type. Each branch stores
		// the engine in currentEngine for the next scene and sets loading so Update stops driving
		// it here.
		if (instance.GetSelectedPlayerStateManager ().currentOrderQueue != null && instance.GetSelectedPlayerStateManager ().currentOrderQueue.exitDoorAction == YoutuberController.YoutuberAction.EventParty) {

			DAO.Event e = instance.GetEngine ().youtuber.GetFutureParty ();
			DAO.Event_data data = EventDAO.GetEventData ((int)e.Id_event);
			EventDAO.EType eType = (EventDAO.EType)data.Type;
			if (eType == EventDAO.EType.Disco) {
				youtuber.setAction(YoutuberController.YoutuberAction.Idle);
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("discoteca");
			} else if (eType == EventDAO.EType.Cine) {
				instance.GetEngine().missions.SetProgressByObjective("mis_go_cinema", 1);
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("Photocall");
			} else if (eType == EventDAO.EType.Feria1) {
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("convenciones1");
			}else if (eType == EventDAO.EType.Feria2) {
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("convenciones2");
			}
			else if (eType == EventDAO.EType.Feria3) {
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("convenciones3");
			} else if (eType == EventDAO.EType.Presentacion) {
				instance.GetEngine().missions.SetProgressByObjective("mis_go_presentation", 1);
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("sala_actes");
			} else if (eType == EventDAO.EType.Yate) {
				youtuber.setAction(YoutuberController.YoutuberAction.Idle);
				currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("barco");
			} 
            else if (eType == EventDAO.EType.Boda)
            {
                //COMPROBACION DE que estemos casados con esta persona
                int party_youtuber = (int)Engine.Get().youtuber.currentFriendsParty[0].Youtuber;
                // Wedding exit needs the first invited friend to have Relation 6; otherwise
                // player[0]'s current action is cancelled and no scene is loaded.
                DAO.Friend_data friend = FriendData.GetByYoutuber(party_youtuber);
                if (friend.Relation != 6)//No estamos casados con esta persona
                {
                    //cancelar la salida de la puerta
                    player[0].CancelCurrentAction();
                    return;
                }

                youtuber.setAction(YoutuberController.YoutuberAction.Idle);
                currentEngine = instance.GetEngine();
				instance.loading = true;
				Loader.LoadScene ("Cinematica Boda");
			
            }
        }
		else if (youtuber.nextAction == YoutuberController.YoutuberAction.DoingJob)
		{
			youtuber.JumpState(YoutuberController.YoutuberAction.DoingJob);

			SoundManager.playSound("tiempo_rapido");
			UIController.instance.ShowScreen(UIController.EPopup.TimeWait);

		}
		else if (youtuber.nextAction == YoutuberController.YoutuberAction.Exam)
		{
			youtuber.JumpState(YoutuberController.YoutuberAction.Exam);
			SoundManager.playSound("tiempo_rapido");
			UIController.instance.ShowScreen(UIController.EPopup.TimeWait);

		}
		else if (youtuber.nextAction == YoutuberController.YoutuberAction.VideoOutside)
		{
			youtuber.JumpState(YoutuberController.YoutuberAction.VideoOutside);
			SoundManager.playSound("tiempo_rapido");
			UIController.instance.ShowScreen(UIController.EPopup.TimeWait);
		}
		else if (youtuber.nextAction == YoutuberController.YoutuberAction.Resting)
		{
			youtuber.JumpState(YoutuberController.YoutuberAction.Resting);
		}
	}


	IEnumerator cDismissFriendsParty() {
		// Each friend is taken out of the pausable list, its party or intruder AI is told to
		// leave, and its obstacle avoidance is turned off, with half a second between friends.
		instance.isParty = false;

		TDoor tDoor = tObjects.Find(o => o is TDoor) as TDoor;
		for (int i = 0; i < friends.Count; i++) {

			if (friends [i] == null)
				continue;

			if (pausableElements.Contains (friends[i])) {
				pausableElements.Remove (friends[i]);
			}

			AI_Party aiP = friends[i].gameObject.GetComponent<AI_Party> ();
			AI_IntruderPlay aiPlay = friends[i].gameObject.GetComponent<AI_IntruderPlay> ();
			
			if(aiP != null)
				aiP.exitNow = true;
			if(aiPlay != null)
				aiPlay.exitNow = true;

			friends[i].GetComponent<NavMeshAgent>().obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;

            yield return new WaitForSeconds(0.5f);

		}

		// After all friends have been told to leave, every player's action is cleared and the
		// friends list emptied; the friend objects themselves are not destroyed here.
		for(int i = 0; i < player.Length; ++i)
		{
			player[i].currentAction = EPlayerActions.PA_None;
		}

		friends.Clear();

	}

	#region POSITIONABLEOBJECTS
	public bool IsPCGroupComplete(int g)
	{
		// A group without a TComputer counts as incomplete.
		TComputer pc = tObjects.Find(o => o is TComputer && o.GetGroup() == g) as TComputer;
		if (pc == null) return false;
		return pc.IsComplete();
	}

	public bool IsAnyConsoleBeingUsedInGroup(int g)
	{
		// Only non-computer consoles of the group count; true as soon as one is in use.
		List<TObject> os = tObjects.FindAll(o => o is TGenericConsole && (o as TGenericConsole).group == g);

		for(int i=0;i<os.Count;i++)
		{
			if(os[i] is TComputer)//Si era un PC, pasamos
				continue;
			if (os[i].isBeingUsed)
				return true;
		}
		
		return false;
	}

    /// <summary>
    /// Clones obj as a ghost at the same position and rotation with no parent, active, and records
    /// it in ghosts. The clone gets an enabled collider, a BoxCollider if it had none. obj must be
    /// a TComputerPart, because its group is read through that cast.
    /// </summary>
    public void EnablePositionObjectChooser(TObject obj, object data, OnPositionChose _callback) {
        if (ghosts == null)
        {
            ghosts = new List<GameObject>();
        }

		GameObject room = Instantiate(obj.gameObject);
		room.transform.SetParent(null);
		room.transform.position = (obj.gameObject.transform.position);
		room.transform.rotation = (obj.gameObject.transform.rotation);
		room.gameObject.SetActive(true);

		    ghosts.Add(room);

		if (room.GetComponent<Collider>() == null) {
			room.AddComponent<BoxCollider>();
		}
		room.GetComponent<Collider>().enabled = true;
        //Destroy all the interactiveObjects
        TObject[] to = room.GetComponentsInChildren<TObject>();
        // DestroyImmediate takes the TObject components off at once, so the clone is not an
        // interactive object and the component searches below in this same call no longer find
        // them.
        if (to != null)
        {
            for (int i = 0; i < to.Length; ++i)
            {
                DestroyImmediate(to[i]);
            }
        }

		Renderer[] renderers = room.GetComponentsInChildren<Renderer>(true);
		if (renderers != null) {
			for (int i = 0; i < renderers.Length; ++i) {
				renderers [i].enabled = true;
				renderers [i].receiveShadows = false;
				renderers [i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			}
		}

		TBasicPCBuyer b = room.AddComponent<TBasicPCBuyer>();
		b.SetGroup((obj as TComputerPart).GetGroup());
		b.SetData(data);

		b.SetCallback(_callback);

        b.trStart = b.transform;

        // Child outlines and the root Highlighters are removed before one OutlineObject is added
        // to the root; adding it first would have it destroyed by this loop, since
        // GetComponentsInChildren includes the root.
        OutlineObject[] otl = room.GetComponentsInChildren<OutlineObject>();
        if (otl != null)
        {
            for (int i = 0; i < otl.Length; ++i)
            {
                DestroyImmediate(otl[i]);
            }
        }


        Highlighter[] ht = room.GetComponents<Highlighter>();

        foreach (Highlighter h in ht) {
            DestroyImmediate(h);
        }
        OutlineObject r = room.AddComponent<OutlineObject>();

        FadeObject[] fo = room.GetComponentsInChildren<FadeObject>();
        if (fo != null)
        {
            for (int i = 0; i < fo.Length; ++i)
            {
                DestroyImmediate(fo[i]);
            }
        }

        // Reading renderer.materials gives the clone its own material instances, so switching them
        // to the Custom/Ghost shader leaves the original object's shared materials unchanged.
        Shader s = Shader.Find("Custom/Ghost");
        foreach (Renderer rend in room.GetComponentsInChildren<Renderer>(true)) {
            foreach (Material m in rend.materials) {
                m.shader = s;
            }
        }

        b.UpdateVisibility(false);
	}

	public bool CheckIfAnyPlayerIsWillBeUsing(TObject _object, PlayerStateManager _playerExclude) {
		// Returns false for any input.
		return false;
	}

	/// <summary>
	/// Determines whether [is player in scene with AI talk].
	/// </summary>
	/// <returns><c>true</c> if [is player in scene with AI talk]; otherwise, <c>false</c>.</returns>
	public bool IsTherePlayerInSceneWithAITalk() {

		// Returns false for any input.
		return false;
	}


	public PlayerStateManager PlayerIsWillBeUsingObjectOrOtherFromSameGroup(TObject _object, PlayerStateManager _playerExclude){
		// Players are checked before friends; the first one, not excluded, whose current order
		// targets exactly this object is returned. Other objects of the same group are not
		// compared, and a null object returns null.
		if (_object == null)
			return null;

		for(int i = 0; i < player.Length; ++i)
		{
			if (player[i] == null || player[i] == _playerExclude)
				continue;


			if (player[i].currentOrderQueue != null && player[i].currentOrderQueue.targetObject == _object)
			{
				return player[i];
			}
		}


		for(int i = 0; i < friends.Count; ++i)
		{
			if (friends[i] == null || friends[i] == _playerExclude)
				continue;

			if (friends[i].currentOrderQueue != null && friends[i].currentOrderQueue.targetObject == _object)
			{
				return friends[i];
			}

		}

		return null;
	}

	public PlayerStateManager PlayerIsWillBeUsing(TObject _object, PlayerStateManager _playerExclude){

		// Same search as the method above but without the null-object guard.
		for(int i = 0; i < player.Length; ++i)
		{
			if (player[i] == null || player[i] == _playerExclude)
				continue;


			if (player[i].currentOrderQueue != null && player[i].currentOrderQueue.targetObject == _object)
			{
				return player[i];
			}
		}


		for(int i = 0; i < friends.Count; ++i)
		{
			if (friends[i] == null || friends[i] == _playerExclude)
				continue;

			if (friends[i].currentOrderQueue != null && friends[i].currentOrderQueue.targetObject == _object)
			{
				return friends[i];
			}

		}

		return null;
	}
	 
	public bool MainPlayersAnyIsWillBeUsing(TObject _object, PlayerStateManager _playerExclude)
	{
		// Checks the engine's collaborators through GetPlayerFromId with fallback, so an unknown
		// ID resolves to player[0]. A matching target counts only for the engine's current
		// youtuber or a CreateVideo order. _playerExclude must not be null.
		List<YoutuberController> colabs = engine.collaborators.Get();
		for(int i = 0; i < colabs.Count; ++i)
		{
			PlayerStateManager p = GetPlayerFromId(colabs[i].GetID (),true);
			if (p == null || p.youtuberID == _playerExclude.youtuberID)
				continue;

            //Tomamos el objeto que va a usar y miramos si es igual al que queremos usar
            if (p.currentOrderQueue != null && p.currentOrderQueue.targetObject  == _object)
			{
                if ( p.youtuberID == Engine.Get().youtuber.GetID() || p.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
				    return true;
			}

		}

		return false;
	}

	public TComputer GetRealFreeComputer(PlayerStateManager _playerExclude)
	{
		TComputer pc;
		// Candidates are computers in complete groups. A computer is free when nobody is queued
		// for it or the first in line is the excluded player.
		List<TObject> pcs = instance.tObjects.FindAll(o => o is TComputer && instance.IsPCGroupComplete(o.GetGroup()));

		for (int i = 0; i < pcs.Count; ++i)
		{
			pc = (TComputer)pcs[i];
			PlayerStateManager psm = pc.NextUser();

			if (psm == null || psm.youtuberID == _playerExclude.youtuberID)
				return pc;
		}
		return null;
	}

	public TConsole GetRealFreeConsole(PlayerStateManager _playerExclude)
	{
		TConsole c;
		// Same rule as GetRealFreeComputer, over every TConsole with no group or completeness
		// check.
		List<TObject> cs = instance.tObjects.FindAll(o => o is TConsole);

		for (int i = 0; i < cs.Count; ++i)
		{
			c = (TConsole)cs[i];
			PlayerStateManager psm = c.NextUser();

			if (psm == null || psm.youtuberID == _playerExclude.youtuberID)
				return c;
		}

		return null;
	}

	public TGenericConsole GetUsedConsoleInGroup(PlayerStateManager _playerExclude, TGenericConsole _objectExclude)
	{
		TGenericConsole c;
		// Looks in the same group as _objectExclude, computers left out, for a console with a
		// different platform whose first queued user is someone other than _playerExclude.
		List<TObject> cs = instance.tObjects.FindAll(o => o is TGenericConsole && o.GetGroup() == _objectExclude.GetGroup() && !(o is TComputer));

		for (int i = 0; i < cs.Count; ++i)
		{
			c = (TGenericConsole)cs[i];
			PlayerStateManager psm = c.NextUser();

			if (psm != null && psm.youtuberID != _playerExclude.youtuberID && _objectExclude.platform != c.platform)
				return c;
		}

		return null;
	}

	public void SetConsoleOntheTable(TGenericConsole console)
	{

		// Same order as during loading: the platform is marked active for the group, then consoles
		// are refreshed and the shelves filled.
		GamingPlatformDAO.SetActive(console.platform, console.GetGroup());
		instance.itemsAssigner.ReUpdateConsole();
		Engine.Get().gamesShelf.InitShelves();
	}

	/// <summary>
	/// Keyed by group number: consoles use their group g, and NextUser treats computer targets as g
	/// + 10, so an order aimed at a TComputer in group 1 stays only in queue 11.
	/// </summary>
	Dictionary <int, List<PlayerStateManager>> objectUseQueue = new Dictionary<int, List<PlayerStateManager>>();

	public void AddToUseQueue(int groupNum, PlayerStateManager pmanager)
	{
		// Entries are not deduplicated, so adding the same manager twice gives it two places in
		// the queue.
		if (!objectUseQueue.ContainsKey(groupNum)) objectUseQueue.Add(groupNum, new List<PlayerStateManager>());
		objectUseQueue[groupNum].Add(pmanager);

	}

	public PlayerStateManager NextUser(int groupNum)
	{
		// An unknown key is created empty and answers null. The head is only read here, never
		// removed, so it stays first until RemoveFromQueue or pruning drops it.
		if (!objectUseQueue.ContainsKey(groupNum)) { objectUseQueue.Add(groupNum, new List<PlayerStateManager>()); return null; }
		List<PlayerStateManager> psm = objectUseQueue[groupNum];
        int i = 0;
        // Entries are pruned in place while walking, so i only advances when an entry is kept.
        // Null managers, managers with no current order or target, and managers whose target now
        // maps to a different key are dropped, and the queue head is always a live matching request.
        while (i < psm.Count)
        {
            if (psm[i] == null || psm[i].currentOrderQueue == null || psm[i].currentOrderQueue.targetObject == null)
            {
                psm.RemoveAt(i);
                continue;
            }

            int targetGroup = psm[i].currentOrderQueue.targetObject.GetGroup();
            if (psm[i].currentOrderQueue.targetObject is TComputer) targetGroup += 10;
            if (targetGroup != groupNum)
            {
                psm.RemoveAt(i);
            }
            else
            {
                i++;
            }

        }

		if (psm.Count > 0) return psm[0];
		return null;
	}



	public bool IsNextUser(int groupNum, PlayerStateManager pmanager)
	{
		PlayerStateManager psm = NextUser(groupNum);
		// An empty queue counts as this manager's turn; otherwise the head is compared by
		// youtuberID, not by reference.
		return (psm == null || psm.youtuberID == pmanager.youtuberID);
	}

	public void RemoveFromQueue(int groupNum, PlayerStateManager pmanager)
	{
		if (!objectUseQueue.ContainsKey(groupNum)) objectUseQueue.Add(groupNum, new List<PlayerStateManager>());
		List<PlayerStateManager> psm = objectUseQueue[groupNum];

		for (int i = 0; i < psm.Count; ++i)
		{
			// Removes only the first entry with this youtuberID; a duplicate entry stays queued.
			if (psm[i].youtuberID == pmanager.youtuberID) { psm.RemoveAt(i); break; }
		}

	}

	public void RemoveGhosts()
	{
		// Destroys every ghost, but the destroyed entries stay in the list and compare equal to
		// null afterwards.
		foreach (GameObject ghost in ghosts)
			Destroy(ghost);
	}

	#endregion

	public void Save(int slot) {
		
		GameSaver.SaveGame(slot);
	}

	/// <summary>
	/// Searches the player array only. With forceOne, the default, an unknown ID returns player[0],
	/// so callers using the default such as GetSelectedPlayerStateManager never get null while
	/// player[0] exists; only false gives null.
	/// </summary>
	public PlayerStateManager GetPlayerFromId(long youtuberID, bool forceOne = true) {

		{
			foreach (PlayerStateManager p in player) {
				if (p == null)
					continue;
				if (p.youtuberID == youtuberID) {
					return p;
				}
			}
		}
		if (forceOne)
			return player[0];

		return null;
	}

	public static void FireYoutuberChangedEvent() {
		if (eventYoutuberSelected != null)
			eventYoutuberSelected();
	}

	public PlayerStateManager GetPlayerInSceneWithId(int id) {
		PlayerStateManager psm = null;
		// No fallback here, so an ID that is not a player falls through to the search among
		// friends.
		psm = GetPlayerFromId (id, false);

		//checking through friends

		if (psm == null) {
			psm = friends.Find (f => f != null && f.youtuberID == id);
		}

		return psm;
	}

	/// <summary>
	/// Returns the player state manager of the current selected youtuber
	/// </summary>
	public PlayerStateManager GetSelectedPlayerStateManager() {
		return GetPlayerFromId(instance.GetEngine().youtuberSelected);
	}

	public bool IsInPlayers(int youtuberId) {
		return System.Array.Exists(instance.player, pm => pm != null && pm.youtuberID == youtuberId);
	}
	/// <summary>
	/// Returns the closes object to a ceartain player
	/// </summary>
	/// <param name="pmanager">Pmanager.</param>
	public TObject GetCloser(PlayerStateManager pmanager, System.Type objectType, GetCloser_ExtraQuery extraQuery) {
		TObject closeObject = null;
		float minDistance = Mathf.Infinity;

		List<TObject> results ;
		if (extraQuery != null)
			results = tObjects.FindAll (delegate(TObject o) {return o.GetType() == objectType && extraQuery(o);});
		else
			results = tObjects.FindAll (delegate(TObject o) {return o.GetType() == objectType;});

		for ( int i=0 ; i<results.Count; i++) {
			float distance = (results[i].transform.position - pmanager.transform.position).magnitude;



			//if the floor is not the same distance*2
			if (Mathf.Abs(results[i].transform.position.y - pmanager.transform.position.y) > 1.5f)
				distance *= 2;

			if (distance < minDistance) {
				minDistance = distance;
				closeObject = results[i];
			}
		}
		return closeObject;
	}

	public IEnumerator SpawnPlayer(DAO.Youtuber youtuber = null, System.Type ai = null, int dresscode = -1, int dresscode_color = -1, Game.OnPlayerSpawned _callback = null)
	{
		// No youtuber and no special AI means the user's own player. The special AIs are AI_Mom,
		// AI_MomInHouse, AI_Arrow, AI_Technician and AI_Xaxa, and they reach their own spawners
		// lower down.
		if (youtuber == null && (ai == null || (ai != (typeof(AI_Mom)) && ai != (typeof(AI_MomInHouse)) && ai != (typeof(AI_Arrow)) && (ai != typeof(AI_Technician)) && ai != typeof(AI_Xaxa))))//Si es tu jugador
		{
			yield return SpawnUserPlayer(_callback);
			yield break;
		}
		
		//Si es un amigo o una ia especial
		if (ai == null || (ai != (typeof(AI_Mom)) && ai != (typeof(AI_MomInHouse)) && ai != (typeof(AI_Arrow)) && (ai != typeof(AI_Technician)) && ai != typeof(AI_Xaxa)))
		{
			// Looks for the youtuber among friends, skipping the engine's current youtuber. A
			// match in the player array overrides it: that player is reactivated and used.
			bool friendOnScene = false;
			PlayerStateManager sceneFriend = null;
			foreach (var player in friends)
			{
				if (player == null || player.youtuber == null || player.youtuber.GetID() == Engine.Get().youtuber.GetID())
				{
					continue;
				}

				if (player.youtuber.GetID() == youtuber.Id)
				{
					sceneFriend = player;
					friendOnScene = true;
					break;
				}
			}

			if(instance.player != null && instance.IsInPlayers((int)youtuber.Id)){
				
				sceneFriend = instance.GetPlayerFromId(youtuber.Id);
				sceneFriend.gameObject.SetActive(true);

				friendOnScene = true;
			}

            if (ai == typeof(AI_Colaborator))
            {
                Debug.Log("FriendOnScene = " + friendOnScene);
            }

			// Someone already in the scene is not spawned again; their AI is replaced by the
			// requested one and the callback gets the existing manager.
			if (!friendOnScene)
			{
				yield return SpawnOtherYoutuber(youtuber, ai, dresscode, dresscode_color, _callback);

			}
			else if (sceneFriend != null)
			{
				AI_Base currentAI = sceneFriend.gameObject.GetComponent<AI_Base>();
				// An AI_Talk running narrative keeps its AI, and the requested one is not added.
				if (currentAI is AI_Talk)
				{
					if (!(currentAI as AI_Talk).isNarrativa)
					{
						if(currentAI != null)
							Destroy(currentAI);
						AI_Base newai = sceneFriend.gameObject.AddComponent(ai) as AI_Base;
						newai.Init();

						if (newai is AI_Colaborator)
							(newai as AI_Colaborator).colaborator = sceneFriend.youtuber;
					}
				}
				//Destroy current AI & play the instructions of the new one
				else
				{
					if (currentAI != null)
						Destroy(currentAI);
					AI_Base newai = sceneFriend.gameObject.AddComponent(ai) as AI_Base;
					newai.Init();

					if (newai is AI_Colaborator)
						(newai as AI_Colaborator).colaborator = sceneFriend.youtuber;
				}
				
				if (_callback != null)
					_callback(sceneFriend);

			}
		}
		else if (ai == (typeof(AI_Mom)) || ai == (typeof(AI_MomInHouse)))
		{
			// Both mom variants share one spawner; AI_Xaxa falls through to the exception below.
			yield return SpawnMom(ai, _callback);
		}
		else if (ai == (typeof(AI_Technician)))
		{
			yield return SpawnTechnician( _callback);
		}
		else if (ai == (typeof(AI_Arrow)))
		{
			yield return SpawnArrow(_callback);
		}
		else
		{
			throw new System.NotImplementedException("Cacha not yet implemented!");
		}
	}

	/// <summary>
	/// Instantiates the mom at the door's end position with her NavMeshAgent off, warps her agent
	/// there and turns it back on. She is initialized with -1, and unlike the technician and the
	/// arrow she is not added to friends. Only AI_Mom enters the house with the intruder behaviour;
	/// AI_MomInHouse is just initialized.
	/// </summary>
	private IEnumerator SpawnMom(System.Type ai_type, Game.OnPlayerSpawned _callback = null)
	{
		Debug.Log("Spawning mom!");
		TDoor tdoor = instance.tObjects.Find(o => o is TDoor) as TDoor;

		GameObject g = Instantiate(prefabMom, tdoor.trEndPosition.position, tdoor.trEndPosition.rotation);
		NavMeshAgent navagent = g.GetComponent<NavMeshAgent>();
		navagent.enabled = false;

		PlayerStateManager fm = g.GetComponent<PlayerStateManager>();

		fm.uiBubble.enabled = false;
		fm.chrMoveto.GetAgent().Warp (tdoor.trEndPosition.position);
		navagent.enabled = true;

		fm.Initialize(-1);
		fm.isMom = true;
		fm.isFriend = true;

		fm.uiBubble.enabled = true;
		momReference = fm;

		//Add IA Mom
		AI_Base ai = g.AddComponent(ai_type) as AI_Base;
		if (ai is AI_Mom) {
			fm.ChangeState (EPlayerStates.PS_EnterHouse);
			(ai as AI_Mom).SetTodo (instance.GetEngine().unexpectedIntruders.momBehaviour);
		}
		ai.Init ();

		if (_callback != null)
			_callback(fm);
		yield break;

	}

	private IEnumerator SpawnTechnician(Game.OnPlayerSpawned _callback = null)
	{
		// Same placement as SpawnMom. The technician is added to friends and targets the
		// intruder's object.
		TDoor tdoor = instance.tObjects.Find(o => o is TDoor) as TDoor;

		GameObject g = Instantiate(prefabTechnician, tdoor.trEndPosition.position, tdoor.trEndPosition.rotation);
		NavMeshAgent navagent = g.GetComponent<NavMeshAgent>();
		navagent.enabled = false;

		PlayerStateManager fm = g.GetComponent<PlayerStateManager>();

		fm.uiBubble.enabled = false;
		fm.chrMoveto.GetAgent().Warp (tdoor.trEndPosition.position);
		navagent.enabled = true;

		fm.Initialize(-1);
		fm.isTechnician = true;
		fm.isFriend = true;
		friends.Add(fm);

		fm.ChangeState(EPlayerStates.PS_EnterHouse);
		//Add IA

		AI_Base ai = g.AddComponent(typeof(AI_Technician)) as AI_Base;
		(ai as AI_Technician).SetObj (instance.GetEngine ().unexpectedIntruders.tObject);
		ai.Init();

		if (_callback != null)
			_callback(fm);
		yield break;

	}

	private IEnumerator SpawnArrow(Game.OnPlayerSpawned _callback = null)
	{
		// Comes in from the first TWindow's outer start point in state PS_ArrowIn, is added to
		// friends and targets the intruder's object.
		TWindow tdoor = instance.tObjects.Find(o => o is TWindow) as TWindow;

		GameObject g = Instantiate(prefabArrow, tdoor.trStartOuter.position, tdoor.trStartOuter.rotation);
		NavMeshAgent navagent = g.GetComponent<NavMeshAgent>();
		navagent.enabled = false;
		PlayerStateManager fm = g.GetComponent<PlayerStateManager>();
		
		fm.chrMoveto.GetAgent().Warp (tdoor.trStartOuter.position);
		navagent.enabled = true;

		fm.Initialize(-1);
		fm.isArrow = true;
		fm.isFriend = true;
		friends.Add(fm);

		fm.ChangeState(EPlayerStates.PS_ArrowIn);
		//Add IA

		AI_Base ai = g.AddComponent(typeof(AI_Arrow)) as AI_Base;
		(ai as AI_Arrow).SetObj (instance.GetEngine ().unexpectedIntruders.tObject);
		ai.Init();

		if (_callback != null)
			_callback(fm);
		yield break;

	}




	public AvatarData GetNewAvatarFromDresscodes(AvatarData originalAvatar, int dresscode,  int dresscode_color)
	{
		// Picks the torso first. A torso with Dresscode 3 replaces dresscode_color with its own
		// colour, so legs and shoes are chosen in the torso's colour; a piece with no matching
		// clothes keeps what GetCopy returned.
		AvatarData realAvatar = originalAvatar.GetCopy();

		//let's set the clothes
		DAO.Cloth_items cloth1 = ClothDAO.GetCloth(PieceData.Type.torso, dresscode, dresscode_color, (int)realAvatar.sex);
		DAO.Cloth_item c = SetRandomPiece(realAvatar, PieceData.Type.torso, cloth1);

		if (c != null && c.Dresscode == 3) {//if it is informal we forze the dresscode_color to what the torse is.
			dresscode_color = (int)c.Dresscode_color;
		}

		DAO.Cloth_items cloth2 = ClothDAO.GetCloth(PieceData.Type.legs, dresscode, dresscode_color, (int)realAvatar.sex);
		SetRandomPiece(realAvatar, PieceData.Type.legs, cloth2);

		DAO.Cloth_items cloth3 = ClothDAO.GetCloth(PieceData.Type.shoes, dresscode, dresscode_color, (int)realAvatar.sex);
		SetRandomPiece(realAvatar, PieceData.Type.shoes, cloth3);

		return realAvatar;

	}

	private IEnumerator SpawnOtherYoutuber(DAO.Youtuber youtuber, System.Type ai_type, int dresscode = -1, int dresscode_color = -1, Game.OnPlayerSpawned _callback = null)
	{
		Debug.Log("Spawning " + youtuber.Name + "! dress " + dresscode + " dress color " + dresscode_color);

		// Instantiated at y -100 with its agent off and warped to the door's end position, or to
		// the door entrance when there is no TDoor. It is dressed by dresscode, initialized with
		// the youtuber ID and added to friends before the AI is attached.
		GameObject g = Instantiate(prefabPlayer, new Vector3 (0,-100,0), Quaternion.identity);
		NavMeshAgent navagent = g.GetComponent<NavMeshAgent>();
		navagent.enabled = false;
		g.transform.position = new Vector3 (0,-100,0);

		PlayerStateManager fm = g.GetComponent<PlayerStateManager>();

		TDoor tdoor = instance.tObjects.Find(o => o is TDoor) as TDoor;
		if (tdoor != null)
		{
			fm.chrMoveto.GetAgent().Warp(tdoor.trEndPosition.position);
		}
		else if (actionPositions != null && actionPositions.trDoorEntrance)
		{
			fm.chrMoveto.GetAgent().Warp(actionPositions.trDoorEntrance.position);
		}

		fm.uiBubble.enabled = false;

		AvatarData newAvatar = GetNewAvatarFromDresscodes( YoutuberDAO.GetYoutuberController ((int)youtuber.Id).avatar, dresscode, dresscode_color);
		fm.customizer.Customize(newAvatar);
		navagent.enabled = true;
		fm.Initialize((int)youtuber.Id);
		fm.isFriend = true;
		fm.uiBubble.enabled = true;

		friends.Add(fm);

		// PS_EnterHouse is set only when a TDoor exists.
		if (tdoor != null)
		{
			fm.ChangeState(EPlayerStates.PS_EnterHouse);
		}

		if (ai_type != null)
		{
			AI_Base ai = g.AddComponent(ai_type) as AI_Base;
			ai.Init();

			if (ai is AI_Colaborator)
				(ai as AI_Colaborator).colaborator = fm.youtuber;
		}


		if (_callback != null)
			_callback(fm);
		yield break;

	}

	private DAO.Cloth_item SetRandomPiece(AvatarData a, PieceData.Type type, DAO.Cloth_items possibles)
	{
		if (possibles == null || possibles.Count == 0)
		{
			return null;
		}

		// Random.Range with ints excludes the maximum, so a list of 3 picks index 0, 1 or 2
		// uniformly; a null or empty list returns null and leaves the avatar as it was.
		DAO.Cloth_item randomOne = possibles[Random.Range(0, possibles.Count)];
		a.SetPiece(type, (int)randomOne.Model);
		a.SetVariation(type, (int)randomOne.Variation);
		a.SetColor(type, (int)randomOne.Color) ;
		return randomOne;
	}

	private IEnumerator SpawnUserPlayer(Game.OnPlayerSpawned _callback = null)
	{
		// Without ActionPositions.trStartingPlayer the PlayerSpawn marked isMainPlayer is used.
		// Either way the player array is replaced by a single new player, and customization is
		// awaited before Initialize gets the engine youtuber's ID.
		if(actionPositions == null || actionPositions.trStartingPlayer == null){
			PlayerSpawn spawn = spawns.Find (obj => obj.isMainPlayer);
			if (spawn != null) {
				GameObject g = Instantiate (prefabPlayer, spawn.transform.position, spawn.transform.rotation);
				PlayerStateManager fm = g.GetComponent<PlayerStateManager> ();
				player = new PlayerStateManager[1];
				player [0] = fm;

				yield return StartCoroutine (player [0].customizer.cCustomize (instance.GetEngine().youtuber.avatar));
				fm.chrMoveto.GetAgent().Warp (spawn.transform.position);
				player [0].Initialize (engine.youtuber.GetID ());
			}
		}
		else {
			GameObject g = Instantiate(prefabPlayer, actionPositions.trStartingPlayer.position, actionPositions.trStartingPlayer.rotation);
			PlayerStateManager fm = g.GetComponent<PlayerStateManager>();
			player = new PlayerStateManager[1];
			player[0] = fm;

			yield return StartCoroutine (player [0].customizer.cCustomize (instance.GetEngine().youtuber.avatar));
			player [0].Initialize (engine.youtuber.GetID ());
		}



		if (_callback != null)
			_callback(player[0]);
		yield break;

	}

	public IEnumerator SpawnOtherYoutuber(DAO.Youtuber youtuber, PlayerSpawn spawner, int dresscode = -1, int dresscode_color = -1, Game.OnPlayerSpawned _callback = null)
	{

		// A spawner with overrideDresscode replaces both dress arguments.
		if (spawner != null && spawner.overrideDresscode)
		{
			dresscode = (int)spawner.dresscode;
			dresscode_color = (int)spawner.color;
		}
		

		Debug.Log("Spawning " + youtuber.Name + "! dress " + (ClothDAO.Dresscode)dresscode + " dress color " + (ClothDAO.DresscodeColor)dresscode_color);

		GameObject g = Instantiate(prefabPlayer, new Vector3 (0,-100,0), Quaternion.identity);
		NavMeshAgent navagent = g.GetComponent<NavMeshAgent>();
		navagent.enabled = false;
		g.transform.position = new Vector3 (0,-100,0);

		PlayerStateManager fm = g.GetComponent<PlayerStateManager>();

		fm.uiBubble.enabled = false;
		AvatarData newAvatar = GetNewAvatarFromDresscodes( YoutuberDAO.GetYoutuberController ((int)youtuber.Id).avatar, dresscode, dresscode_color);
		fm.customizer.Customize(newAvatar);
		navagent.enabled = true;
		fm.Initialize((int)youtuber.Id);
		fm.isFriend = true;
		fm.uiBubble.enabled = true;

		friends.Add(fm);

		// With a spawner the character is warped and rotated onto it and handed to SetupPlayer;
		// this overload attaches no AI and sets no enter-house state.
		if (spawner != null) {
			fm.chrMoveto.GetAgent().Warp (spawner.transform.position);
			fm.transform.rotation = spawner.transform.rotation;

			spawner.SetupPlayer (fm);
		}


		if (_callback != null)
			_callback(fm);
		yield break;
	}
	#endregion
}
