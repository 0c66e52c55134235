/*
 * Runs one character's behaviour: a table of state objects keyed by EPlayerStates, a queue of
 * pending orders, and helpers that send each animator call to every Animator on the character.
 * Initialize builds the state table, body colliders, cloth colliders and material settings, then
 * enters the initial state; ChangeState needs the stateList that only Initialize creates.
 * EnqueueAction filters incoming orders, numbers them and appends them. Each Update hides or shows
 * the body by floor, sets animator speed from the day length, retires finished orders, and
 * CheckQueue then turns the first active queued order into a currentAction and wantedState, which
 * the current state's OnUpdate acts on. PauseCurrentAction, ResumAction and CancelCurrentAction
 * change orders by id and raise the per-character order events.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Registers itself with Game.instance as a pausable element in Initialize and removes that
/// registration in OnDestroy; both IPausable callbacks here are empty.
/// </summary>
public class PlayerStateManager : MonoBehaviour, IPausable {
    #region Constants
    public const float defaultSpeed = 1.54f;
    public const float DISTANCE_TALK = 0.6f;
    public const float DISTANCE_BLACKMARKET = 2f;
    #endregion
    private bool isPlayerComplete;

    //Player Animator
    private Animator _animator;

    //Player Animator Expression
    private Animator _animatorExpression;

    /// <summary>
    /// Filled once by the animatorParts getter and never rebuilt, so an Animator added to the
    /// hierarchy after the first access does not receive triggers, bools or speed changes.
    /// </summary>
    private Animator[] _animatorParts;

    /// <summary>
    /// Pending orders in insertion order. The running order (currentOrderQueue) stays in this list
    /// until it ends or is cancelled, so it counts toward the limit of four that EnqueueAction
    /// enforces. Paused orders also stay here with isActive false.
    /// </summary>
    public List<OrderQueue> actionQueue;

    #region State
    /// <summary>
    /// Initialize resets initialStateEnum to PS_Idle before it calls ChangeState, so a value set in
    /// the inspector has no effect on the state that is entered.
    /// </summary>
    [Header("States")]
    public EPlayerStates initialStateEnum = EPlayerStates.PS_Idle;
    #endregion

    #region Order
    /// <summary>
    /// currentOrder holds the kind of the order being worked on. While it is anything other than
    /// OA_None, CheckQueue does not start another order.
    /// </summary>
    [Header("Order")]

    //Ordenes
    public EOrderActions currentOrder;
    #endregion

    #region Action
    /// <summary>
    /// Assign the action through the currentAction property so that lastAction keeps the previous
    /// value; writing _currentAction directly skips that.
    /// </summary>
    [Header("Action")]

    //Animaciones
    public EPlayerActions _currentAction;

    public bool hasDoneVlog;
    #endregion
    /// <summary>
    /// Written only by the currentAction setter. Assigning the same action twice leaves lastAction
    /// equal to currentAction.
    /// </summary>
    public EPlayerActions lastAction;
    /// <summary>
    /// ChangeState moves the old value into previousStateEnum before it writes the new one, so
    /// these two fields always differ by exactly one transition.
    /// </summary>
    public EPlayerStates currentStateEnum;
    public EPlayerStates previousStateEnum;

    #region References
    [Header("References")]
    public bool autoInit;
    /// <summary>
    /// ChangeState stops this component's NavMesh agent on every transition, and Update zeroes the
    /// agent speed while the game is paused, so this reference must be set before either runs.
    /// </summary>
    public CharacterMoveTo chrMoveto;
    public PlayerCustomizer customizer;
    public UIBubble uiBubble;
    public CameraWebCamRealtimeRT cameraWebVlog;
    public CameraWebCamRealtimeRT cameraWebUnboxing;
    public CameraWebCamRealtimeRT cameraWebInterview;
    #endregion

    #region Data
    /// <summary>
    /// gotoPosition is the destination for walking and wandering; GoTo writes it together with
    /// PA_Goto and didUpdateGoToPosition.
    /// </summary>
    [Header("Data")]

    //Posicion a la que ir, para los estados de vagar y andar
    public Vector3 gotoPosition;
    /// <summary>
    /// CheckQueue overwrites this with the started order's targetPlayer whenever an order stays
    /// current after the switch.
    /// </summary>
    public PlayerStateManager targetPlayer;
    /// <summary>
    /// Set to true by GoTo and by CheckQueue when it starts an OA_WalkTo order; nothing in this
    /// class sets it back to false.
    /// </summary>
    public bool didUpdateGoToPosition;
    public bool isFriend;
    public bool isCollaborator;
    /// <summary>
    /// Initialize first looks this up by ID, then, if the ID matches the engine's own youtuber,
    /// swaps in the engine's instance. CheckIdle relies on this when it compares the two by
    /// reference to decide whether auto eat and auto rest apply.
    /// </summary>
    public YoutuberController youtuber;
    /// <summary>
    /// Initialize overwrites this value with its argument; the autoInit path passes -1.
    /// </summary>
    public int youtuberID = -1;
    public bool hasDrink;
    public GameObject goDrink;
    public GameObject goMicro;
    public Transform goToTransform;
    /// <summary>
    /// Remembers whether the body was shown on the previous frame, so Update toggles renderers,
    /// bubble and bones only on the frame the floor visibility changes, not on every frame.
    /// </summary>
    private bool lastWasEnabled = true;
    /// <summary>
    /// The order being carried out, or null when idle. Pausing keeps the reference but sets its
    /// isActive to false; cancelling sets it to null.
    /// </summary>
    public OrderQueue currentOrderQueue;

    public TObject currentObject;
    /// <summary>
    /// Compared with Game.instance.currentActiveFloor in Update: when it is higher, the body is
    /// hidden. Initialize resets it to 0.
    /// </summary>
    public int currentFloor;
    /// <summary>
    /// Initialize resets this to false, and CheckQueue cancels any OA_GoExam order while it is
    /// false.
    /// </summary>
    public bool canGoToExam;
    public bool isMom;
    public bool isXaxa;

    public bool isTechnician;
    public bool isArrow;
    public bool isSegurata;
    public bool isVIP;
    public GameObject monitorToGive;

    public PlayerTalkState.ETalkSubject talkSubject;

    public bool hasGamePresentation;
    public int gamePresentationID;

    /// <summary>
    /// Initialize resets this counter to zero.
    /// </summary>
    public int timesTalkedInCurrentAppearence;
	public bool sellsStuff;
	public int sellType;

	public int questNumber;
	public int completedQuest;

	//Sprites para las cajas de venta que se mostraran en el inventario de la tienda
	public Sprite caratulaGameForSell;
	/// <summary>
	/// Initialize replaces this with an empty list. HasCompletedMarketMiniMissions reads it and
	/// treats an empty list as not complete.
	/// </summary>
	public List<EventMiniGameController> eventMinigameController;

    public DAO.Decoration_item rewardDeco;
    public DAO.Cloth_item rewardCloth;
    public DAO.Gaming_platform consoleForSell;
	public DAO.Gaming_game gameForSell;
    #endregion
    /// <summary>
    /// CheckQueue copies this from the started order at the end of its switch, as long as the order
    /// was not cancelled there.
    /// </summary>
    public bool playerIsActive;

    //COLLIDERS
    private Collider[] colliders;
    private SkinnedMeshRenderer smr;
    public OutlineObject[] outlines;
    /// <summary>
    /// Seconds of engine time spent idle, added up by CheckIdle. CheckQueue resets it to zero while
    /// any active order exists, and CheckIdle resets it after queuing an automatic meal or rest.
    /// </summary>
    private float timeIdle;

    /// <summary>
    /// Set by CheckIdle when it queues an automatic meal because hunger fell low.
    /// </summary>
    public bool autoEat;
    public GameObject estropajo;
    public BasePlayerState currentState;
    /// <summary>
    /// Maps each EPlayerStates value to one state object built in Initialize. The same instance is
    /// reused every time that state is entered. ChangeState reads it with an as cast, so a key that
    /// was never registered yields null.
    /// </summary>
    private Hashtable stateList;
    private BipedBones bipedBones;
    /// <summary>
    /// Update returns early while this is true; Initialize sets it to false.
    /// </summary>
    private bool pause;

    /// <summary>
    /// Every SkinnedMeshRenderer under the character, including inactive ones, gathered once in
    /// Initialize and used to hide or show the body by floor.
    /// </summary>
    private Renderer[] allRenderers;
    private GameObject listener_temp;

    #region Animator_Calls
    /// <summary>
    /// Finds the Animator on the first child the first time it is read and caches it. The character
    /// needs at least one child, because GetChild(0) throws on an empty hierarchy.
    /// </summary>
    public Animator root_animator_player
    {
        get {
            if(this._animator == null) {
                this._animator = this.transform.GetChild(0).GetComponent<Animator>();
            }
            return this._animator;
        }
    }

    /// <summary>
    /// Reaches the Animator on the eye bone through the BipedBones below the first child. If there
    /// is no BipedBones or eye bone, the result stays null and the search runs again on the next
    /// read.
    /// </summary>
    public Animator animatorExpression
    {
        get {
            if (this._animatorExpression == null) {
                Transform mesh = this.transform.GetChild(0);
                if (mesh) {
                    BipedBones bipecBones = mesh.GetComponentInChildren<BipedBones>();
                    if(bipecBones != null && bipecBones.eyeBone) {
                        this._animatorExpression = bipecBones.eyeBone.GetComponent<Animator>();
                    }
                }                
            }
            return this._animatorExpression;
        }
    }

    /// <summary>
    /// Built on first read from every Animator in the hierarchy, then cached in _animatorParts. All
    /// the Animator* helpers below loop over this array, so the body, accessories and root stay in
    /// sync.
    /// </summary>
    public Animator[] animatorParts {
        get {
            if(this._animatorParts == null) {
                List<Animator> writableList = new List<Animator>();

                // Obtenemos todos los Animator que hay en el GameObject y todos sus que estan el los hijos, a excepcion de los que esten en GameObjects con el nombre "emoticon", "bubble" o "root_smr"
                Animator[] root_paccesorieses = this.GetComponentsInChildren<Animator>();

                for(int i = 0; i < root_paccesorieses.Length; i++) {
                    // Animators on objects named emoticon, bubble or root_smr are left out, so
                    // UI-like parts and the skinned root do not get body triggers from this loop.
                    if(root_paccesorieses[i].gameObject.name != "emoticon" && root_paccesorieses[i].gameObject.name != "bubble" && root_paccesorieses[i].gameObject.name != "root_smr") {
                        writableList.Add(root_paccesorieses[i]);
                    }
                }

                // The root animator is appended explicitly, so it is still included when its
                // object is one of the names filtered out above.
                writableList.Add(this.root_animator_player);

                this._animatorParts = writableList.ToArray();
            }
            return this._animatorParts;
        }

    }

    /// <summary>
    /// Sends the trigger to every part, whether or not that part's controller defines the
    /// parameter. The bool, int, float and ResetTrigger helpers below follow the same pattern.
    /// </summary>
    public void AnimatorSetTrigger(string trigger) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            this.animatorParts[i].SetTrigger(trigger);
        }
    }

    /// <summary>
    /// Update calls this on every frame with the speed it derives from the day length, so any other
    /// value set here lasts only until the next frame.
    /// </summary>
    public void SetAnimatorSpeed(float _speed) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            this.animatorParts[i].speed = _speed;
        }
    }

    public void AnimatorSetBool(string key, bool value) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            this.animatorParts[i].SetBool(key, value);
        }
    }

    public void AnimatorSetInteger(string key, int value) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            this.animatorParts[i].SetInteger(key, value);
        }
    }

    public void AnimatorSetFloat(string key, float value) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            this.animatorParts[i].SetFloat(key, value);
        }
    }

    /// <summary>
    /// Plays the state only on parts that are initialized and have a state with that name on the
    /// given layer. Other parts are skipped without a warning, so accessories without that clip
    /// keep their current state. nt is the normalized start time.
    /// </summary>
    public void AnimatorPlay(string anim, int layer = 0, float nt = 0) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            if(this.animatorParts[i].isInitialized && this.animatorParts[i].HasState(layer, Animator.StringToHash(anim))) {
                this.animatorParts[i].Play(anim, layer, nt);
            }
        }
    }

    /// <summary>
    /// Same as the string overload, but takes a state hash as produced by Animator.StringToHash.
    /// </summary>
    public void AnimatorPlay(int anim, int layer = 0, float nt = 0) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            if(this.animatorParts[i].isInitialized && this.animatorParts[i].HasState(layer, anim)) {
                this.animatorParts[i].Play(anim, layer, nt);
            }
        }
    }

    public void AnimatorResetTrigger (string trigger) {
        for(int i = 0; i < this.animatorParts.Length; i++) {
            this.animatorParts[i].ResetTrigger(trigger);
        }
    }
    #endregion

    /// <summary>
    /// Fires the hurra trigger only when layer 0 of the root animator is in a state tagged idle, so
    /// the celebration does not interrupt another animation.
    /// </summary>
    public void TriggerCelebrateLevel() {
        if(root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("idle")) {
            AnimatorSetTrigger("hurra");
        }
    }

    public void TriggerCelebrateDone() {
        AnimatorSetTrigger("targetdone");
    }

    #region Convention
    public enum CollectioType {
        Games,
        Consoles
    }
    #endregion

    #region Target
    /// <summary>
    /// The setter copies the old value into lastAction before storing the new one, on every
    /// assignment made through this property.
    /// </summary>
    public EPlayerActions currentAction
    {
        get { return _currentAction; }
        set { lastAction = _currentAction; _currentAction = value; }
    }
    #endregion

    /// <summary>
    /// Returns null until SetUpColliders has run.
    /// </summary>
    public BipedBones GetBipedbones() {
        return bipedBones;
    }

    //Invocado durante initialize
    public void SetUpColliders () {
        // Caches BipedBones, looks for an Estropajo child under the right hand bone when isMom is
        // set and no estropajo is assigned yet, asks BipedBones to add the body colliders, stores
        // them, and collects the OutlineObject components.
        bipedBones = this.gameObject.GetComponentInChildren<BipedBones>();
        if(this.isMom && !this.estropajo) {
            Transform tt = bipedBones.handBoneR.FindChild("Estropajo");
            if(tt) {
                this.estropajo = tt.gameObject;
            }
        }
        // The collider flag passed to AddColliders is true only when this character's youtuberID
        // equals the engine's own youtuber ID, which relies on Initialize having set youtuberID
        // first.
        bool createCollLab = false;
        if(this.youtuberID == Game.instance.GetEngine().youtuber.GetID()) {
            createCollLab = true;
        }
        this.colliders = bipedBones.AddColliders(createCollLab);

        this.outlines = this.gameObject.GetComponentsInChildren<OutlineObject>();
    }

    /// <summary>
    /// Does nothing before SetUpColliders has filled colliders; after that it enables or disables
    /// every body collider together.
    /// </summary>
    public void SetColliders (bool value) {
        if(this.colliders == null) {
            return;
        }
        for(int i = 0; i < this.colliders.Length; i++) {
            this.colliders[i].enabled = value;
        }
    }

    #region Mono

    /// <summary>
    /// The order of steps matters. Flags and rewards are reset first. The youtuber is resolved
    /// next, and the pause list registration follows. Every state object is then built. After that
    /// come animator warnings, colliders (which the cloth loop needs), cloth and material settings,
    /// and the isMacho bool. The initial state is entered last, once everything the state may read
    /// exists. A repeated call builds a fresh state table rather than adding to the old one.
    /// </summary>
    public void Initialize (int _id) {
        this.pause = false;
        this.canGoToExam = false;
        this.isMom = false;
        this.isXaxa = false;

        this.initialStateEnum = EPlayerStates.PS_Idle;
	    gameForSell = null;
	    rewardDeco = null;
        rewardCloth = null;
	    consoleForSell = null;
        timesTalkedInCurrentAppearence = 0;
        youtuberID = _id;
        // The DAO lookup can return a separate controller with the same ID as the engine's
        // youtuber. Swapping in the engine's instance means this character and the engine share
        // one object, so changes to action, energy and hunger are seen by both.
        this.youtuber = YoutuberDAO.GetYoutuberController(this.youtuberID);
        if(this.youtuber != null && this.youtuber.GetID() == Game.instance.GetEngine().youtuber.GetID()) {
            this.youtuber = Game.instance.GetEngine().youtuber;
        }
        this.currentFloor = 0;
        // Registers for pause callbacks; OnDestroy removes the entry again.
        Game.instance.AddPausableElement(this);

        // A new table on every call, so calling Initialize again does not throw on duplicate keys.
        this.stateList = new Hashtable();

        this.eventMinigameController = new List<EventMiniGameController>();
        this.actionQueue = new List<OrderQueue>();
        // Each state gets this manager in its constructor, and ChangeState switches between these
        // instances. A state that is not added here cannot be entered.
        this.stateList.Add(EPlayerStates.PS_Walk, new PlayerWalkingState(this));
        this.stateList.Add(EPlayerStates.PS_Idle, new PlayerIdleState(this));
        this.stateList.Add(EPlayerStates.PS_ComputerUse, new PlayerComputerUseState(this));
        this.stateList.Add(EPlayerStates.PS_BedUse, new PlayerUseBedState(this));
        this.stateList.Add(EPlayerStates.PS_ClosetUse, new PlayerClosetUseState(this));
        this.stateList.Add(EPlayerStates.PS_ConsoleUse, new PlayerConsoleUseState(this));
        this.stateList.Add(EPlayerStates.PS_Study, new PlayerStudyState(this));
        this.stateList.Add(EPlayerStates.PS_UseMobile, new PlayerUseMobileState(this));
        this.stateList.Add(EPlayerStates.PS_PhoneCall, new PlayerPhoneCallState(this));
        this.stateList.Add(EPlayerStates.PS_UseFreezer, new PlayerUseFreezerState(this));
        this.stateList.Add(EPlayerStates.PS_UseTablet, new PlayerUseTabletState(this));
        this.stateList.Add(EPlayerStates.PS_Talk, new PlayerTalkState(this));
        this.stateList.Add(EPlayerStates.PS_Dance, new PlayerDanceState(this));
        this.stateList.Add(EPlayerStates.PS_PrepareParty, new PlayerPreparePartyState(this));
        this.stateList.Add(EPlayerStates.PS_BoxOpen, new PlayerBoxOpenState(this));
        this.stateList.Add(EPlayerStates.PS_ExitHouse, new PlayerExitHouseState(this));
        this.stateList.Add(EPlayerStates.PS_Drink, new PlayerDrinkState(this));
        this.stateList.Add(EPlayerStates.PS_UsePortable, new PlayerUsePortableState(this));
        this.stateList.Add(EPlayerStates.PS_Butaca, new PlayerButacaState(this));
        this.stateList.Add(EPlayerStates.PS_Speech, new PlayerSpeechState(this));
        this.stateList.Add(EPlayerStates.PS_GuitarUse, new PlayerGuitarUseState(this));
        this.stateList.Add(EPlayerStates.PS_StandThink, new PlayerStandThink(this));
        this.stateList.Add(EPlayerStates.PS_Bronca, new PlayerBroncaState(this));
        this.stateList.Add(EPlayerStates.PS_Congratulate, new PlayerCongratulateState(this));
        this.stateList.Add(EPlayerStates.PS_Paga, new PlayerPagaState(this));
        this.stateList.Add(EPlayerStates.PS_StealPC, new PlayerStealPC(this));
        this.stateList.Add(EPlayerStates.PS_Present, new PlayerPresentState(this));
        this.stateList.Add(EPlayerStates.PS_GiveMonitor, new PlayerGiveMonitorState(this));
        this.stateList.Add(EPlayerStates.PS_AskDate, new PlayerAskDateState(this));
        this.stateList.Add(EPlayerStates.PS_AskEngage, new PlayerAskEngageState(this));
        this.stateList.Add(EPlayerStates.PS_AskCollaboration, new PlayerAskCollaborationState(this));
        this.stateList.Add(EPlayerStates.PS_Flirt, new PlayerFlirtState(this));
        this.stateList.Add(EPlayerStates.PS_Kiss, new PlayerKissState(this));
        this.stateList.Add(EPlayerStates.PS_BreakPartner, new PlayerBreakCollaboratorState(this));
        this.stateList.Add(EPlayerStates.PS_Gift, new PlayerGiftRelationState(this));
        this.stateList.Add(EPlayerStates.PS_Hug, new PlayerHugState(this));
        this.stateList.Add(EPlayerStates.PS_AskRelation, new PlayerAskRelationState(this));
        this.stateList.Add(EPlayerStates.PS_BreakRelation, new PlayerBreakRelationState(this));
        this.stateList.Add(EPlayerStates.PS_SuperKiss, new PlayerSuperKissState(this));
        this.stateList.Add(EPlayerStates.PS_Selfie, new PlayerSelfieState(this));
        this.stateList.Add(EPlayerStates.PS_Mobile, new PlayerMobileState(this));
        this.stateList.Add(EPlayerStates.PS_DanceGangnam, new PlayerDanceGangnamState(this));
        this.stateList.Add(EPlayerStates.PS_PlayConvention, new PlayerPlayConventionState(this));
        this.stateList.Add(EPlayerStates.PS_InterviewConvention, new PlayerInterviewState(this));
        this.stateList.Add(EPlayerStates.PS_Collection, new PlayerCollectionState(this));
        this.stateList.Add(EPlayerStates.PS_EnterHouse, new PlayerEnterHouseState(this));
        this.stateList.Add(EPlayerStates.PS_Repair, new PlayerRepairState(this));

        this.stateList.Add(EPlayerStates.PS_Clean, new PlayerCleanState(this));
        this.stateList.Add(EPlayerStates.PS_ArrowIn, new PlayerArrowInState(this));
        this.stateList.Add(EPlayerStates.PS_ArrowOut, new PlayerArrowOutState(this));
        this.stateList.Add(EPlayerStates.PS_ArrowShot, new PlayerArrowShotState(this));
        this.stateList.Add(EPlayerStates.PS_Pose, new PlayerPoseForPhotoState(this));
        this.stateList.Add(EPlayerStates.PS_PhotocallExit, new PlayerExitPhotocallState(this));

        this.stateList.Add(EPlayerStates.PS_Recreativa, new PlayerRecreativaState(this));

        this.stateList.Add(EPlayerStates.PS_RecordVlog, new PlayerRecordVlogState(this));
        this.stateList.Add(EPlayerStates.PS_RecordInterview, new PlayerRecordInterview(this));

        this.stateList.Add(EPlayerStates.PS_PlayComputerDuo, new PlayerPlayPcDuo(this));
        this.stateList.Add(EPlayerStates.PS_PlayConsoleDuo, new PlayerPlayConsoleDuo(this));
        this.stateList.Add(EPlayerStates.PS_PlayPortableDuo, new PlayerPlayPortableDuo(this));
        this.stateList.Add(EPlayerStates.PS_PlayTabletDuo, new PlayerPlayTabletDuo(this));

        this.stateList.Add(EPlayerStates.PS_ComputerUseAuto, new PlayerComputerUseAutoState(this));
        this.stateList.Add(EPlayerStates.PS_ComputerPlayAuto, new PlayerComputerPlayAutoState(this));
        this.stateList.Add(EPlayerStates.PS_ConsolePlayAuto, new PlayerConsolePlayAutoState(this));
        this.stateList.Add(EPlayerStates.PS_PortablePlayAuto, new PlayerPortablePlayAutoState(this));
        this.stateList.Add(EPlayerStates.PS_TabletPlayAuto, new PlayerTabletPlayAutoState(this));

        // Reading animatorParts here builds and caches the part list, so every Animator present at
        // this point is included from now on.
        foreach(Animator animator in this.animatorParts) {
            animator.logWarnings = false;
        }
        // Must run before the cloth loop below, because that loop reads the colliders field that
        // SetUpColliders fills.
        this.SetUpColliders();
        // Every Cloth in the hierarchy gets the capsule colliders from the body colliders, so
        // cloth simulation collides with the character's limbs.
        Cloth[] cloths = base.GetComponentsInChildren<Cloth>();
        foreach(Cloth item in cloths) {
            List<CapsuleCollider> _capsuleColliders = new List<CapsuleCollider>();
            List<SphereCollider> _sphereColliders = new List<SphereCollider>();
            foreach(Collider collider in colliders) {
                if(collider is CapsuleCollider) {
                    _capsuleColliders.Add(collider as CapsuleCollider);
                } else if(collider is SphereCollider) {
                    _sphereColliders.Add(collider as SphereCollider);
                }
            }
            item.capsuleColliders = _capsuleColliders.ToArray();
        }

        // Reading r.materials gives per-renderer material instances, so setting _VisibleThrough to
        // 0 changes only this character. Only materials using the game's single- or double-sided
        // shader are changed.
        allRenderers = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for(int i = 0; allRenderers != null && i < allRenderers.Length; i++) {
            Renderer r = allRenderers[i];
            foreach(Material m in r.materials) {
                if(m.shader == Game.instance.myShader || m.shader == Game.instance.myShaderDoubleSided) {
                    m.SetInt("_VisibleThrough", 0);
                }
            }
        }

        // isMacho defaults to true and becomes false only when the youtuber exists and its
        // data.Sex is 1; a character with no youtuber counts as true.
        bool isMacho = true; //default
        if(this.youtuber != null && this.youtuber.data.Sex == 1) {
            isMacho = false;
        }
        AnimatorSetBool("isMacho", isMacho);

        // Because initialStateEnum was reset above, this always enters PS_Idle. On a repeated
        // Initialize, the previous state's OnExitState runs first.
        this.ChangeState(this.initialStateEnum);
    }

    private void OnEnable() {
    }

    private void OnDisable() {

    }

    /// <summary>
    /// Takes a micro item from the factory, parents it to the right hand bone of the customizer's
    /// root, and resets its local transform so it sits at the bone's pivot. If the factory returns
    /// nothing, an error is logged and goMicro stays null.
    /// </summary>
    public void GiveMicro() {
        this.goMicro = Game.instance.itemsAssigner.GetFactoryItem("micro");
        if(this.goMicro) {
            this.goMicro.SetActive(true);
            this.goMicro.transform.SetParent(this.customizer.smc.root.GetComponent<BipedBones>().handBoneR);
            this.goMicro.transform.localPosition = Vector3.zero;
            this.goMicro.transform.localRotation = Quaternion.identity;
            this.goMicro.transform.localScale = Vector3.one;
        } else {
            Debug.LogError("Micro was not given");
        }
    }

    /// <summary>
    /// Like GiveMicro, but with a fixed local offset in the hand. hasDrink becomes true only when
    /// an item was obtained, and Update sends hasDrink to the animators on every frame.
    /// </summary>
    public void GiveDrink() {
        this.goDrink = Game.instance.itemsAssigner.GetFactoryItem("vasotubo");
        if(this.goDrink) {
            this.hasDrink = true;
            this.goDrink.SetActive(true);
            this.goDrink.transform.SetParent(this.customizer.smc.root.GetComponent<BipedBones>().handBoneR);
            this.goDrink.transform.localPosition = new Vector3(-0.05f, 0f, -0.031f);
            this.goDrink.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            this.goDrink.transform.localScale = Vector3.one;
        } else {
            Debug.LogError("Drink was not given");
        }
    }

    /// <summary>
    /// Deactivates the cup instead of destroying it and keeps the goDrink reference. hasDrink is
    /// cleared even when there was no cup.
    /// </summary>
    public void DisposeDrink() {
        if(this.goDrink) {
            this.goDrink.SetActive(false);
        }
        this.hasDrink = false;
    }
    #endregion

    //Unica funcion que cambia el state
    public void ChangeState(EPlayerStates newState) {
        // The enums are recorded first, then the old state's OnExitState runs, the agent stops,
        // and the new state's OnEnterState runs. Switching to the same state still runs exit and
        // enter.
        this.previousStateEnum = this.currentStateEnum;
        this.currentStateEnum = newState;
        if(this.currentState != null) {
            this.currentState.OnExitState();
        }
        // The agent is stopped only while it is on a NavMesh, since NavMeshAgent movement commands
        // need the agent placed on one.
        if(chrMoveto.GetAgent().isOnNavMesh) {
            chrMoveto.GetAgent().Stop();
        }
        // An EPlayerStates value that Initialize did not register gives null here, and the
        // OnEnterState call on the next line then throws.
        this.currentState = this.stateList[newState] as BasePlayerState;
        this.currentState.OnEnterState();
    }

    /// <summary>
    /// Changes only the movement target and action; the order queue and currentOrder are left as
    /// they are.
    /// </summary>
    public void GoTo(Vector3 pos) {
        this.gotoPosition = pos;
        this.currentAction = EPlayerActions.PA_Goto;
        this.didUpdateGoToPosition = true;
    }

    /// <summary>
    /// Both IPausable callbacks are empty. Update stops state work on its own by checking the
    /// engine's game_paused flag each frame.
    /// </summary>
    public void OnPause() {

    }
    public void OnResum() {

    }

    #region Order handling

    /// <summary>
    /// Per-character order events. OrdererQueued fires after the order has its id, OrdererEnded
    /// fires before the order fields are cleared, and OrderCancelled carries the cancelled order's
    /// id.
    /// </summary>
    public event System.Action event_OrderPaused;
    public event System.Action event_OrderResumed;
    public event System.Action<OrderQueue> event_OrdererQueued;
    public event System.Action<OrderQueue> event_OrdererEnded;
    public event System.Action<int> event_OrderCancelled;
    /// <summary>
    /// Static events shared by every character, so one subscription hears all characters. They are
    /// raised through the OnEvent_* helpers below.
    /// </summary>
    public static event System.Action<int> event_MetWithSomeone;
    public static event System.Action<int> event_AskedDate;
    public static event System.Action<int> event_IncreaseToFriend;
    public static event System.Action<int> event_MinigameCompleteWithScore;
    public static event System.Action<int> event_IncreasedRelation;
    public static event System.Action<int> event_TalkedWith;
    public static event System.Action<int> event_DancedWith;
    public static event System.Action event_startedMinigame;
    /// <summary>
    /// Each helper checks for subscribers first, so raising an event with no listeners does nothing
    /// instead of throwing.
    /// </summary>
    public static void OnEvent_MetWithSomeone(int _id) {
        if(event_MetWithSomeone != null) {
            event_MetWithSomeone(_id);
        }
    }
    public static void OnEvent_AskedDate(int _id) {
        if(event_AskedDate != null) {
            event_AskedDate(_id);
        }
    }
    public static void OnEvent_event_IncreaseToFriend(int _id) {
        if(event_IncreaseToFriend != null) {
            event_IncreaseToFriend(_id);
        }
    }

    public static void OnEvent_eventMinigameCompleteWithScore(int score) {
        if(event_MinigameCompleteWithScore != null) {
            event_MinigameCompleteWithScore(score);
        }
    }
    public static void OnEvent_event_IncreasedRelation(int _id)
    {
        if (event_IncreasedRelation != null)
        {
            event_IncreasedRelation(_id);
        }
    }
    public static void OnEvent_event_TalkedWith(int _id)
    {
        if (event_TalkedWith != null)
        {
            event_TalkedWith(_id);
        }
    }
    public static void OnEvent_event_DancedWith(int _id)
    {
        if (event_DancedWith != null)
        {
            event_DancedWith(_id);
        }
    }
    public static void OnEvent_StartedMinigame()
    {
        if (event_startedMinigame != null)
        {
            event_startedMinigame();
        }
    }

    /// <summary>
    /// Matches the running order first and then any queued order of that kind. Paused orders count
    /// as well, since isActive is not checked.
    /// </summary>
    public bool IsOrderEnqueued(EOrderActions order) {
        if(currentOrderQueue != null && currentOrderQueue.order == order) {
            return true;
        }
        if(actionQueue.Find(q => { return q.order == order; }) != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs a collection order at once instead of queuing it: pauses the engine, starts a shelf
    /// camera transition, and stores the order's video youtuber ID. The order needs a non-null
    /// targetObject.
    /// </summary>
    void CollectionEnter(OrderQueue order)
    {
        Game.instance.GetEngine().pause();

        // Compares type names as strings. A TCollectionGames target starts the games transition,
        // and any other target type starts the consoles transition.
        if (typeof(TCollectionGames).ToString() == order.targetObject.GetType().ToString())
        {
            Game.instance.GetEngine().gamesShelf.StartGamesCameraTransition();
        }
        else
        {
            Game.instance.GetEngine().gamesShelf.StartConsolesCameraTransition();
        }
        id_youtuber_collection = order.id_youtuber_video;
    }

    public int id_youtuber_collection;

    /// <summary>
    /// Static, so ids are unique across all characters. It is incremented before use, so the first
    /// id is 1 and -1 stays free to mean "no index" in the pause and cancel methods.
    /// </summary>
    private static int orderId = 0;

    //NOTE: The player's order queue
    public bool EnqueueAction(OrderQueue order) {
        // OA_Collection and OA_Mobile are handled at once and never queued, and both return false.
        // The caller gets true only when the order was added to actionQueue.
        if (order.order == EOrderActions.OA_Collection)
        {
            CollectionEnter(order);
            return false;
        }
        if(order.order == EOrderActions.OA_Mobile) 
        { 
            UIController.instance.ShowScreen(UIController.EPopup.Mobile); 
            return false; 
        }

        // While seated in the cinema, only butaca orders and talk orders are accepted.
        if (this.currentAction == EPlayerActions.PA_Butaca || this.currentStateEnum == EPlayerStates.PS_Butaca)
        {
            if(Loader.ActualScene == Loader.Escenario.cine)
            {
                if (order.wantedState != EPlayerStates.PS_Butaca && order.order != EOrderActions.OA_Talk)
                {
                    return false;
                }
            }
        }

        // Rejects a fifth order once four are held (the running one included). It also rejects
        // another CreateVideo, BoxOpen or WaitVideo while one of the same kind is running. For
        // example, with currentOrder OA_BoxOpen, a new OA_BoxOpen returns false.
        if(this.actionQueue.Count >= 4 || ( this.currentOrder == order.order && (this.currentOrder == EOrderActions.OA_CreateVideo || this.currentOrder == EOrderActions.OA_BoxOpen || this.currentOrder == EOrderActions.OA_WaitVideo))) {
            return false;
        }

        // A box opening is also refused when one is already waiting in the queue, not only when
        // one is running.
        if(order.order == EOrderActions.OA_BoxOpen) {
            if(this.currentOrder == EOrderActions.OA_BoxOpen || (actionQueue.Count > 0 && new List<OrderQueue>(this.actionQueue.ToArray()).Find(o => o.order == EOrderActions.OA_BoxOpen) != null)) {
                return false;
            }
        }

        // CreateVideo, WaitVideo and Course follow the same rule: at most one of each, counting
        // both the running order and the queue.
        if(order.order == EOrderActions.OA_CreateVideo) {
            if((currentOrderQueue != null && currentOrderQueue.order == EOrderActions.OA_CreateVideo) || this.actionQueue.Find(o => o.order == EOrderActions.OA_CreateVideo) != null) {
                return false;
            }
        }

        if(order.order == EOrderActions.OA_WaitVideo) {
            if((currentOrderQueue != null && currentOrderQueue.order == EOrderActions.OA_WaitVideo) || this.actionQueue.Find(o => o.order == EOrderActions.OA_WaitVideo) != null) {
                return false;
            }
        }

        if(order.order == EOrderActions.OA_Course) {
            if((currentOrderQueue != null && currentOrderQueue.order == EOrderActions.OA_Course) || this.actionQueue.Find(o => o.order == EOrderActions.OA_Course) != null) {
                return false;
            }
        }

        if(order.order == EOrderActions.OA_Mobile) {
            if((currentOrderQueue != null && currentOrderQueue.order == EOrderActions.OA_Mobile) || this.actionQueue.Find(o => o.order == EOrderActions.OA_Mobile) != null) {
                return false;
            }
        }

        //WalkTo evita que se encole y se sobreescriba la acción. ( la variable currentOrder es distinta a currentAction )
        if(order.order == EOrderActions.OA_WalkTo && this.currentOrder != EOrderActions.OA_WalkTo && this.currentOrder != EOrderActions.OA_None) {
            // A walk is refused while any other order kind is running. For example, with
            // currentOrder OA_Eat, a WalkTo returns false, so clicking the floor cannot overwrite
            // that action.
            return false;
        }

        // When the running order is a walk, any new order replaces the walk instead of waiting
        // behind it.
        if(this.currentOrderQueue != null && this.currentOrderQueue.order == EOrderActions.OA_WalkTo) {
            if(order.order != EOrderActions.OA_WalkTo) {
                // A non-walk order cancels the walk, then continues below and is queued normally.
                this.CancelCurrentAction();
            } else {
                // A new walk takes over directly: the old walk is removed from the queue and the
                // new order becomes current without entering actionQueue. That is why false is
                // returned and OrdererQueued is not raised.
                RemoveOrderFromQueue(this.actionQueue.Find(o => o.id == this.currentOrderQueue.id));
                this.currentOrderQueue = order;
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
                this.currentAction = EPlayerActions.PA_Goto;
                PlayerStateManager.orderId++;
                return false; 
            }
            
        }
        
        // The only path that queues the order: it gets the next global id, goes to the end of
        // actionQueue, and CheckQueue starts it later in insertion order.
        PlayerStateManager.orderId++;
        order.id = PlayerStateManager.orderId;
        this.actionQueue.Add(order);

        if(event_OrdererQueued != null) {
            event_OrdererQueued(order);
        }
        
        return true;
    }
    #endregion
    /// <summary>
    /// Runs each frame in this order: loading and animator guards, one-time autoInit, floor
    /// visibility, animator parameters and speed, retiring finished orders, starting the next
    /// order, then the current state's OnUpdate.
    /// </summary>
    private void Update() {
        // Nothing runs while the game is loading, including autoInit, so that setup waits until
        // loading ends.
        if(Game.instance.loading) {
            return;
        }
        if(this.root_animator_player == null || pause) { return; }

        // One-time setup for a character placed in the scene without a spawner: Initialize with ID
        // -1, eye animator culling and hand-off to the customizer, AI start, and the friend flag.
        // The frame then ends early.
        if(autoInit) {
            autoInit = false;
            this.Initialize(-1);
            if(this.customizer.smc.root.GetComponent<BipedBones>() != null && this.customizer.smc.root.GetComponent<BipedBones>().eyeBone) {
                Animator chrEyes = this.customizer.smc.root.GetComponent<BipedBones>().eyeBone.gameObject.GetComponent<Animator>();
                if(chrEyes) {
                    chrEyes.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
                    this.customizer.SetAnimatorExpression(chrEyes);
                }
            }
            if(this.GetComponent<AI_Base>()) {
                this.GetComponent<AI_Base>().Init();
            }
			this.isFriend = true;
            return;
        }

        // Only inside a house. For example, with currentFloor 1 and active floor 0, renderers,
        // bubble, head bone and pad bone are turned off once, and lastWasEnabled blocks repeating
        // this until the active floor reaches this character's floor again.
        if(Loader.IsInHouse()) {
            if(this.currentFloor > Game.instance.currentActiveFloor) {
                if(this.lastWasEnabled) {
                    for(int i = 0; allRenderers != null && i < allRenderers.Length; i++) {
                        if(allRenderers[i] == null || allRenderers[i] is SpriteRenderer && !allRenderers[i].gameObject.name.Contains("base")) {
                            continue;
                        }
                        if(allRenderers[i].enabled) {
                            allRenderers[i].enabled = false;
                        }                        
                    }
                    if(this.uiBubble != null && this.uiBubble.gameObject.activeSelf) {
                        this.uiBubble.gameObject.SetActive(false);
                    }                    
                    if(this.bipedBones != null && this.bipedBones.headBone) {
                        if(this.bipedBones.headBone.gameObject.activeSelf) {
                            this.bipedBones.headBone.gameObject.SetActive(false);
                        }
                    }
                    if(this.bipedBones != null && this.bipedBones.padBone) {
                        this.bipedBones.padBone.gameObject.SetActive(false);
                    }
                    this.lastWasEnabled = false;
                }
            } else {
                // The reverse of the hiding branch: everything switched off there is switched back
                // on once when the floor becomes visible.
                if(!this.lastWasEnabled) {
                    for(int i = 0; allRenderers != null && i < allRenderers.Length; i++) {
                        if(allRenderers[i] == null || allRenderers[i] is SpriteRenderer && !allRenderers[i].gameObject.name.Contains("base")) {
                            continue;
                        }
                        if(!allRenderers[i].enabled) {
                            allRenderers[i].enabled = true;
                        } 
                    }
                    if(this.uiBubble != null && !this.uiBubble.gameObject.activeSelf) {
                        this.uiBubble.gameObject.SetActive(true);
                    }                   
                    if(this.bipedBones != null && this.bipedBones.headBone) {
                        if(!this.bipedBones.headBone.gameObject.activeSelf) {
                            this.bipedBones.headBone.gameObject.SetActive(true);
                        }
                    }
                    if(this.bipedBones != null && this.bipedBones.padBone) {
                        this.bipedBones.padBone.gameObject.SetActive(true);
                    }
                    this.lastWasEnabled = true;
                }
            }
        }

        // Sent on every frame, so GiveDrink and DisposeDrink only need to change the field.
        this.AnimatorSetBool("hasDrink", this.hasDrink);
        
        // The tired pose applies only to non-friends and collaborators, when youtuber energy is
        // below 20; everyone else gets false.
        if(this.youtuber != null && (!this.isFriend || this.isCollaborator)) {
            this.AnimatorSetBool("isTired", this.youtuber.energy < 20f);
        } else {
            this.AnimatorSetBool("isTired", false);
        }

        //NOTE: Tempo del player
        bool wait_video = false;
        // True only for the engine's own youtuber while its action is WaitingForPC. It freezes
        // animation, skips the order queue and stops state updates for this character.
        if(this.youtuber != null && this.youtuber.GetID() == Game.instance.GetEngine().youtuber.GetID() && Game.instance.GetEngine().youtuber.action == YoutuberController.YoutuberAction.WaitingForPC) {
            wait_video = true;
        }

        // Speed is derived from the day length. Waiting or game paused gives 0. seconds_per_day of
        // 50 or more, or time paused, gives 1. Otherwise the speed is 50 / seconds_per_day: for
        // example 25 gives 2, and 10 gives 5. Values below 0.001 give 0, which avoids dividing by
        // zero.
        float f_speed = 0f;
        if(wait_video || Game.instance.GetEngine().game_paused) {
            f_speed = 0f;
        } else if(Game.instance.GetEngine().seconds_per_day >= 50f || Game.instance.GetEngine().isTimePaused == true) {
            f_speed = 1f;
        } else if(Game.instance.GetEngine().seconds_per_day >= 0.001f && !wait_video && !Game.instance.GetEngine().game_paused) {
            f_speed = 50f / (Game.instance.GetEngine().seconds_per_day);
        } else {
            f_speed = 0f;
        }
        
        // Capped at 3, so the value of 5 from seconds_per_day 10 plays at 3x.
        f_speed = Mathf.Clamp(f_speed, 0f, 3f);
        this.SetAnimatorSpeed(f_speed);

        if(this.animatorExpression != null) {
            this.animatorExpression.speed = f_speed;
        }
        
        // The house index is sent to the animators on every frame, so controllers can branch on
        // the current house.
        this.AnimatorSetInteger("num_house", Game.instance.GetEngine().current_house);

        this.AnimatorSetBool("isFriend", this.isFriend);

        // Ends the order of a non-friend once its action has gone back to the enum's zero value
        // and layer 0 of the root animator is in an idle-tagged state and not transitioning.
        // WaitVideo is excluded because it ends through the video check below.
        if(!this.isFriend && this.currentAction == 0 && this.currentOrder != EOrderActions.OA_None && this.currentOrder != EOrderActions.OA_WaitVideo) {
            if(this.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("idle")) {
                if(!this.root_animator_player.IsInTransition(0)) {
                    this.RemoveOrderFromQueue(this.currentOrderQueue);

                    // Raised before the fields are cleared, so handlers still receive the finished
                    // order.
                    if(this.event_OrdererEnded != null) {
                        this.event_OrdererEnded(this.currentOrderQueue);
                    }
                    this.currentOrder = EOrderActions.OA_None;
                    this.currentOrderQueue = null;
                }
            }
        }

        // A running WaitVideo ends when the video it waits for no longer exists or has been
        // published.
        if(this.currentOrderQueue != null && this.currentOrderQueue.order == EOrderActions.OA_WaitVideo && this.currentOrder == this.currentOrderQueue.order) {
            VideoMaker videoMaker = Game.instance.GetEngine().GetCurrentWorkingVideo(this.currentOrderQueue.id_youtuber_video);
            if(videoMaker == null || VideoMaker.IsVideoPublished(videoMaker)) {
                this.RemoveOrderFromQueue(this.currentOrderQueue);
                if(this.event_OrdererEnded != null) {
                    this.event_OrdererEnded(this.currentOrderQueue);
                }
                this.currentOrder = EOrderActions.OA_None;
                this.currentOrderQueue = null;
            }
        }

        // While the main youtuber waits for the PC, no queued order is started.
        if(!wait_video){
            this.CheckQueue();
        }

        // While paused or waiting, the state's OnUpdate is skipped and the agent speed is set to
        // 0, so the character stops where it stands.
        if(this.currentState != null) {
            if(!Game.instance.GetEngine().game_paused && !wait_video) {
                this.currentState.OnUpdate();
            } else {
                chrMoveto.GetAgent().speed = 0;
            }
        }
    }

    #region FIXES
    //NOTE: Removes an order from the action queue
    private void RemoveOrderFromQueue(OrderQueue order) {
        // Accepts null, which callers pass when a Find over the queue comes up empty. List.Remove
        // matches by reference and does nothing if the order is not in the list.
        if(order == null) {
            return;
        }
        this.actionQueue.Remove(order);
    } 
    #endregion

    /// <summary>
    /// Starts at most one order per call, and only when none is running. It picks the first active
    /// order, makes it current, and maps its kind to a wantedState and currentAction, or cancels it
    /// when the target is busy or a limit is reached.
    /// </summary>
    private void CheckQueue() {
        if(this.currentOrder != EOrderActions.OA_None) {
            return;
        }
        // With an empty queue, CheckIdle runs straight away when there is no place and the main
        // youtuber is not waiting. Otherwise control falls through and reaches CheckIdle below,
        // because no order is active.
        if(this.actionQueue == null || this.actionQueue.Count == 0) {
            if(Game.instance.place == null && Engine.Get().youtuber.action != YoutuberController.YoutuberAction.WaitingForPC) {
                this.CheckIdle();
                return;
            }
        }

        // New orders start only from Idle or Butaca, so a queued order waits until the current
        // state finishes.
        if(this.currentStateEnum != EPlayerStates.PS_Idle && this.currentStateEnum != EPlayerStates.PS_Butaca) {
            return;
        }

        List<OrderQueue> activeOrders;
        // Paused orders are skipped, so resuming one with ResumAction lets it be picked again in
        // queue order.
        activeOrders = this.actionQueue.FindAll(q => { return q.isActive; });

        if(activeOrders.Count == 0) {
            this.CheckIdle();
            return;
        } else {
            this.timeIdle = 0;
        }

        // Queue order decides priority: the earliest active order starts first.
        OrderQueue order = activeOrders[0];

        // A collection order waits while any player's current video is in the Thinking status.
        // Returning here leaves the order queued, and it is checked again next frame.
        if(order.order == EOrderActions.OA_Collection) {
            //Check that no YT is waiting on a video, don't play if there is even if they are not processing it yet.
            for(int i = 0; i < Game.instance.player.Length; i++) {
                if(Game.instance.player[i] == null) {
                    continue;
                }
                VideoMaker vidMaker = Engine.Get().GetCurrentWorkingVideo(Game.instance.player[i].youtuber.GetID());
                if(vidMaker == null) {
                    continue;
                }
                if(vidMaker.status == VideoMaker.EState.Thinking) {
                    return;
                }
            }
        }

        // Set before the switch so that a CancelCurrentAction inside a case finds this order as
        // the current one and removes it from the queue by its id.
        this.currentOrderQueue = order;
        this.currentOrder = order.order;
        
        // Most cases set the wantedState the states act on and a matching currentAction, then set
        // the youtuber action to Idle unless a party is running.
        switch(order.order) {
            case EOrderActions.OA_WaitVideo:
                this.WaitCreateVideo();
                break;
            case EOrderActions.OA_BoxOpen:
                // The box opening is cancelled when another player will use the same target or the
                // box child is inactive.
                if(Game.instance.CheckIfAnyPlayerIsWillBeUsing(this.currentOrderQueue.targetObject, this) || !Game.instance.box.transform.FindChild("box").gameObject.activeSelf) {
                    this.CancelCurrentAction();
                } else {
                    this.currentOrderQueue.wantedState = EPlayerStates.PS_BoxOpen;
                    this.currentAction = EPlayerActions.PA_BoxOpen;
                    if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                        youtuber.action = YoutuberController.YoutuberAction.Idle;
                    }
                }
                break;
            case EOrderActions.OA_PartyInvite:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_PrepareParty;
                this.currentAction = EPlayerActions.PA_PreparePartyInvite;
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_Pose:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Pose;
                this.currentAction = EPlayerActions.PA_Pose;
                youtuber.action = YoutuberController.YoutuberAction.Idle;
                break;
            // The talk subject is copied from the order, because the talk state reads talkSubject
            // from this manager.
            case EOrderActions.OA_Talk:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Talk;
                this.currentAction = EPlayerActions.PA_Talk_Interaction;
                this.talkSubject= this.currentOrderQueue.talkSubject;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_Recreativa:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Recreativa;
                this.currentAction = EPlayerActions.PA_Recreativa;
                youtuber.action = YoutuberController.YoutuberAction.Idle;
                break;
            // A walk ends in PS_Idle, and didUpdateGoToPosition signals that a new destination is
            // set.
            case EOrderActions.OA_WalkTo:
                this.didUpdateGoToPosition = true;
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
                this.currentAction = EPlayerActions.PA_Goto;
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            // The bed is refused when another player will use it; otherwise the youtuber is told
            // it will be Resting next.
            case EOrderActions.OA_Rest:
                if(Game.instance.CheckIfAnyPlayerIsWillBeUsing(this.currentOrderQueue.targetObject, this)) {
                    this.CancelCurrentAction();
                } else {
                    this.currentOrderQueue.wantedState = EPlayerStates.PS_BedUse;
                    this.currentAction = EPlayerActions.PA_UseBed;
                    this.youtuber.SetFutureAction(YoutuberController.YoutuberAction.Resting);
                }
                break;
            // In house 0 the character leaves the house to eat; in other houses it uses the
            // freezer. A target already claimed by another player cancels the order.
            case EOrderActions.OA_Eat:

                if(Game.instance.CheckIfAnyPlayerIsWillBeUsing(this.currentOrderQueue.targetObject, this)) {
                    this.CancelCurrentAction();
                } else {
                    if(Game.instance.GetEngine().current_house == 0) {
                        this.currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
                        this.currentAction = EPlayerActions.PA_ExitHouse;
                    } else {
                        this.currentOrderQueue.wantedState = EPlayerStates.PS_UseFreezer;
                        this.currentAction = EPlayerActions.PA_UseFreezer;
                    }                    

                    if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                        // Only the engine's own youtuber goes through the walk and eat animation.
                        // Any other character is fed at once through EatFood with a food record
                        // built here, with a hunger reward of 100.
                        if( youtuberID == Engine.Get().youtuber.GetID()) {
                            youtuber.action = YoutuberController.YoutuberAction.Idle;
                        } else {
                            Debug.Log(2);
                            DAO.Food_data empanada = new DAO.Food_data();
                            empanada.Endless = 1;
                            empanada.Hunger_reward = 100f;
                            Game.instance.GetEngine().EatFood(empanada, this);
                        }
                        
                    }
                }
                break;
            // Both kinds of order use the closet.
            case EOrderActions.OA_ChangeAppearance:
            case EOrderActions.OA_ClothingPreparty:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_ClosetUse;
                this.currentAction = EPlayerActions.PA_UseCloset;
                break;
            // Entering and leaving the photocall both map to the exit photocall state and action.
            case EOrderActions.OA_PhotocallExit:
            case EOrderActions.OA_PhotocallEnter:                
                this.currentOrderQueue.wantedState = EPlayerStates.PS_PhotocallExit;
                this.currentAction = EPlayerActions.PA_PhotocallExit;
                break;
            // Going to a party and going to a job both end with leaving the house; a job
            // additionally hands its work data to the engine's youtuber below.
            case EOrderActions.OA_GoParty:
            case EOrderActions.OA_Job:

                float multY = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.StudyTime);
                // Outside the tutorial, a job with an award below 0.0001 is checked against study
                // limits. It is refused if there is no next exam, if there are already 5 or more
                // study sessions this week, or if studying is not allowed today. For example,
                // Times_study_week 5 shows the popup, cancels the order and returns before the
                // final copy of targetPlayer.
                if (Engine.Get().tutorial.istutorialActive == false && this.currentOrderQueue.jobData != null && this.currentOrderQueue.jobData.work.awardMoney < 0.0001f) {

                    if (ExamDAO.GetNext() == null || ((int)ExamDAO.GetNext().Times_study_week) >= 5 || !ExamDAO.CanStudy(Game.instance.GetEngine().current_day)) {
                        UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_study_maxed_title"), LocaleManager.getLiteral("_study_maxed_des"), youtuber, delegate (bool ok) {

                        });
                        this.CancelCurrentAction();
                        return;
                    }

                }
                // Work data goes to the engine's own youtuber rather than to this character's
                // controller.
                if(order.order == EOrderActions.OA_Job) {
                    Game.instance.GetEngine().youtuber.SetFutureAction(YoutuberController.YoutuberAction.DoingJob);
                    // The energy rate is the job's energy award divided by its length in days. For
                    // example, awardEnergy 10 over time 12 gives 10 / (12 / 24) = 20.
                    Game.instance.GetEngine().youtuber.energy_speed[YoutuberController.YoutuberAction.DoingJob] = (this.currentOrderQueue.jobData.work.awardEnergy / (this.currentOrderQueue.jobData.work.time / 24f));
                    Game.instance.GetEngine().youtuber.SetFutureWork(this.currentOrderQueue.jobData.work);
                    Game.instance.GetEngine().youtuber.SetJobRemainningTime(this.currentOrderQueue.jobData.remaining);
                }
                
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                
                // Every job or party order exits the house, whatever the work data holds.
                this.currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
                this.currentAction = EPlayerActions.PA_ExitHouse;

                break;
            // A course needs a free bookshelf. When one exists, it becomes the target, the
            // youtuber's chosen future course starts, and the youtuber is told it will be
            // Coursing; otherwise the order is cancelled.
            case EOrderActions.OA_Course:
                
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                
                // Takes the first TShelvesBooks that is not in use, in the order of
                // Game.instance.tObjects.
                var shelves = Game.instance.tObjects.Find(o => o is TShelvesBooks && !o.isBeingUsed) as TShelvesBooks;
                if(shelves != null) {
                    this.currentOrderQueue.wantedState = EPlayerStates.PS_Study;
                    this.currentAction = EPlayerActions.PA_Study;
                    this.currentOrderQueue.targetObject = shelves;
                    Engine.Get().courses.StartCourse(this.youtuber.GetFutureCocurse());
                    this.youtuber.SetFutureAction(YoutuberController.YoutuberAction.Coursing);
                } else {
                    this.CancelCurrentAction();
                }
                break;
            // Refused unless canGoToExam was set after Initialize. The exam action is set on the
            // engine's youtuber, and the character leaves the house.
            case EOrderActions.OA_GoExam:
                if(!this.canGoToExam) {
                    this.CancelCurrentAction();
                    return;
                }
                Game.instance.GetEngine().youtuber.SetFutureAction(YoutuberController.YoutuberAction.Exam);
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                this.currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
                this.currentAction = EPlayerActions.PA_ExitHouse;
                break;
            // An outside video sets the future action and a fixed remaining job time on the
            // engine's youtuber, then leaves the house.
            case EOrderActions.OA_VideoOutside:
                Game.instance.GetEngine().youtuber.SetFutureAction(YoutuberController.YoutuberAction.VideoOutside);
                Game.instance.GetEngine().youtuber.SetJobRemainningTime(0.5f);
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                this.currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
                this.currentAction = EPlayerActions.PA_ExitHouse;
                break;
            // The weekly study limit is 20 hours scaled by 1 + the StudyTime perk. For example, a
            // perk of 0.5 allows up to 30 hours; at or above the limit, a popup is shown and the
            // order is cancelled.
            case EOrderActions.OA_Study:
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }

                multY = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.StudyTime);
                // Study needs a next exam below the limit and a free bookshelf; otherwise the
                // order is cancelled.
                if (ExamDAO.GetNext() != null && ExamDAO.GetNext().Hours_study_week < 20f*multY) {

                    shelves = Game.instance.tObjects.Find(o => o is TShelvesBooks && !o.isBeingUsed) as TShelvesBooks;
                    if (shelves != null)
                    {
                        this.currentOrderQueue.wantedState = EPlayerStates.PS_Study;
                        this.currentAction = EPlayerActions.PA_Study;
                        this.currentOrderQueue.targetObject = shelves;
                        this.youtuber.SetFutureAction(YoutuberController.YoutuberAction.Studying);
                    }
                    else
                    {
                        this.CancelCurrentAction();
                    }
                }
                else
                {
                     UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_study_maxed_title"), LocaleManager.getLiteral("_study_maxed_des"), youtuber, delegate (bool ok) {

                    });
                    this.CancelCurrentAction();
                }
                break;
            // Dispatch is delegated to CreateVideo, which reads the current video's status.
            case EOrderActions.OA_CreateVideo:
                this.CreateVideo();
                break;
            // A chat needs a free computer, and is cancelled when the friend in the order is
            // present as a character with a youtuber in the scene.
            case EOrderActions.OA_ChatWithFriend:
                UISpawner.ShowRelationBox();
                TComputer computerToSit = Game.instance.GetRealFreeComputer(this);
                if(computerToSit != null) {
                    bool someoneIsPlayingSpecificPC = false;
                    // Scans every PlayerStateManager in the scene and looks for a youtuber ID
                    // equal to the friend's.
                    PlayerStateManager[] allPlayers = GameObject.FindObjectsOfType<PlayerStateManager>();
                    foreach(PlayerStateManager pla in allPlayers) {
                        if(pla == null || pla.youtuber == null) {
                            continue;
                        }
                        if (pla.youtuber.GetID() == currentOrderQueue.friend.Youtuber) {
                            someoneIsPlayingSpecificPC = true;
                        } 
                    }
                    if (someoneIsPlayingSpecificPC == true) {
                        CancelCurrentAction();
                    } else {
                        this.currentOrderQueue.targetObject = computerToSit;
                        Game.instance.GetEngine().youtuber.SetFutureFriendChat(this.currentOrderQueue.friend);
                        this.youtuber.SetFutureAction(YoutuberController.YoutuberAction.ChatingFriend);
                        this.currentOrderQueue.wantedState = EPlayerStates.PS_ComputerUse;
                        this.currentAction = EPlayerActions.PA_UseComputer;
                        if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                            youtuber.action = YoutuberController.YoutuberAction.Idle;
                        }
                    }
                } else {
                    this.CancelCurrentAction();
                }
                break;
            // Uses the order's computer when it is a TComputer. Otherwise it takes the nearest
            // computer whose PC group is complete and that has no next user, and cancels when
            // there is none.
            case EOrderActions.OA_Shop:
                TComputer computer = this.currentOrderQueue.targetObject as TComputer;
                if(computer == null) {
                    // The filter keeps only computers in a complete group with no queued user, so
                    // two characters do not head for the same machine.
                    computer = (TComputer)Game.instance.GetCloser(this, typeof(TComputer), delegate (TObject obj) {
                        return Game.instance.IsPCGroupComplete(obj.GetGroup()) && obj.NextUser() == null;
                    });
                }
                if(computer != null) {
                    UIController.instance.openStore = true;
                    UIController.instance.openVideoEditor = false;
                    this.currentOrderQueue.targetObject = computer;
                    this.currentOrderQueue.wantedState = EPlayerStates.PS_ComputerUse;
                    this.currentAction = EPlayerActions.PA_UseComputer;
                } else {
                    this.CancelCurrentAction();
                }
                break;
            // The relationship interactions from here down to Dance follow the same pattern: set
            // the interaction state and action, show the relation box, and set the youtuber to
            // Idle outside parties.
            case EOrderActions.OA_AskDate:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_AskDate;
                this.currentAction = EPlayerActions.PA_AskDate_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_AskEngage:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_AskEngage;
                this.currentAction = EPlayerActions.PA_AskEngage_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_AskCollaboration:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_AskCollaboration;
                this.currentAction = EPlayerActions.PA_AskCollaboration_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_Flirt:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Flirt;
                this.currentAction = EPlayerActions.PA_Flirt_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_Kiss:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Kiss;
                this.currentAction = EPlayerActions.PA_Kiss_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_BreakCol:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_BreakPartner;
                this.currentAction = EPlayerActions.PA_BreakPartner_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            // A gift costs 2 through SpendMoney. When the money cannot be spent, the order is
            // cancelled instead.
            case EOrderActions.OA_Gift:
                if (Game.instance.GetEngine().SpendMoney(2f))
                {
                    if (this.currentOrderQueue == null)
                        return;
                    this.currentOrderQueue.wantedState = EPlayerStates.PS_Gift;
                    this.currentAction = EPlayerActions.PA_Gift_Interaction;
                    UISpawner.ShowRelationBox();
                    if (!Game.instance.isParty && !Game.instance.isPartyOutside)
                    {
                        youtuber.action = YoutuberController.YoutuberAction.Idle;
                    }
                }
                else
                {
                    CancelCurrentAction();
                }
                break;
            case EOrderActions.OA_Hug:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Hug;
                this.currentAction = EPlayerActions.PA_Hug_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_AskRelation:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_AskRelation;
                this.currentAction = EPlayerActions.PA_AskRelation_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_BreakRel:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_BreakRelation;
                this.currentAction = EPlayerActions.PA_BreakRelation_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_SuperKiss:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_SuperKiss;
                this.currentAction = EPlayerActions.PA_SuperKiss_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_Dance:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_DanceGangnam;
                this.currentAction = EPlayerActions.PA_DanceGangnam_Interaction;
                UISpawner.ShowRelationBox();
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            case EOrderActions.OA_Mobile:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Mobile;
                this.currentAction = EPlayerActions.PA_Mobile;
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;

            // Collection orders get no state here; the only check for them is the video gate above
            // the switch.
            case EOrderActions.OA_Collection:
                break;
            case EOrderActions.OA_Repair:
                this.currentOrderQueue.wantedState = EPlayerStates.PS_Repair;
                this.currentAction= EPlayerActions.PA_Repair;                
                if(!Game.instance.isParty && !Game.instance.isPartyOutside) {
                    youtuber.action = YoutuberController.YoutuberAction.Idle;
                }
                break;
            default:
                break;
        }
        // Skipped when a case cancelled the order, because cancelling sets currentOrderQueue to
        // null.
        if(this.currentOrderQueue != null) {
            this.playerIsActive = this.currentOrderQueue.playerIsActive;
            this.targetPlayer = this.currentOrderQueue.targetPlayer;
        }

    }

    /// <summary>
    /// Queues automatic meals and rest for the main youtuber when it is idle inside a house.
    /// Outside parties, places and other scenes do nothing here.
    /// </summary>
    private void CheckIdle() {

        if(Game.instance.isPartyOutside || Game.instance.place != null) {
            return;
        }

        if(!Loader.IsInHouse()) {
            return;
        }       

        //AUTO EAT
        if(this.youtuber == Game.instance.GetEngine().youtuber) {
            // The reference check matches only the character whose youtuber was swapped to the
            // engine's instance in Initialize. The orders it creates go to
            // Game.instance.player[0].
            this.timeIdle += Game.instance.GetEngine().delta_time;
            // After 0.2 seconds of engine time idle, with no intruder and no tutorial active,
            // hunger is checked before energy.
            if(this.timeIdle >= 0.2f) {
                if(!Game.instance.GetEngine().unexpectedIntruders.IsThereIntruder() && !Game.instance.GetEngine().tutorial.istutorialActive) {
                    // Hunger below 19 pauses long-running orders, cancels the rest, and queues a
                    // meal.
                    if(this.youtuber.hunger < 19f && !Game.instance.isPartyOutside) {
                        PauseAllOrders_CancelOthers();

                        // In house 0 the meal targets the door, so the character leaves to eat.
                        if(Game.instance.num_house == 0) {
                            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Eat, Game.instance.player[0], Game.instance.tObjects.Find(o => o is TDoor)));
                        } else {
                            // In other houses a meal is queued only when foods are owned. timeIdle
                            // is reset before the check, so with no food the next attempt comes
                            // after another 0.2 seconds.
                            DAO.Food_datas readyFoods = FoodDAO.GetOwnedFoods();
                            timeIdle = 0f;
                            if (readyFoods.Count == 0){
                                return;
                            }
                            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Eat, Game.instance.player[0],
                                    Game.instance.tObjects.Find(o => o is TFreezer) as TFreezer));
                        }

                        this.autoEat = true;
                        this.timeIdle = 0f;
                    } else if(this.youtuber.energy < 19f && !Game.instance.isPartyOutside) {
                        PauseAllOrders_CancelOthers();
                        Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Rest, Game.instance.player[0], Game.instance.tObjects.Find(o => o is TBed) as TBed));
                        this.timeIdle = 0f;
                    }
                }
            }
        }
    }

    //Invocado en CheckQueue:
    public void CreateVideo() {
        // Handles the video work of this character's youtuber and sends it to think, record or
        // edit according to the video's status. It returns without action when there is no current
        // video, and does nothing for any other status.
        VideoMaker videoMaker = Game.instance.GetEngine().GetCurrentWorkingVideo(this.youtuber.GetID());
        if(videoMaker == null) {
            return;
        }
        Engine.Get().pendingWorkingVideoMaker = videoMaker;

        // A character other than the engine's youtuber gets a fresh CreateVideo order as its
        // current one. This is how WaitCreateVideo makes another character work on its own video;
        // the new order is not added to actionQueue.
        if(this.youtuber.GetID() != Engine.Get().youtuber.GetID()) {
            OrderQueue order = new OrderQueue(EOrderActions.OA_CreateVideo, this);
            this.currentOrderQueue = order;
        }

        // The video's status decides which helper runs.
        if(videoMaker.status == VideoMaker.EState.Thinking) {
            PlayerCreateVideoHelper.GoThink(this);
        } else
        if(videoMaker.status == VideoMaker.EState.Recording) {
            // An unboxing video on channel type 0 is paused while the animated box object is
            // inactive, so recording starts only after the box is shown.
            if(videoMaker.channelType == 0 && videoMaker.videoType == VideoMaker.VideoType.Game_Unboxing && !Game.instance.box.transform.FindChild("anim_box").gameObject.activeSelf) {
                this.PauseCurrentAction();
            } else { 
                PlayerCreateVideoHelper.GoRecord(this);
            }
        } else if(videoMaker.status == VideoMaker.EState.Editing) {
            PlayerCreateVideoHelper.GoEdit(this);
        }
    }

    /// <summary>
    /// Clears the waiter's own action and drives the video owner instead. The order is cancelled if
    /// the video is gone, and paused if its owner is missing or inactive, so it can resume when the
    /// owner returns.
    /// </summary>
    public void WaitCreateVideo() {
        this.currentAction = EPlayerActions.PA_None;
        VideoMaker videoMaker = Game.instance.GetEngine().GetCurrentWorkingVideo(this.currentOrderQueue.id_youtuber_video);
        if(videoMaker == null) {
            this.CancelCurrentAction();
            return;
        }
        // Finds the character whose youtuber owns the video.
        PlayerStateManager targetPlayer = Game.instance.GetPlayerFromId((int)videoMaker.data.Id_youtuber, false);

        //Se comprueba que esta activo, si no por lo que tengo entendio nunca pondria esto a null y se quedaria mapeado hasta que el juego aparece
        if(targetPlayer == null || !targetPlayer.gameObject.activeInHierarchy) {
            PauseCurrentAction();
            return;
        }

        // Each time the wait order is started by CheckQueue, the owner is pushed to its next video
        // step.
        targetPlayer.CreateVideo();
    }

    /// <summary>
    /// Long-running orders (CreateVideo, Course, WaitVideo) are paused so they can resume later;
    /// every other order, running or queued, is cancelled.
    /// </summary>
    public void PauseAllOrders_CancelOthers() {
        if(this.currentOrderQueue != null) {
            if(this.currentOrderQueue.order == EOrderActions.OA_CreateVideo ||
                this.currentOrderQueue.order == EOrderActions.OA_Course ||
                this.currentOrderQueue.order== EOrderActions.OA_WaitVideo ) {
                this.PauseCurrentAction();
            } else {
                this.CancelCurrentAction();
            }
        }

        // Cancellations are collected first and done after the loop, because CancelCurrentAction
        // removes orders from actionQueue and would break the foreach over it.
        List<OrderQueue> list = new List<OrderQueue>();
        foreach(OrderQueue item in this.actionQueue) {
            if(item.order == EOrderActions.OA_CreateVideo || item.order == EOrderActions.OA_Course || item.order == EOrderActions.OA_WaitVideo) {
                this.PauseCurrentAction(item.id);
            } else {
                list.Add(item);
            }
        }

        // The running order is handled above. If it was paused, its id is seen again in the loop,
        // and PauseCurrentAction returns early because the order is already inactive.
        for(int i = 0; i < list.Count; i++) {
            this.CancelCurrentAction(list[i].id);
        }
    }

    /// <summary>
    /// Cancels the running order first, then every queued order by id, from a copy of the list,
    /// since each cancel removes from actionQueue.
    /// </summary>
    public void CancelAllOrders() {
        Debug.Log("Cancel all orders");
        this.CancelCurrentAction();
        // The copy keeps the loop valid while CancelCurrentAction changes actionQueue.
        List<OrderQueue> cancelQuests = new List<OrderQueue>(this.actionQueue);
        foreach(OrderQueue orden in cancelQuests) {
            if(orden == null) {
                continue;
            }
            this.CancelCurrentAction(orden.id);
        }
    }

    //NOTE: Clears the order of the player whose video the WaitVideo is waiting for
    private void PauseVideoWait() {
        // When a WaitVideo order is paused, the owner of the awaited video has its current order
        // and action cleared, so it stops working on the video.
        if(this.currentOrderQueue != null && this.currentOrderQueue.order == EOrderActions.OA_WaitVideo) {
            VideoMaker videoMaker = Game.instance.GetEngine().GetCurrentWorkingVideo(this.currentOrderQueue.id_youtuber_video);
            if(videoMaker != null) {
                PlayerStateManager playerState = Game.instance.GetPlayerFromId((int)videoMaker.data.Id_youtuber, false);
                if(playerState != null) {
                    playerState.currentOrderQueue = null;
                    playerState.currentAction = EPlayerActions.PA_None;
                }
            }
        }
    }


    /// <summary>
    /// An index of -1, or the id of the running order, pauses the running order. Any other id
    /// pauses that queued order only. An order that is already inactive returns early, without
    /// raising the event again.
    /// </summary>
    public void PauseCurrentAction(int index = -1) {

        if(index == -1 || (this.currentOrderQueue != null && this.currentOrderQueue.id == index)) {
            if(this.currentOrderQueue != null) {
                // Stops a second pause of the same order from releasing the video owner again and
                // raising the paused event again.
                if(!this.currentOrderQueue.isActive) {
                    return;
                }
                this.currentOrderQueue.isActive = false;
                this.PauseVideoWait();
            }

            // currentOrderQueue is kept, but currentOrder is cleared, so CheckQueue can start the
            // next active order while this one stays inactive in the queue.
            this.currentOrder = EOrderActions.OA_None;
            this.currentAction = EPlayerActions.PA_None;
            if(this.youtuber != null) {
                this.youtuber.action = YoutuberController.YoutuberAction.Idle;
                this.youtuber.nextAction = YoutuberController.YoutuberAction.Idle;
            }
            if(this.event_OrderPaused != null) {
                this.event_OrderPaused();
            }
        } else if(index != -1) {
            // A queued order only has its isActive flag cleared; the character's current action is
            // left alone.
            OrderQueue order = this.actionQueue.Find(q => q.id == index);
            if(order != null) {               
                if(!order.isActive) {
                    return;
                }
                order.isActive = false;
                if(this.event_OrderPaused != null) {
                    this.event_OrderPaused();
                }
            } 
        }
    }

    /// <summary>
    /// Marks the order active again, whether it is the current one or a queued one; CheckQueue
    /// starts it when it becomes the first active order. The resumed event fires only when the id
    /// was found.
    /// </summary>
    public void ResumAction(int index) {
        bool resumed = false;
        if(this.currentOrderQueue != null && this.currentOrderQueue.id == index) {
            this.currentOrderQueue.isActive = true;
            resumed = true;
        } else {
            OrderQueue order = this.actionQueue.Find(o => o.id == index);
            if(order != null) {
                order.isActive = true;
                resumed = true;
            }
        }

        if(resumed == true && this.event_OrderResumed != null) {
            this.event_OrderResumed();
        }
    }

    /// <summary>
    /// An index of -1, or the id of the running order, clears the running order, removes it from
    /// the queue and raises OrderCancelled with its id. Any other id only removes that queued
    /// order. With -1 and no running order, nothing is removed and no event fires.
    /// </summary>
    public void CancelCurrentAction(int index = -1) {
        if(index == -1 || (this.currentOrderQueue != null && this.currentOrderQueue.id == index)) {
            // Shop and CreateVideo orders close the active UI screen, but only for the main
            // youtuber or for a video whose Automatic flag is 0.
            if(this.currentOrder == EOrderActions.OA_Shop || this.currentOrder == EOrderActions.OA_CreateVideo) {
                VideoMaker videoMaker = Game.instance.GetEngine().GetCurrentWorkingVideo(this.youtuberID);
                if(this.youtuberID == Engine.Get().youtuber.GetID() || (videoMaker != null && videoMaker.data.Automatic == 0)) {
                    UIController.instance.HideActiveScreen(true);
                }

            }

            // While in the exit-house state, the freezer triggers are reset so they do not fire
            // later. If the animator is in the freezer_eat tag, freezer_out is fired so the
            // character steps out.
            if(this.currentStateEnum == EPlayerStates.PS_ExitHouse) {
                this.AnimatorResetTrigger("freezer_in");
                this.AnimatorResetTrigger("freezer_out");                
                //NOTE: Si está usando la nevera y le cancelamos la acción tiene que salir.
                AnimatorStateInfo stateInfo = this.root_animator_player.GetCurrentAnimatorStateInfo(0);
                if(stateInfo.IsTag("freezer_eat")) {
                    this.AnimatorSetTrigger("freezer_out");
                }
            }

            // The real id replaces -1 here, so the removal and the event below use the running
            // order's id.
            if(this.currentOrderQueue != null) {
                index = this.currentOrderQueue.id;
            }

            this.currentOrder = EOrderActions.OA_None;
            this.currentAction = EPlayerActions.PA_None;

            if(this.youtuber != null) {
                this.youtuber.action = YoutuberController.YoutuberAction.Idle;
            }

            this.currentOrderQueue = null;
            // A character that is inactive and not a friend reports that its job finished, so the
            // game can continue without it.
            if(!this.gameObject.activeSelf && !this.isFriend) {
                Game.instance.OnJobFinished((int)PlayerWalkingState.WalkingFinishedAction.None);
            }

        }

        // A second lookup by id. When the running order was cancelled above, this removes it from
        // actionQueue.
        if(index != -1) {
            this.RemoveOrderFromQueue(this.actionQueue.Find(o => o.id == index));
        }

        if(this.event_OrderCancelled != null && index != -1) {
            this.event_OrderCancelled(index);
        }

        // Any running shelf camera transition is cancelled on every call, even when no order
        // matched.
        if(Game.instance.GetEngine().gamesShelf != null) {
            Game.instance.GetEngine().gamesShelf.CancellAllTransitions();
        }
    }
    #region Mobile
    /// <summary>
    /// Only stores the screen in UIMobileDevice's static field for the next time the mobile UI
    /// opens.
    /// </summary>
    public void SetMobileScreen(UIMobileDevice.ScreenType screen)
    {
        UIMobileDevice.screenToOpen = screen;
    }
    #endregion

    #region Destroy
    /// <summary>
    /// Removes this character from the pause list, with guards for when the Game instance or its
    /// list is already gone.
    /// </summary>
    private void OnDestroy() {
        if(Game.instance != null && Game.instance.pausableElements != null) {
            if(Game.instance.pausableElements.Contains(this)) {
                Game.instance.pausableElements.Remove(this);
            }
        }
    }
    #endregion
    #region Parties
    /// <summary>
    /// Returns true only when at least one mini-game controller exists and every one reports
    /// complete; an empty list returns false.
    /// </summary>
    public bool HasCompletedMarketMiniMissions() {
        if(this.eventMinigameController.Count == 0) {
            return false;
        }

        for (int i = 0; i < this.eventMinigameController.Count; i++) {
            if (this.eventMinigameController[i].IsComplete() == false) {
                return false;
            }
        }
        return true;
    }
    #endregion



}
