/*
 * One HUD card that follows a single VideoMaker through its phases. Each frame Update reads the
 * video status. On a phase change it switches between the render, publish, comments and strike
 * panels. While rendering or uploading it eases the bars toward the reported progress. In the
 * comments phase it shows sentiment icons and advances the video after 10 seconds. While published
 * it calls Fill to refresh counters and history bars. When the video ends it fills once, shows the
 * results button, and after 10 seconds advances the video and removes itself. The list controller
 * creates each card and passes in its shared list; Disable removes the card from that list and
 * destroys it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DAO;
using UnityEngine.UI;

public class UIGameBoxVideo : MonoBehaviour
{	
	public Animator animBox;
    public Text textName;
        
    public Text textNSubscribers;
	public Text textNIncome;
	public Text textNViews;
    public Text textNLikes;
    public Text textNDislikes;
    
    public Image slideIncome;
    public Image slideSubs;
    public Image slideViews;
    public Image imageFillBar;

    /// <summary>
    /// Recomputed every unpaused Update from animator layer 0; a transition sets both flags.
    /// </summary>
    public bool isAnimatingIn;
    public bool isAnimatingOut;
	public bool readyToAppear;
	
	public GameObject panelRender;
	public GameObject panelPublish;
	public GameObject panelComments;
	public GameObject goButtonResults;
	public GameObject panelStrikedVideo;
	public Image slideRender;
	public Image slideUpload;
	public Button promoteButton;
    
	/// <summary>
	/// Paired by index with progress_bars_subscribers; Fill uses the same index for both, and Awake
	/// sizes lastIndex from this list.
	/// </summary>
	public List<Image> progress_bars;	
	public List<Image> progress_bars_subscribers;	

	public Image owner;
	public GameObject boxYoutuber;

	public Button moreDetails;

	/// <summary>
	/// The controller's list, shared by all cards; Disable removes this card from it.
	/// </summary>
	private List<UIGameBoxVideo> instances;

	public Image[] comments;
	public Sprite positiveComment;
	public Sprite negativeComment;

	[HideInInspector]
	public RectTransform rectTransform;
    
    /// <summary>
    /// For each bar, the progress_values index it showed last frame; Fill lerps the bar when the
    /// index is unchanged and snaps it when the index moved.
    /// </summary>
    private int[] lastIndex;

	/// <summary>
	/// Holds the video's Id cast to int; GetDayAdded returns it.
	/// </summary>
	private int timeAdded;
	private bool expanded;
	private bool comments_showed;
	private float timeInReward;

    void Awake()
    {
		boolCompletedMission = false;

        rectTransform = this.gameObject.GetComponent<RectTransform>();
        lastIndex = new int[progress_bars.Count];
        for (int i = 0; i < lastIndex.Length; ++i)
            lastIndex[i] = 0;
    }
	
    /// <summary>
    /// Resets per-video state so a card can be filled for a new video. An Id_youtuber of 0 means
    /// the photo of the engine's own youtuber is used. The callback checks owner before assigning
    /// the sprite.
    /// </summary>
    public void SetData(VideoMaker v, List<UIGameBoxVideo> _instances)
    {
		Debug.Log ("SetData");
        for (int i = 0; i < lastIndex.Length; ++i)
            lastIndex[i] = 0;
        instances = _instances;
		end = false;
		resolved = false;
		
		timeAdded = (int)v.data.Id;
		goButtonResults.SetActive(false);
		video = v;
		expanded = false;

		Debug.Log ("STATUS " + video.status.ToString());

		long idY = ((int)video.data.Id_youtuber == 0) ? Engine.Get().youtuber.GetID() : video.data.Id_youtuber;
		Game.instance.youtubeGen.GetPhoto (YoutuberDAO.GetYoutuberController (idY), delegate(Sprite s, UnityEngine.Object data) {
			if (owner != null){
					owner.sprite = s;
			}
		}, null);

    }

	public int GetDayAdded(){
		return timeAdded;
	}
    
	public VideoMaker GetVideoInUse()
    {
		return video;
    }

	/// <summary>
	/// instances is dereferenced here, so SetData must have run on this card first.
	/// </summary>
	public void Disable()
	{
		readyToAppear = false;
		isAnimatingIn = false;
		isAnimatingOut = false;
		
		video = null;
		instances.Remove(this);
      
		Destroy(gameObject);
	}
	/// <summary>
	/// Set once the Ended phase has been handled so it is not reprocessed; ShowVideoResultDelayed
	/// clears it when a popup blocks the result.
	/// </summary>
	private bool end;
	/// <summary>
	/// Set by strike resolution to force resetPhase on the next Update, which rebuilds the comments
	/// panels from the reloaded data.
	/// </summary>
	private bool resolved;
	public VideoMaker video;
    
    private VideoMaker.EState lastPhase = VideoMaker.EState.None;
    
    void Update()
    {
		// Nothing is refreshed while loading or paused, not even the animation flags.
		if (Game.instance.loading || Engine.Get().game_paused) return;

        AnimatorStateInfo currentState = animBox.GetCurrentAnimatorStateInfo(0);
        isAnimatingIn = animBox.IsInTransition(0) || currentState.IsName("PanelVideoIn");
        isAnimatingOut = animBox.IsInTransition(0) || currentState.IsName("PanelVideoFinalizado");

		if (video == null)
            return;
            
        // Once the card has seen another phase and the video reaches Reward, the card freezes; if
        // Reward is the first status seen, only the title is set.
        if (this.video.status == VideoMaker.EState.Reward && lastPhase != VideoMaker.EState.None)
            return;

        // A rebuild happens on a status change, after a strike is resolved, or on the first pass.
        bool resetPhase = (lastPhase != this.video.status || resolved || lastPhase == VideoMaker.EState.None);
		lastPhase = this.video.status;
        resolved = false;
        
        if (resetPhase)
		{
			textName.text = this.video.data.Title;
		}
        
		if (video.status == VideoMaker.EState.Rendering || video.status == VideoMaker.EState.Uploading)
        {
			if (resetPhase) {
				panelRender.SetActive (true);
				panelPublish.SetActive (false);
				panelComments.SetActive (false);
				panelStrikedVideo.SetActive(false);
			}

			if (video.status == VideoMaker.EState.Rendering) {
				// Clears any upload fill left over, so the upload bar starts empty while
				// rendering.
				if (slideUpload.fillAmount > 0f) {
					slideUpload.fillAmount = 0f;
				}
				// Speed
				float inc = (Engine.Get().delta_time / video.data.Render_time);
				// Threshold
				float test = video.getRenderProgress(Engine.Get().current_day);
				// Smooth
				if (test >= 1 && slideRender.fillAmount < 1) {
					slideRender.fillAmount = 1;
				} else if (slideRender.fillAmount < test){ // Smooth FORWARD
					slideRender.fillAmount += inc;
				} else if ( slideRender.fillAmount > test){
					slideRender.fillAmount = test;
				}
			} else if (video.status == VideoMaker.EState.Uploading) {
				// Rendering is finished during upload, so the render bar is forced full.
				if (slideRender.fillAmount < 1) {
					slideRender.fillAmount = 1;
				}
				// Speed
				float inc = (Engine.Get().delta_time / video.data.Upload_time);
				// Threshold
				float test = video.getUploadingProgress(Engine.Get().current_day);
				// Smooth
				if (test >= 1 && slideUpload.fillAmount < 1) {
					slideUpload.fillAmount = 1;
				}
				if (slideUpload.fillAmount < test){ // Smooth FORWARD
					slideUpload.fillAmount += inc;
				} else if ( slideUpload.fillAmount > test){
					slideUpload.fillAmount = test;
				}
			}
        }
		else if (video.status == VideoMaker.EState.Comments)
		{
			if (resetPhase)
			{
				// A strike that has not been fixed shows only the strike panel; the comments phase
				// then waits on OnButtonResolveStrike.
				if (video.data.Strike > 0 && video.data.Strike_fixed == 0)
				{
					panelRender.SetActive(false);
					panelPublish.SetActive(false);
					panelComments.SetActive(false);
					panelStrikedVideo.SetActive(true);
				}
				else
				{
					panelRender.SetActive(false);
					panelPublish.SetActive(false);
					panelComments.SetActive(true);
					panelStrikedVideo.SetActive(false);
					
					
					// All icons are hidden first, so slots beyond the comment count stay empty.
					foreach (Image comment in comments)
					{
						comment.gameObject.SetActive(false);
					}
                
					Video_comments cms = VideoMaker.GetVideoComments(this.video.data.Id);
					int currentIdx = 0;
					foreach (Video_comment comment in cms)
					{
						if (currentIdx >= comments.Length) break;
						// Karma above 0 gets the positive sprite; zero or below counts as
						// negative. Comments beyond comments.Length are ignored.
						comments[currentIdx].sprite = (comment.Karma > 0) ? positiveComment : negativeComment;
						comments[currentIdx].gameObject.SetActive(true);
						++currentIdx;
					}					
					// Advances the video past the comments phase after 10 seconds unless
					// ShowVideoCommentsDelayed does it sooner.
					Invoke("hideCommentsPanel", 10f);
				}
			}
			
		}
		else if (video.status == VideoMaker.EState.Published)
        {

			// Refreshed every frame while published, so the button follows the tutorial state.
			moreDetails.interactable = !Engine.Get().tutorial.istutorialActive;

			if (resetPhase)
			{
				panelRender.SetActive(false);
				panelPublish.SetActive(true);
				panelComments.SetActive(false);
				panelStrikedVideo.SetActive(false);
				goButtonResults.gameObject.SetActive(false);
			}

			// Runs every frame during this phase, so counters and bars track the live data.
			Fill();
        }
        else if (this.video.status == VideoMaker.EState.Ended && !end)
        {
			// Blocks this branch on later frames; Fill and the results button run again only if
			// end is cleared.
			end = true;
            Fill();
			goButtonResults.SetActive(true);

			if (resetPhase)
			{
				promoteButton.gameObject.SetActive(false);
				goButtonResults.gameObject.SetActive(true);
				panelRender.SetActive(false);
				panelPublish.SetActive(true);
				panelComments.SetActive(false);
				panelStrikedVideo.SetActive(false);
				// Advances the video and destroys the card after 10 seconds if the player does
				// nothing.
				Invoke("hidePublishPanel", 10f);
			}
        }
    }
	
	/// <summary>
	/// If the strike is already fixed, it only flags a rebuild. Otherwise the popup's callback
	/// reloads the row by Id and flags a rebuild; if the row no longer exists, RowNotFoundException
	/// leads to Disable, which removes the card.
	/// </summary>
	public void OnButtonResolveStrike()
	{	
		if (video.data.Strike_fixed > 0)
		{
			resolved = true;
		}
		else
		{
			UIController.instance.popup_resolve.Fill(video.data.Id, 0, delegate(bool is_fixed) {
				try {
					video.data = new Video(video.data.Id);
					resolved = true;
				} catch (RowNotFoundException) {
					Disable();
				}
			});
		}
	}
	
	public void OnButtonViewResult()
	{
        if (this.video != null)
        {
			UIController.instance.ShowVideoDetail(this.video.data);
		}
		// Advances the video once and destroys the card.
		hidePublishPanel();

		panelRender.SetActive(false);
		panelPublish.SetActive(false);
		panelComments.SetActive(false);

		this.Disable ();
	}

	/// <summary>
	/// Blocked while the tutorial is active; ShowComments follows the same rule.
	/// </summary>
	public void ShowResult(){

		if ( !Engine.Get().tutorial.istutorialActive ){
			ShowVideoResultDelayed ();
		}
	}

	public void ShowComments(){

		if ( !Engine.Get().tutorial.istutorialActive ){
			ShowVideoCommentsDelayed ();
		}
	}

	private bool hasPlayedSound;

    private bool boolCompletedMission = false;

    /// <summary>
    /// The sound plays once per card, not per video. Mission progress is also reported once: each
    /// listed video type sets progress 1 on its own objective, and other types report nothing but
    /// still set the flag.
    /// </summary>
    void Fill()
    {
       
		resolved = false;
        
		if (!hasPlayedSound)
		{
			SoundManager.playSound("render_subida");
			hasPlayedSound = true;
		}

        if (!boolCompletedMission)
        {
            if (video.videoType == VideoMaker.VideoType.Gameplay)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_gameplay", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.FirstImpressions)
            {
                Engine.Get().missions.SetProgressByObjective("mis_1st_impression", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.Tutorial)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_tutorial", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.Vlog)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_vlog", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.Game_Unboxing)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_unboxing", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.Live_GamingWFriends)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_live_gaming_friends", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.TAG)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_tags", 1);
            }
            else if (video.videoType == VideoMaker.VideoType.Interview)
            {
                Engine.Get().missions.SetProgressByObjective("mis_upload_interview", 1);
            }
            boolCompletedMission = true;
        }

        float absoluteMaxIncome = 0f;
        float absoluteMaxSubscribers = 0f;
        float absoluteMaxViews = 0f;
        
		float maxMoney = Utils.GetMaxForNum((float)video.data.Money, out absoluteMaxIncome);
		float maxSubscribers = Utils.GetMaxForNum(video.data.Subscribers, out absoluteMaxSubscribers);
		float maxViews = Utils.GetMaxForNum((float)video.data.Views, out absoluteMaxViews);
		
		textNSubscribers.text = LocaleManager.formatNumberShortDigits ((float)video.data.Subscribers, 0, 5);
		textNViews.text = LocaleManager.formatNumberShortDigits ((float)video.data.Views, 0, 5);
		textNLikes.text = LocaleManager.formatNumberShortDigits ((float)video.data.Likes, 0, 4);
		textNDislikes.text = LocaleManager.formatNumberShortDigits ((float)video.data.Dislikes, 0, 4);
		textNIncome.text = LocaleManager.formatMoneyShortDigits (video.data.Money, 2, 4);
        
        // fuego friends

		if ( !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadAmistades) 
		    && !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.Hashtag) 
		    && !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadReferralMarketing)){
			// The promote button appears only after the friends activity, hashtag or referral
			// marketing progress element is unlocked.
			if ( promoteButton.gameObject.activeSelf ){
				promoteButton.gameObject.SetActive(false);
			}
        }else{
			if (!promoteButton.gameObject.activeSelf){
				promoteButton.gameObject.SetActive(true);
			}
		}
		
		// Even when visible, the button can be pressed only while the video can be promoted.
		if (!video.isPromobable){
			promoteButton.interactable = false;
		}else{
			promoteButton.interactable = true;
		}

		slideViews.fillAmount = LocaleManager.formatNumberShortDecimals((float)video.data.Views);
		
		// Bar scale is the largest progress value, with a floor of 50. For example, values 10, 20,
		// 30 give fills 0.2, 0.4, 0.6, while 100 and 40 give 1.0 and 0.4. Subscriber bars use this
		// same views-based scale.
		int absoluteMax = 0;
		foreach (int val in video.progress_values) {
			if (val > absoluteMax) {
				absoluteMax = val;
			}
		}
		if (absoluteMax < 50) {
			absoluteMax = 50;
		}
		
		for (int i = 0; i < progress_bars.Count; ++i)
		{
			int idxProgress = 0;
			// With more values than bars, the bars show the latest ones. For example, 7 bars and
			// 10 values map bar 0 to index 3 and bar 6 to index 9. With fewer values than bars,
			// the trailing bars get 0.
			if ( progress_bars.Count >= video.progress_values.Count ) {
				idxProgress = i;
			} else {
				idxProgress = i + video.progress_values.Count - progress_bars.Count;
			}      
			float fillviews = 0; 
			float fillsubs = 0; 
			if (idxProgress < video.progress_values.Count) {
				fillviews = (float)video.progress_values[idxProgress] / (float)absoluteMax;
				// progress_values_subs must cover every index read from progress_values.
				fillsubs = (float)video.progress_values_subs[idxProgress] / (float)absoluteMax;
			} else {
				fillviews = 0;
				fillsubs = 0;
			}
			
			// An unchanged index eases toward the target by deltaTime times 5, about 8 percent of
			// the gap per frame at 60 fps. A shifted window snaps, so a bar never animates from a
			// different entry's value.
			if (lastIndex[i] == idxProgress) {
				progress_bars[i].fillAmount = Mathf.Lerp (progress_bars[i].fillAmount, fillviews, Time.deltaTime * 5f);
				progress_bars_subscribers [i].fillAmount = Mathf.Lerp (progress_bars_subscribers [i].fillAmount, fillsubs, Time.deltaTime * 5f);
			} else {
				progress_bars[i].fillAmount = fillviews;
				progress_bars_subscribers [i].fillAmount = fillsubs;
			}
			lastIndex[i] = idxProgress;
		}
    }
    
	/// <summary>
	/// Runs only when no popup or screen is visible and no VIDEO_END popup is queued; otherwise it
	/// clears end, so the next Update runs the Ended branch again.
	/// </summary>
	public void ShowVideoResultDelayed()
	{
		if (!UIController.instance.IsThereSomePopupOrScreenVisible() && !UIController.instance.IsPopupQueued(UIGenericPopup.EType.VIDEO_END)){

			animBox.Play ("Finalizado", 0, 0f);

			// Shown first: hidePublishPanel drops the card and its video.
			UIController.instance.ShowVideoDetail(this.video.data);

			hidePublishPanel ();

		}else{
			end=false;
		}
	}

	/// <summary>
	/// The video is advanced and the engine's end-of-video checks run only if a video is still
	/// attached; the timer is cancelled so a manual call does not leave it pending.
	/// </summary>
	private void hidePublishPanel(){		
		if (video != null) {
			video.NextStep ();
			VideoMaker.CheckEngineStuff_EndVideo ();
		}
		CancelInvoke ("hidePublishPanel");
		Disable();
    }

	/// <summary>
	/// Cancelling first keeps the 10 second timer from advancing the video a second time after a
	/// manual call. The phase start is stamped with the current day and saved before NextStep, so
	/// video must not be null.
	/// </summary>
	private void hideCommentsPanel(){
		CancelInvoke ("hideCommentsPanel");
		video.data.Start_phase_time = Engine.Get().current_day;
		video.data.Save ();
		this.video.NextStep ();
	}

	/// <summary>
	/// Advances past the comments phase and then opens the comments screen; ShowVideoCommentsOnly
	/// opens it without advancing.
	/// </summary>
	public void ShowVideoCommentsDelayed()
	{
		if (!UIController.instance.IsThereSomePopupOrScreenVisible() && !UIController.instance.IsPopupQueued(UIGenericPopup.EType.VIDEO_END)){
			hideCommentsPanel();
            UIController.instance.ShowVideoComments(this.video.data);
		}
	}

	public void ShowVideoCommentsOnly()
	{
		if (!UIController.instance.IsThereSomePopupOrScreenVisible() && !UIController.instance.IsPopupQueued(UIGenericPopup.EType.VIDEO_END)){
            UIController.instance.ShowVideoComments(this.video.data);
		}
	}

	/// <summary>
	/// Toggles between the Open and Close animator triggers, and expanded tracks which one was sent
	/// last.
	/// </summary>
	public void OnButtonExpand()
	{ 
		if (expanded) {
			animBox.SetTrigger("Close");
			expanded = false;
		} else {
			expanded = true;
			animBox.SetTrigger("Open");
		}
    }

	public void OnButtonShrink()
	{
	}

	/// <summary>
	/// The video is handed over through a static field on UIPromocionar before the screen opens;
	/// ignored during the tutorial.
	/// </summary>
	public void OnPromote(){
		if (Engine.Get().tutorial.istutorialActive) {
			return;
		}
		UIPromocionar.promoted_video = video;
		UIController.instance.ShowScreen(UIController.EPopup.Promocionar);
	}

	public void AnimationEndEvent (){
		// The youtuber box is shown only when current_house is 2 or more.
		if (Engine.Get().current_house >= 2){
			boxYoutuber.SetActive(true);
		}else{
			boxYoutuber.SetActive(false);
		}
	}
}
