/*
 * Gives the rest of the game static access to shared UI pieces, namely circular menus, effect
 * spawners, the relation status box and the mission-complete effect. Awake copies the inspector
 * references into static fields, and Start builds a pool of two circular menus, the original panel
 * plus one clone, all inactive. CreateMenu claims the first inactive menu, places it near the
 * mouse and returns its pool index, which RemoveMenu and IsMenuOpen(int) accept. The
 * mission-complete effect runs in stages: ShowMissionComplete raises a flag, Update triggers
 * player 0's celebration once that player is idle, and the effect plays once the animator reaches
 * the celebration state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpawner : MonoBehaviour 
{
	public GameObject originalCircularPanel;	
	public Canvas canvas;


	public UIBombillesFX uiBombillas;
    public UIExpParticlesFX uiExpParticles;

    public UIBoxRelacioStatus uiBoxRelacioStatus;

    private static UIBombillesFX static_ui_bombillas;
    private static UIExpParticlesFX static_ui_expparticles;
    private static UIBoxRelacioStatus static_ui_BoxRelacioStatus;

    /// <summary>
    /// Menu pool filled in Start; the static methods that use it need Start to have run.
    /// </summary>
    static UICircularMenu[] instances = null;

	public GameObject go_misison_complete;
	public Text labelComplete;
	public static Text static_labelComplete;

    private static GameObject static_go_mission_complete;
	static Canvas static_Canvas;

	public static UnityEngine.Camera camera;


	/// <summary>
	/// Callback type for the end of the mission-complete animation; MissionCompleteAnimation
	/// invokes the stored one.
	/// </summary>
	public delegate void OnAnimationMisisonEnd();

    static OnAnimationMisisonEnd callback_mission_end = null;

    /// <summary>
    /// Set by ShowMissionComplete; Update clears it once player 0 is idle and the celebration is
    /// triggered.
    /// </summary>
    static bool showMissionCompleteWhenPossible = false;
    /// <summary>
    /// Set once the celebration is triggered; cleared when the effect starts playing on the player.
    /// </summary>
    static bool waitingForCelebration = false;

	// Use this for initialization
	void Awake () {
		// The statics are filled in Awake so static calls made from other objects' Start methods
		// already find them.
		static_go_mission_complete = go_misison_complete;
		static_labelComplete = labelComplete;
        static_ui_expparticles = uiExpParticles;
        static_ui_bombillas = uiBombillas;
        static_ui_BoxRelacioStatus = uiBoxRelacioStatus;
	}

	void Start()
	{
        static_Canvas = canvas;
        static_Canvas = GetComponent<Canvas>();
        camera = static_Canvas.worldCamera;

        // The pool size is fixed at two, so a third request while both menus are open gets -1.
        instances = new UICircularMenu[ 2 ];

        instances[ 0 ] = originalCircularPanel.GetComponent<UICircularMenu>();
	    originalCircularPanel.SetActive( false );

	    for( int i = 1; i < instances.Length; i++)
	    {
	        GameObject cloned_menu = GameObject.Instantiate<GameObject>( originalCircularPanel );

	        cloned_menu.transform.SetParent( this.transform );
	        cloned_menu.transform.localPosition = Vector3.zero;

	        // Each clone copies the original's scale but has its position and rotation reset
	        // relative to this object.
	        cloned_menu.transform.localScale = originalCircularPanel.transform.localScale;

	        cloned_menu.transform.localRotation = Quaternion.identity;

	        instances[ i ] = cloned_menu.GetComponent<UICircularMenu>();
	        cloned_menu.SetActive( false );
	    }
	}

	public static int CreateMenu( Vector3 pos, string[] items, UICircularMenu.OnItemClicked callback, TObject queEs, bool[] clickable = null )
	{
	    int index = -1;
	    UICircularMenu instance = GetAvailableUIWorld( ref index );

	    if( instance == null )
	    {
	        Debug.LogError( "Menu null" );
	        return -1;
	    }

	    instance.gameObject.SetActive( true );

	    // Keeps the menu away from screen edges: on a 1920 by 1080 screen, a mouse at (100, 1050)
	    // gives (320, 880).
	    Vector3 posMenu = new Vector3( Mathf.Clamp( Input.mousePosition.x, 320, Screen.width - 320 ), Mathf.Clamp( Input.mousePosition.y, 200, Screen.height - 200 ), Input.mousePosition.z );

	    Vector2 pos2D;
	    // Converts the clamped screen point to a canvas-local point through the canvas camera, and
	    // TransformPoint turns it back into a world position for the menu.
	    RectTransformUtility.ScreenPointToLocalPointInRectangle( static_Canvas.transform as RectTransform, posMenu, static_Canvas.worldCamera, out pos2D );

	    instance.transform.position = static_Canvas.transform.TransformPoint( pos2D );

	    instance.Create( items, true, callback, queEs, clickable );

	    // Pool index of the menu that was opened, for later RemoveMenu or IsMenuOpen calls.
	    return index;
	}


	/// <summary>
	/// Works like the string overload but takes MenuData entries and has no clickable flags.
	/// </summary>
	public static int CreateMenu( Vector3 pos, UICircularMenu.MenuData[] items, UICircularMenu.OnItemClicked callback, TObject queEs )
	{
        int index = -1;
	    UICircularMenu instance = GetAvailableUIWorld( ref index );

        if( instance == null )
	    {
	        Debug.LogError( "Menu null" );
	        return -1;
	    }

	    instance.gameObject.SetActive( true );

        Vector3 posMenu = new Vector3( Mathf.Clamp( Input.mousePosition.x, 320, Screen.width - 320 ), Mathf.Clamp( Input.mousePosition.y, 200, Screen.height - 200 ), Input.mousePosition.z );

	    Vector2 pos2D;
	    RectTransformUtility.ScreenPointToLocalPointInRectangle( static_Canvas.transform as RectTransform, posMenu, static_Canvas.worldCamera, out pos2D );

	    instance.transform.position = static_Canvas.transform.TransformPoint( pos2D );

	    instance.Create( items, true, callback, queEs );

	    return index;
	}

	/// <summary>
	/// Hides the relation boxes.
	/// </summary>
    public static void HideRelationBox()
    {
        if( static_ui_BoxRelacioStatus!=null)
            static_ui_BoxRelacioStatus.Dismiss();
    }

	/// <summary>
	/// Shows the relation boxes.
	/// </summary>
    public static void ShowRelationBox()
    {
        // CheckData runs before the box becomes active, so it appears with current data.
        static_ui_BoxRelacioStatus.CheckData();
        static_ui_BoxRelacioStatus.gameObject.SetActive(true);
    }


	/// <summary>
	/// Adds a bombilla in the given world position
	/// </summary>
	/// <param name="worldPosition">World position.</param>
    public static void AddBombilla(Vector3 worldPosition)
    {
        static_ui_bombillas.Add(worldPosition);
    }

    public static void StartExpFX(Vector3 worldPosition,ParticleFX.OnAnimFinish _callback)
    {
        static_ui_expparticles.Add(worldPosition,_callback);
    }

    /// <summary>
    /// With -1, every pooled menu is hidden and null slots are skipped; any other value hides only
    /// that slot.
    /// </summary>
    public static void RemoveMenu(int i = -1)
    {
        if( i == -1 )
        {
            for( int j = 0; j < instances.Length; j++ )
            {
                if( instances[ j ] == null )
                    continue;

                instances[ j ].gameObject.SetActive( false );
            }
        }
        else
        {
            instances[ i ].gameObject.SetActive( false );
        }
        
	}

    /// <summary>
    /// Returns the first inactive menu and writes its slot to index; index is left unchanged when
    /// all menus are active.
    /// </summary>
    static UICircularMenu GetAvailableUIWorld( ref int index)
    {
        for (int i = 0; i < instances.Length; i++)
	   {
            if( instances[ i ].gameObject.activeSelf )
                continue;

            index = i;
            return instances[i];
	   }

	    return null;
    }

    public static bool IsMenuOpen()
    {   
        for (int i = 0; i < instances.Length; i++)
        {

            if (instances[ i ].gameObject.activeSelf == true)
                return true;

        }
        return false;
    }

    public static UICircularMenu GetActiveMenu()
    {
        for (int i = 0; i < instances.Length; i++)
        {

            if (instances[i] == null)
            {
                continue;
            }
            if (instances[i].gameObject.activeSelf == true)
                return instances[i];
            
        }
        return null;
    }

    /// <summary>
    /// A bounds check makes out-of-range or null slots read as closed instead of throwing.
    /// </summary>
    public static bool IsMenuOpen(int index)
    {
        if (index >=0 && index < instances.Length && instances[index] != null)
        {
            return instances[index].gameObject.activeSelf;
        }
        return false;
    }

    /// <summary>
    /// Only prepares the effect: the label and callback are stored, and Update plays the effect
    /// later. With isSuccess false the celebration is never triggered. Resetting
    /// waitingForCelebration drops any effect still pending from an earlier call.
    /// </summary>
    public static void ShowMissionComplete(string localizedText = "_mission_completed", OnAnimationMisisonEnd _callback = null, bool isSuccess = true)
    {
	    static_labelComplete.text = LocaleManager.getLiteral(localizedText);
        callback_mission_end = _callback;
        waitingForCelebration = false;
        showMissionCompleteWhenPossible = isSuccess;
	}

	public static void MissionCompleteAnimation()
	{
	    if( callback_mission_end != null )
	        callback_mission_end();
	}

	/// <summary>
	/// With a manager the celebration and effect start at once on that manager's transform; with
	/// null it falls back to the deferred path of ShowMissionComplete.
	/// </summary>
	public static void ForceCelebrationAnimation (PlayerStateManager managerToCelebrate, string localizedText = "_mission_completed")
	{
		if (managerToCelebrate != null)
		{
			
			static_labelComplete.text = LocaleManager.getLiteral(localizedText);
			managerToCelebrate.TriggerCelebrateDone();
			static_go_mission_complete.GetComponentInChildren<UIFollowWorld>(true).target = managerToCelebrate.transform;
			// Restarts the effect clip from time 0 on layer 0, even if it is already playing.
			static_go_mission_complete.GetComponent<Animator>().Play("misison_complete_effect",0,0);
		}
		else
		{
			ShowMissionComplete(localizedText, null, true);
		}
	}

	void Update()
	{
	    // No stage advances while the game is missing, loading or paused.
	    if( Game.instance == null || Game.instance.GetEngine() == null || Game.instance.loading || Game.instance.GetEngine().game_paused )
	        return;
		
		if( showMissionCompleteWhenPossible && Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Idle )
		{
		    Game.instance.player[ 0 ].TriggerCelebrateDone();
		    showMissionCompleteWhenPossible = false;
			waitingForCelebration = true;
		}

	    AnimatorStateInfo currentInfo = Game.instance.player[ 0 ].root_animator_player.GetCurrentAnimatorStateInfo( 0 );
		
		// The effect waits until the celebration animation state is actually playing, then follows
		// player 0's transform.
		if(waitingForCelebration && currentInfo.IsName("anim_stand_target_done")) 
		{
			static_go_mission_complete.GetComponentInChildren<UIFollowWorld>(true).target = Game.instance.player[0].transform;
			static_go_mission_complete.GetComponent<Animator>().Play("misison_complete_effect",0,0);
			waitingForCelebration = false;
		}
	}
}
