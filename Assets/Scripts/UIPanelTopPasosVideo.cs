/*
 * Drives the top panel that follows the player's video through three steps: planning (0),
 * recording (1) and editing (2). A VideoStart event caches the current VideoMaker and fills in the
 * title, type label and thumbnail. Update then works out the step each frame from the video
 * status, the youtuber's action and whether the planning popup is open. ShouldBeVisible only
 * records the wanted visibility, and Update keeps firing the "in" or "out" trigger until the
 * animator reaches that state. AddBulb and UpdateData keep the bulb and clip counters current.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIPanelTopPasosVideo : MonoBehaviour {
	public Animator animator;
	/// <summary>
	/// Assigned in Start, so it stays null until this component has started.
	/// </summary>
	public static UIPanelTopPasosVideo instance;
	public Text labelVideoType;
	public Text labelEntityName;
	public Text bulbs;
	public Text clips;
	public Image[] steps;
	public Color current_step_color;
	public Color step_done_color;
	public Color dark_text_color;
	public Color light_text_color;
	public Text[] step_titles;
	public Text[] name_titles;
	private int currentStep = -1;
	public Image imageVideo;
	public Transform bulbImagetr;
	public Sprite spriteVlog;
	public Sprite spriteInterview;


	/// <summary>
	/// Wanted visibility. Update keeps firing animator triggers until the animator state matches
	/// it.
	/// </summary>
	private bool visibleASAP;
	private bool aleraonsASAP;

	// Use this for initialization
	void Start () {
		instance = this;
		ShouldBeVisible(false);
	}

	// Subscribed in OnEnable and removed in OnDisable, so VideoStart events resume after a
	// disable and enable.
	void OnEnable(){
		VideoMaker.event_VideoStart += VideoMaker_event_VideoStart;
	}

	public void OnDisable(){
		VideoMaker.event_VideoStart -= VideoMaker_event_VideoStart;
	}

	void VideoMaker_event_VideoStart ()
	{
		lastBulb = 0;
		videoMaker = Engine.Get ().GetMyYoutuberWorkingVideo ();
		if (videoMaker == null) {
			if(labelEntityName != null) labelEntityName.text = string.Empty;
			if(imageVideo != null) imageVideo.sprite = null;
		} else if (videoMaker.data.Id_youtuber != Engine.Get ().youtuber.GetID ()  && videoMaker.data.Automatic == 1) {
			videoMaker = null;
			ShouldBeVisible (false);
			ShouldHaveAlerons (false);
		} else {
			Fill(videoMaker.game, videoMaker.channelType, videoMaker.videoType);
		}
	}

	private int lastBulb = 0;
	/// <summary>
	/// Bulb count shown on screen. Entering step 0 resets it, and each AddBulb call raises it by
	/// one.
	/// </summary>
	private int visualBulb = 0;
	void Update(){

		// Pasos de la interfaz

		if (Game.instance.loading) {
			return;
		}

		AnimatorStateInfo _state = animator.GetCurrentAnimatorStateInfo(0);
		if(visibleASAP){
			// Checking both the state and the transition stops the trigger from being fired again
			// while the panel is already shown or still moving.
			if(!_state.IsName("panel_top_in") && !animator.IsInTransition(0)){
				animator.SetTrigger("in");
			}
		} else {
			if(!_state.IsName("panel_top_out") && !animator.IsInTransition(0)){
				animator.SetTrigger("out");
			}
		}

		// The checks run in order and the first match wins. For example, a Recording video whose
		// youtuber is recording shows step 1 even while the planning popup is open.
		if (videoMaker != null && videoMaker.status == VideoMaker.EState.Pending && Loader.IsInHouse () && Game.instance.GetEngine().youtuber.nextAction == YoutuberController.YoutuberAction.Thinking) {
			SetStep (0);
			ShouldBeVisible (true);
			ShouldHaveAlerons (true);
		} else if (videoMaker != null && videoMaker.status == VideoMaker.EState.Recording && ( Game.instance.GetEngine().GetSelectedYoutuber().action == YoutuberController.YoutuberAction.Recording || Game.instance.GetEngine().GetSelectedYoutuber().nextAction == YoutuberController.YoutuberAction.Recording ) ) {
			SetStep(1);
			ShouldBeVisible(true);
			ShouldHaveAlerons(true);
		} else if (Loader.IsInHouse () && videoMaker != null && videoMaker.status == VideoMaker.EState.Editing && ( Game.instance.GetEngine().GetSelectedYoutuber().action == YoutuberController.YoutuberAction.Editing || Game.instance.GetEngine().GetSelectedYoutuber().nextAction == YoutuberController.YoutuberAction.Editing ) ) {
			SetStep(2);
			ShouldBeVisible(true);
			ShouldHaveAlerons(true);
			// In the editing step the counters refresh every frame, not only when the step
			// changes.
			UpdateData();
		} else if(UIController.instance.popups[(int)UIController.EPopup.VideoPlanning].gameObject.activeSelf){
			SetStep(0);
			ShouldBeVisible(true);
			ShouldHaveAlerons(true);
		}
		else {
			ShouldBeVisible(false);
			ShouldHaveAlerons(false);
		}
	}
	void SetStep(int _current_step)
	{
		// Repeating the same step returns early, so the colors and the bulb reset only change on a
		// real step change.
		if (currentStep == _current_step) {
			return;
		}

		if (_current_step == 0) {
			visualBulb = 0;
		}

		currentStep = _current_step;
		// For step 1, index 0 gets the done color, index 1 the current color and index 2 white;
		// titles 0 and 1 get light text and title 2 dark. The loop is bounded by step_titles, so
		// name_titles and steps need at least as many entries.
		for ( int i=0; i < step_titles.Length; i++ )
		{
			if (i <= currentStep) {
				step_titles[i].color = light_text_color;
				name_titles[i].color = light_text_color;
			} else {
				step_titles[i].color = dark_text_color;
				name_titles[i].color = dark_text_color;
			}
			if ( i < currentStep )
				steps[i].color = step_done_color;
			else	if ( i == currentStep )
				steps[i].color = current_step_color;
			else
				steps [i].color = Color.white;
		}
		UpdateData ();
	}

	public void AddBulb(){
		visualBulb += 1;
		bulbs.text = LocaleManager.formatNumberShort (visualBulb);
	}

	public void UpdateData()
	{
		if (Game.instance.loading) {
			return;
		}
		
		if (videoMaker != null) {
			bulbs.text = LocaleManager.formatNumberShort (visualBulb);
			clips.text = LocaleManager.formatNumberShort (videoMaker.clips.Count);
		}
	}

    private void ShouldBeVisible(bool value)
    {
        if (visibleASAP == value)
        {
            return;
        }

        visibleASAP = value;

        // The counters refresh only when the panel turns visible, not on every request.
        if (visibleASAP)
            UpdateData();
    }
    
    private void ShouldHaveAlerons(bool value)
    {
        if (aleraonsASAP == value)
        {
            return;
        }

        aleraonsASAP = value;
    }
    
    public void OnAleronsSpreadComplete()
    {
    }
    
    public void OnAleronsShrinkComplete()
    {
    }
    
    public void OnMenuShowComplete()
    {
    }
    
    public void OnMenuHideComplete()
    {
    }

	private VideoMaker videoMaker;

	public void Fill(DAO.Gaming_game game, ChannelDAO.ChannelType chType, VideoMaker.VideoType type)
	{
		if (game != null) {
			Debug.Log("UIPanelTopPasosVideo: videoMaker.Game != null" );
			labelEntityName.text = game.Name;
		} else {
			labelEntityName.text = string.Empty;
		}

		// The literal key comes from the lowercased enum name, so Vlog gives "video_type_vlog".
		labelVideoType.text = LocaleManager.getLiteral ("video_type_"+ type.ToString ().ToLower ());
		
		if (type == VideoMaker.VideoType.Vlog) {
			imageVideo.sprite = spriteVlog;
			imageVideo.enabled = true;
		} else if (type == VideoMaker.VideoType.Interview) {
			imageVideo.sprite = spriteInterview;
			imageVideo.enabled = true;
		} else if (chType == ChannelDAO.ChannelType.Gaming) {
			if(game != null) {
				
				CaratulaGenerator.Instance.GetCaratulaForGame(game, null, delegate(Texture tex, System.Object dat)
				{
					// The sprite uses the full texture width and its height minus 28 pixels,
					// starting from the bottom-left corner, with a bottom-left pivot and 128
					// pixels per unit.
					imageVideo.sprite = Sprite.Create((Texture2D)tex,new Rect(0,0,tex.width,tex.height - 28),new Vector2(0,0),128.0f); 
				});
				
				
				
				// The image is enabled at once, before the callback may have replaced the sprite.
				imageVideo.enabled = true;
			} else {
				imageVideo.enabled = false;
			}
		}
	}
}
