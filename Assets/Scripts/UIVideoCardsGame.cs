/*
 * Runs a timed card minigame that records a video clip by clip. A row of situation cards holds one
 * per clip, and the player drags action cards from a hand onto it. FillData, called from In, reads
 * the current VideoMaker, builds the situations and clip slots, and deals the starting cards
 * through staggered Invoke calls. Each play follows one loop that shares current_clip,
 * Energy_points, scores, the animBool flags and the two should_* flags: CardItemSelected,
 * CreateClip, the cAnimationClip coroutine, ProcessComplete, MoveToNextSituation, SituationMoved,
 * then CheckCards, which restarts the countdown that Update runs. After the last clip, nextButton
 * leads to ButtonNext, which closes the screen and advances the VideoMaker.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIVideoCardsGame : UIGenericScreen
{
	/// <summary>
	/// -1 means no energy value has been shown yet; the first UpdateEnergy call seeds it from
	/// Energy_start and fills the bar.
	/// </summary>
	int currentLastEnergy = -1;

	public Animator anima; //Animator para las cartas
	public RawImage rawImageCamera; //Camara del youtuber

	public Text situationText; 
	public Text energyText;
	public Image energyBar;
	public Transform clipContainer;
	public Transform cardsContainer;
	public RectTransform situationsContainer;

	private VideoMaker videoMaker;
	public ClipMaker clipBox;

	public GameObject cardPrefab;
	public GameObject situationPrefab;
	private DAO.Situation_card sit;
	public GameObject emptySlotPrefab;
    /// <summary>
    /// Item width, spacing and slot width are the inputs of getSituationPosition, so changing them
    /// moves both the situation strip and clipBox.
    /// </summary>
    public int situationItemWidth = 436;
    public int situationItemSpacing = 20;

    public int situationSlotWidth = 826; 
	/// <summary>
	/// Overwritten in FillData by GetMaxClips; it sets how many situations and clip slots exist and
	/// when the video ends.
	/// </summary>
	private int max_clips = 2;

	public Image skillHover;
	public Text recordingText;
	public Button nextButton;

	public Animator animEnergy;
	/// <summary>
	/// Index of the situation being recorded, which is also the child index in situationsContainer;
	/// it reaches max_clips once the last card has been played, and that disables the hand in
	/// CheckCards.
	/// </summary>
	private int current_clip;
	/// <summary>
	/// These two counts split the clip indices into Start, MidVideo and EndVideo sections in
	/// getCurrentSection(int).
	/// </summary>
	private int num_intro_clips;
	private int num_end_clips;

	public Text[] totalScores;
	/// <summary>
	/// Four totals indexed by skill number minus one, so card skills 1 to 4 map to slots 0 to 3;
	/// fillBars reads scores[i] for each entry of totalScores.
	/// </summary>
	long[] scores;
	long Energy_points;
	/// <summary>
	/// Fixed at the starting energy and used as the denominator of the energy bar fill.
	/// </summary>
	long Energy_start;

	public Text timeText;
	public Image timeCircle;

	/// <summary>
	/// 19.99 rather than 20, so the integer display starts at 19.
	/// </summary>
	private const float max_card_time = 19.99f;
	private const float warning_card_time = 10f;
	/// <summary>
	/// Zero means no countdown is running; CheckCards sets it and a successful CardItemSelected
	/// clears it.
	/// </summary>
	private float time_left;
	public GameObject BoxTime;

	private DAO.Action_card empty_card;

	public Color friendCardColor;

	private float start_position_situation_slot;

    /// <summary>
    /// Runs the per-card countdown. If the player does not play within the time, a blank zero-cost
    /// card is played for them. A blank card is not in the hand, so no hand card is lost and, with
    /// zero cost, no replacement is drawn.
    /// </summary>
    private void Update()
    {
        if (time_left > 0)
        {
            if(time_left<warning_card_time)
            {
                if (!BoxTime.activeSelf)
                    BoxTime.SetActive(true);
            }
            else
            {
                if (BoxTime.activeSelf)
                    BoxTime.SetActive(false);
            }
            time_left -= Time.deltaTime;
            // The frame that drops time_left below zero clamps it to 0, which ends the countdown,
            // and plays the blank card exactly once.
            if(time_left<0)
            {
                time_left = 0;
                empty_card = new DAO.Action_card();
                empty_card.Skill = 0;
                empty_card.Skill2 = 0;
                empty_card.Energy_cost = 0;
                empty_card.Title = "-";
                CardItemSelected(empty_card);
            }
        }
        // The whole seconds go to the text and the fraction to the circle, so the circle empties
        // once per second; at 12.4 s it shows "12" with a fill of 0.4.
        int left_i = (int)time_left;
        float left_dec = time_left - left_i;

        timeText.text = "" + left_i;
        timeCircle.fillAmount = left_dec;
    }

	// Ponemos los valores recibidos en la Ficha
	protected override void FillData()
	{
		// While the game is loading nothing is set up, so the dictionaries and videoMaker stay
		// unset until a later call.
		if ( Game.instance.loading )
		{
			return;
		}

        // The dictionaries are rebuilt on each setup. Each clip length is padded by 0.1 s, and
        // cAnimationClip waits on these lengths by name, so a missing clip name in the controller
        // throws KeyNotFoundException there.
        animationClipsLength = new Dictionary<string, float>();
        animBool = new Dictionary<string, bool>();

        animBool.Add("HasSkill", false);
        animBool.Add("ClipSuccess", false);
        animBool.Add("SkillSuccess", false);

        RuntimeAnimatorController controller = anima.runtimeAnimatorController;  
        for (int i = 0; i < controller.animationClips.Length; i++)
        {
            animationClipsLength.Add(controller.animationClips[i].name, controller.animationClips[i].length + 0.1f);
        }


        BoxTime.SetActive(false);
        nextButton.interactable = false;

        // Out clears this engine field, so the screen keeps its own reference for the whole game.
        videoMaker = Engine.Get().currentWorkingVideoMaker;

		// Webcamera
		PlayerStateManager p = Game.instance.GetPlayerInSceneWithId( (int)videoMaker.data.Id_youtuber );
        // The webcam feed is shown only when the youtuber's player is in the scene with a target
        // object that provides a webcam controller; otherwise the RawImage keeps its texture.
        if (p != null && p.currentOrderQueue != null && p.currentOrderQueue.targetObject)
        {   
            cameraWebRT = p.currentOrderQueue.targetObject.GetCameraWebcamController();
            if (cameraWebRT != null)
            {
                cameraWebRT.Setup();
                rawImageCamera.texture = cameraWebRT.GetRT();
            }
        }


		// Click scores
		Energy_points = videoMaker.data.Energy_points;
		// Energy_points is spent per card; Energy_start stays as the 100 % mark for the bar.
		Energy_start = videoMaker.data.Energy_points;
        currentLastEnergy = -1;

		// Maximum number of clips amd cards
		this.max_clips = this.videoMaker.GetMaxClips();
		this.current_clip = 0;

		// Intro clips and outro clips
		if (this.max_clips >= 5)
		{
			this.num_intro_clips = 1;
			this.num_end_clips = 1;
		}
		else
			if (this.max_clips >= 3)
		{
			this.num_intro_clips = 1;
			this.num_end_clips = 0;
		}
		else
		{
			this.num_intro_clips = 0;
			this.num_end_clips = 0;
		}

		// Destruye cards
		EmptyCards();
		// With currentLastEnergy reset to -1, this first call shows the starting energy with a
		// full bar.
		UpdateEnergy();

        //empezamos con cartas vacias
        cardsChoice = new List<DAO.Action_card>();
        cardsChoice.Clear();

        recordingText.text = LocaleManager.getLiteral("_recording");

        //Loading fist cards
        Invoke("LoadStartingCard1", .5f);
        Invoke("LoadStartingCard2", 1);
        Invoke("LoadStartingCard3", 1.5f); //If solo -> show situtation

        if(videoMaker.IsWithFriend())
            Invoke("LoadStartingCard4", 2); //Card from friend		
        
        // Every created situation's Id is appended here, and the list is passed to each later
        // ChooseSituationCard call.
        situations_added = new List<long>();

        //-- Situations loaded --//
        for (int i = 0; i < max_clips; ++i)
        {
            //Clips wrappers
            CreateClipSlot();

            //Situations
            CreateSituation(i);
        }

        start_position_situation_slot = getSituationPosition(0);
        // Places situation 0 in the centre of the slot, and clipBox at x = 0.
        setSituationContainerPosition(getSituationPosition(0));

        //-- Scores Initialization --//
        scores = new long[4];
        // Slots 0 and 1 start at zero; slot 2 starts with the camera resolution bonus and slot 3
        // with the mic filter plus mic direction bonuses.
        scores[2] = videoMaker.GetResolutionBonus((int)videoMaker.data.Cam_resolution);
		scores[3] = this.videoMaker.GetMicFilterBonus((int)videoMaker.data.Mic_filter) + this.videoMaker.GetMicDirectionBonus((int)videoMaker.data.Mic_recording);

		fillBars();
	}

	/// <summary>
	/// If no card in cardsChoice costs at most the remaining energy, including when the list is
	/// empty, the screen closes, the youtuber's current action is cancelled and the tired popup is
	/// shown.
	/// </summary>
	void CheckCardsCostVsEnergy() {

		//Check every card left #case-tired
		var bad = true;
		foreach(DAO.Action_card card in cardsChoice) {
			//if card is good-> no tired case
			if(card.Energy_cost <= Energy_points) bad = false;
		}

		if(bad) {
            Out(delegate (){
			Game.instance.GetPlayerFromId((int)videoMaker.data.Id_youtuber, true).CancelCurrentAction();
                UIController.instance.GetOldMeFace(delegate (Sprite sprite, UnityEngine.Object data2)
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_cant_record_tired_title"), LocaleManager.getLiteral("_cant_record_tired_desc"), sprite, (ok) => { }, -1);
                });
            });
		}
	}

    //Loading first cards
    private void LoadStartingCard1()
    {
        // Only the first starting card uses the section of clip 0, which can be Start; the others
        // are always MidVideo.
        LoadNewCard(getCurrentSection(), false);
    }

    private void LoadStartingCard2()
    {
        LoadNewCard(CardsDAO.CardSection.MidVideo, false);
    }

    private void LoadStartingCard3()
    {
        // When solo this is the last starting card: offset -1 announces child 0, CheckCards
        // enables cards and starts the timer, and situation 0 starts recording.
        LoadNewCard(CardsDAO.CardSection.MidVideo, false);

        if (!videoMaker.IsWithFriend()){
			LoadNewSituation(-1);
			CheckCards();
			ActivateSituation(0);
		}
	}

	private void LoadStartingCard4()
	{
        // The friend card is drawn at the collaborator's channel level, then the first situation
        // is started as in the solo case.
        LoadNewCard(CardsDAO.CardSection.MidVideo, true);
        LoadNewSituation(-1);
        CheckCards();
        ActivateSituation(0);
    }

	void ActivateSituation(int sit){
		Transform child = situationsContainer.GetChild(sit);
		UISituationBox situation = child.GetComponent<UISituationBox>();
		situation.startRecording();
	}

	void DisableSituation(int sit) {
		Transform child = situationsContainer.GetChild(sit);
		UISituationBox situation = child.GetComponent<UISituationBox>();
		situation.stopRecording();
	}

    /// <summary>
    /// Anchored x that centres situation item `item` in the slot, using integer division. With the
    /// defaults: 826/2 - 436/2 = 195 for item 0, 195 - 456 = -261 for item 1, and -717 for item 2.
    /// </summary>
    public int getSituationPosition(int item)
    {
        int ini = (situationSlotWidth / 2 - situationItemWidth / 2);
        int end = (ini - item * (situationItemWidth + situationItemSpacing));

        return end;
    }

	/// <summary>
	/// Used as the iTween onupdate target, so it runs every frame of the slide with the
	/// interpolated x. clipBox follows the strip: its x is x + current_clip*456 - 195, which is 0
	/// when x is the current situation's position.
	/// </summary>
	public void setSituationContainerPosition(int x){
		Vector2 tmp = situationsContainer.anchoredPosition;
		tmp.x = x;
		situationsContainer.anchoredPosition = tmp;

        int ini = (situationSlotWidth / 2 - situationItemWidth / 2);
        tmp = clipBox.transform.GetComponent<RectTransform>().anchoredPosition;
        tmp.x = x +  (current_clip * (situationItemWidth + situationItemSpacing) - ini);
        clipBox.transform.GetComponent<RectTransform>().anchoredPosition = tmp;
	}

    //Changing bar color (target)
    private Color getColorBar(long val, long total)
	{
		// Share of subscribers mapped onto hue 0..0.55, so an empty band shows red and a full band
		// shows cyan. A channel with 0 subscribers shows every band as empty.
		float perc = total > 0 ? ((float)val) / ((float)total) : 0f;
		return Color.HSVToRGB(perc * .55f, 1, 1);
	}

    //Scores increment formula
    private float addGamePerc(float v, float p)
	{
		float factor = .05f;

		float change = p - .5f; //The closer to 0 going down/the closer to 1 going up
		change *= factor; //The higher is factor, the more impact

		v = v + change;

		return v;
	}

    //Function to call when success
    public void updateScores(int incr1, int incr2)
	{
        if(videoMaker.clips[videoMaker.clips.Count-1].card.Skill > 0)
        {
            scores[videoMaker.clips[videoMaker.clips.Count - 1].card.Skill - 1] += incr1;
        }

        if (videoMaker.clips[videoMaker.clips.Count - 1].card.Skill2 > 0)
        {
            scores[videoMaker.clips[videoMaker.clips.Count - 1].card.Skill2 - 1] += incr2;
        }

        fillBars();
	}

    public void fillBars()
	{
		// Quality and sound numbers
		for( int i = 0; i < totalScores.Length; ++i)
		{
            //Change values ANIMATION
            if (totalScores[i].text != scores[i].ToString())
            {
                barAnims[i].SetTrigger("SkillUp");
            }

			totalScores[i].text = "" + scores[i];
		}

		// Band i of each of the four demographic bars is coloured by its share of subscribers, and
		// images are filled in reverse, so band 0 is the last image.
		for ( int i = 0; i < 5; ++i )
		{
            bar1[4 - i].color = getColorBar(ChannelDAO.getChannelAge(videoMaker.channel, i), videoMaker.channel.Subscribers);
            bar2[4 - i].color = getColorBar(ChannelDAO.getChannelSex(videoMaker.channel, i), videoMaker.channel.Subscribers);
            bar3[4 - i].color = getColorBar(ChannelDAO.getChannelSerious(videoMaker.channel, i), videoMaker.channel.Subscribers);
            bar4[4 - i].color = getColorBar(ChannelDAO.getChannelKnow(videoMaker.channel, i), videoMaker.channel.Subscribers);
		}

		// Target demography arrow
		float percentage = (this.pos1.parent as RectTransform).rect.width;
		Vector2 pos = pos1.anchoredPosition;
		pos.x = videoMaker.data.Target_age * percentage;
		pos1.anchoredPosition = pos;

		pos = pos2.anchoredPosition;
		pos.x = videoMaker.data.Target_sex * percentage;
		pos2.anchoredPosition = pos;

		pos = pos3.anchoredPosition;
		pos.x = videoMaker.data.Target_serious_humour * percentage;
		pos3.anchoredPosition = pos;

		pos = pos4.anchoredPosition;
		pos.x = videoMaker.data.Target_knowledge_entertainment * percentage;
		pos4.anchoredPosition = pos;
	}


	void EmptyCards()
	{
		EmptyTransform (clipContainer);
		EmptyTransform (cardsContainer);
		EmptyTransform(situationsContainer);
	}

	void EmptyTransform(Transform t)
	{
		// All children are gathered first and then destroyed through Unity's Destroy.
		List<GameObject> childs = new List<GameObject>();

		foreach (Transform child in t)
		{
			childs.Add(child.gameObject);
		}

		childs.ForEach(child => Destroy(child));
	}

	/// <summary>
	/// A card is enabled only if it is affordable and clips remain. When at least one is enabled,
	/// the countdown restarts at 19.99 s; otherwise only the Next button is left to the player.
	/// </summary>
	void CheckCards()
	{
		int num_available_cards = 0;
		foreach (Transform child in cardsContainer.transform)
		{
			UICardBox card_box = child.GetComponent<UICardBox>();
			if (card_box.card.Energy_cost <= Energy_points && current_clip < this.max_clips)
			{
				card_box.EnableCard();
				num_available_cards++;
			}
			else
			{
				card_box.DisableCard();
			}
		}
		if( num_available_cards >= 1 )
		{
			// Every call with a playable card resets the timer, which is how each new clip gets
			// its own time limit.
			time_left = max_card_time;
		}
		else
		{
			nextButton.interactable = true;

		}
	}

	void DisableCards()
	{
		foreach (Transform child in cardsContainer.transform)
		{
			UICardBox card_box = child.GetComponent<UICardBox>();
			card_box.DisableCard();
		}
	}

	void CreateClipSlot()
	{
		GameObject card_object = Instantiate(emptySlotPrefab, Vector3.zero, Quaternion.identity);
		card_object.transform.SetParent(clipContainer, false);
	}

    List<long> situations_added;
    /// <summary>
    /// Picks a situation for the section of clip `num`, instantiates it at the end of
    /// situationsContainer and fills it with an index chosen by channel and video type.
    /// </summary>
    private void CreateSituation(int num)
	{
		DAO.Situation_card sit = CardsDAO.ChooseSituationCard((int)videoMaker.videoType, this.videoMaker.getYoutuberChannelLevel(), this.videoMaker.channelType, getCurrentSection(num), this.videoMaker.getChannelSpecificFilter(), true, situations_added);

		GameObject situation_object = Instantiate(situationPrefab, Vector3.zero, Quaternion.identity);

        situation_object.name = "SituationItem";
        situation_object.transform.SetParent(situationsContainer, false);
        UISituationBox situation = situation_object.GetComponent<UISituationBox>();

		// For gaming channels whose video type has a channel type, the game's genre Id minus one
		// is passed; otherwise fixed indices are used for Interview and Vlog, and 0 for all other
		// types.
		if (videoMaker.channelType==ChannelDAO.ChannelType.Gaming && this.videoMaker.vTypeDAO.Channel_type != -1 )
		{
			situation.Fill(this.videoMaker.game.Id_genre - 1, sit);
		}
		else
		{
			if (videoMaker.videoType == VideoMaker.VideoType.Interview)
			{
				situation.Fill(13, sit);
			}
			else
			if (videoMaker.videoType == VideoMaker.VideoType.Vlog)
			{
				situation.Fill(12, sit);
			}
			else
			{
				situation.Fill(0, sit);
			}
		}

        // After the FillData loop this holds the final situation, which ProcessComplete ends when
        // the video is finished.
        lastSit = situation;
        situations_added.Add(sit.Id);
	}

	void LoadNewSituation(int offset = 0)
	{
		// Reads the situation after current_clip, shifted by offset. SituationMoved calls it
		// before incrementing current_clip, so it gets the situation about to become current; the
		// starting cards use -1 to get child 0 while current_clip is 0.
		Transform child = situationsContainer.GetChild(current_clip +1 + offset);
		UISituationBox situation = child.GetComponent<UISituationBox>();

		situationTextString = CardsDAO.GetSituationName(situation.situation.Id);
		StartCoroutine(cTextAnimation());
	}

	string situationTextString = string.Empty;

    /// <summary>
    /// Types the situation name over one second. With 20 characters, the text is empty on the first
    /// frame, shows ceil(20 * 0.5) = 10 characters at 0.5 s, and is complete once one second has
    /// passed. An empty name ends at once.
    /// </summary>
    IEnumerator cTextAnimation()
	{
		var startTime = Time.timeSinceLevelLoad;

		//Calculamos el tiempo de animación de la letra
		float CommentGrowTime = 1f;
		float passedtime = 0;

		long length = 0;
		while (length < situationTextString.Length)
		{
			//Desde fuera de la animaciona a dentro
			length = (int)Mathf.CeilToInt(((float)situationTextString.Length) * passedtime / CommentGrowTime);
			situationText.text = situationTextString.Substring(0, Mathf.Min(situationTextString.Length, (int)length));

			passedtime = (Time.timeSinceLevelLoad - startTime);
			yield return null;
		}
	}

	//Creamos clip en el momento en que va apareciendo
	VideoMaker.ClipData CreateClip(DAO.Action_card card)
	{
		// Activando Colores carta
		Transform child = situationsContainer.GetChild(current_clip);
		UISituationBox situation = child.GetComponent<UISituationBox>();
		bool success = false;

		Sprite clipIcon = situation.situationType.sprite;
		clipBox.ChangeSituationIcon(clipIcon);

		if (card.Section == situation.situation.Section) {
			animBool["ClipSuccess"] = true;
			success = true;

        } else {
			animBool["ClipSuccess"] = false;
			success = false;
        }

		//clip info creation
		VideoMaker.ClipData clip = new VideoMaker.ClipData(card, situation.preview.sprite, 0, success, situation.situation.Skill_improve, situation.situation.Skill_value);

        clipBox.Init(clip);

        //skill_multiplier activacion//
		if (clip.skill_multiplier == card.Skill && card.Skill > 0)
		{
			animBool["HasSkill"] = true;
			animBool["SkillSuccess"] = true;

        }
		else 
		if (clip.skill_multiplier == card.Skill2 && card.Skill2 > 0) {
			animBool["HasSkill"] = true;
			animBool["SkillSuccess"] = true;
		}  else {
			animBool["HasSkill"] = false;
        }

		if (animBool["HasSkill"])
		{
			skillHover.sprite = situation.GetSkillIcon();
        }

        situation.preview.gameObject.SetActive(false); //Desactivamos preview

        //Start Animation clip
        StartCoroutine(cAnimationClip());
        return clip;
    }

    /// <summary>
    /// Plays the clip sequence, waiting each step for its padded clip length. A matching section
    /// adds the match values in two parts, at the start and at 25 % of AnimNum. A skill bonus adds
    /// the multiplier increment after the skill icon. ProcessComplete runs at the end and decides
    /// what comes next.
    /// </summary>
    public IEnumerator cAnimationClip()
    {
        anima.Play("ClipIdle");
        anima.Play("ClipIn");
        yield return new WaitForSeconds(animationClipsLength["ClipIn"]);

        if (animBool["ClipSuccess"])
        {
            anima.Play("ClipIconSuccess");

			SoundManager.playSound("carta_ok");

			yield return new WaitForSeconds(animationClipsLength["ClipIconSuccess"]);

            //Aumento numerico
            anima.Play("AnimNum");
            IncrementValuesMatch(1);

            yield return new WaitForSeconds(animationClipsLength["AnimNum"]*0.25f);

            IncrementValuesMatch(2);


            yield return new WaitForSeconds(animationClipsLength["AnimNum"] * 0.75f);
        }
        else if (!animBool["ClipSuccess"])
        {
            anima.Play("ClipIconError");

            SoundManager.playSound("carta_ko");
            yield return new WaitForSeconds(animationClipsLength["ClipIconError"]);
        }

        anima.Play("ShowClipTransition");

        clipBox.ShowLabels();
        yield return new WaitForSeconds(animationClipsLength["ShowClipTransition"]);
        
        if (animBool["HasSkill"]) {
            if (animBool["SkillSuccess"])
            {
                anima.Play("SkillIconSuccess");
                yield return new WaitForSeconds(animationClipsLength["SkillIconSuccess"]);
                IncrementSkillMultiplier();
            } else {
                anima.Play("SkillIconError");
                yield return new WaitForSeconds(animationClipsLength["SkillIconError"]);
            }

            anima.Play("ProcessComplete");

			SoundManager.playSound("carta_clip");
		}
		else
        {
            anima.Play("ProcessComplete");

            SoundManager.playSound("carta_clip");
		}
            
        yield return new WaitForSeconds(animationClipsLength["ProcessComplete"]);
        ProcessComplete();
    }

    private Dictionary<string, float> animationClipsLength;
    private Dictionary<string, bool> animBool;

    /// <summary>
    /// clipBox fills both increments by reference from zero; they are then cast to int and added to
    /// the last clip's skill totals.
    /// </summary>
    public void IncrementValuesMatch(int n){
		long i1 = 0;
		long i2 = 0;

		clipBox.IncrementValuesMatch(n, ref i1, ref i2);

		updateScores((int)i1, (int)i2);
	}

	public void IncrementSkillMultiplier(){
		long i1 = 0;
		long i2 = 0;

        clipBox.IncrementSkillMultiplier(ref i1, ref i2);

		updateScores((int)i1, (int)i2);
	}

	//Move clip from situation to clip slot
	void UpdateClipMove(Vector2 value){
		moving_transform.anchoredPosition = value;
	}

	/// <summary>
	/// The text first shows the previous value and then counts down to Energy_points over about 0.5
	/// s. The stored value is updated immediately, so the next call animates from the new amount.
	/// </summary>
	void UpdateEnergy()
    {
        if (currentLastEnergy == -1)
        {
            currentLastEnergy = (int)Energy_start;
            energyBar.fillAmount = 1;
        }


        energyText.text = "" + currentLastEnergy;
        StartCoroutine(UpdateEnergyAsync(energyText, currentLastEnergy, (int)Energy_points, .5f, currentLastEnergy));
        currentLastEnergy = (int)Energy_points;
    }

	/// <summary>
	/// Runs once per frame until the shown value reaches end, refreshing the bar as a fraction of
	/// Energy_start and firing EnergyDown on each of those frames.
	/// </summary>
	public IEnumerator UpdateEnergyAsync(Text container, float start, int end, float spintime, float lastEnergy)
    {
		while (end < start)
        {
            start = UpdateEnergyNumber(container, start, end, spintime, lastEnergy);
            energyBar.fillAmount = start/ Energy_start;

            animEnergy.SetTrigger("EnergyDown");
 
            yield return null;
		}
	}
    /// <summary>
    /// Linear step: from 100 down to 70 with spintime 0.5, the rate is 30 / 0.5 = 60 per second,
    /// and the value is clamped so it never goes below end.
    /// </summary>
    public float UpdateEnergyNumber(Text container, float start, int end, float spintime, float lastEnergy)
	{
		start -= ((float)(lastEnergy - end) / spintime) * Time.deltaTime;
		if (start < end)
        {
            start = end;
        }

		container.text = LocaleManager.formatNumber(start, 0);
		return start;
	}

	/// <summary>
	/// Ids of the cards now in the hand, passed to the random draw alongside the other draw
	/// criteria.
	/// </summary>
	List<long> ListCurrentCards() {
		List<long> cards = new List<long>();
		foreach (Transform child in this.cardsContainer) {
			UICardBox card_box = child.GetComponent<UICardBox>();
			if(card_box!=null)
				cards.Add(card_box.card.Id);
		}
		return cards;
	}

    List<DAO.Action_card> cardsChoice;

    bool should_load_new_card;
    bool should_move_to_next;

	bool LastCardWasFromFriend = false;

	private CameraWebCamRealtimeRT cameraWebRT;
	//Load a new card
	void LoadNewCard(CardsDAO.CardSection section,bool fromFriend=false)
	{
		//Card selection
		long channel_level = videoMaker.getYoutuberChannelLevel();

		if(fromFriend)//GIVEN
		{
			channel_level = videoMaker.collaborator.getChannelLevel(videoMaker.channelType);

			channel_level = (int)Mathf.Max(1, channel_level);
		}


        GameObject card_object = Instantiate(cardPrefab, Vector3.zero, Quaternion.identity);
		DAO.Action_card card = CardsDAO.getRandomOwnedCard(section, Engine.GetSavegame (), this.videoMaker.channelType, channel_level, ListCurrentCards() );
		if( card != null )
		{
			UICardBox cardBox = card_object.GetComponent<UICardBox>();
			// The first callback removes the card from cardsChoice and plays it; the second
			// disables every card in the hand.
			cardBox.Fill (card, delegate
            {

                cardsChoice.Remove(card);
                CardSelected(cardBox);
            }, false, false, 0, delegate {
				DisableCards();
			});
			card_object.transform.SetParent(cardsContainer, false);
			cardBox.isFriendGiven = fromFriend;

			if (fromFriend)
            {
				card_object.GetComponent<Image>().color = friendCardColor;
			} else {
				card_object.GetComponent<Image>().color = Color.white;
			}


            //Add card choice to list
            if (this.cardsChoice == null){
                this.cardsChoice = new List<DAO.Action_card>();
            }

            this.cardsChoice.Add(card);

            //set new card active slot
            cardBox.RenoveCard();


            //On new card SND
            SoundManager.playSound("carta_nova");


        }
	}

    private UISituationBox lastSit;

    /// <summary>
    /// Clears the animation flags for the next clip. It then slides to the next situation, or, when
    /// the last clip was played, ends the last situation's recording and enables Next.
    /// </summary>
    public void ProcessComplete()
    {
        animBool["HasSkill"] = false;
        animBool["ClipSuccess"] = false;
        animBool["SkillSuccess"] = false;

        if (should_move_to_next) {
			MoveToNextSituation();
		} else {
            if (lastSit != null)
            {
                lastSit.endRecording();
            }

            recordingText.text = LocaleManager.getLiteral("_video_ended");
			nextButton.interactable = true;
		}
	}

    
    /// <summary>
    /// The one-second tween and the one-second Invoke of SituationMoved are matched, so the strip
    /// has arrived when the next situation is started.
    /// </summary>
    void MoveToNextSituation()
    {
        DisableSituation(current_clip);

        int posmin = getSituationPosition(current_clip);
        int posmax = getSituationPosition(current_clip+1);

         start_position_situation_slot = posmin;
         iTween.ValueTo(this.gameObject, iTween.Hash("from", posmin, "to", posmax, "onupdate", "setSituationContainerPosition", "time", 1, "easetype", iTween.EaseType.easeInOutCubic));
         situationText.text = string.Empty;
        Invoke("SituationMoved", 1f);
    }

	// Placed clip to next slot,send to script, ask for new card or not, show next situation
	void SituationMoved()
	{
        clipBox.HideLabels();
        anima.Play("ClipIdle");


		// Next situation
		LoadNewSituation ();

		// Go to next situation, update movable slot position
		this.current_clip += 1;

        //Activate new situation
        ActivateSituation(current_clip);

        // Fix clip position to next slot after change situation
        Vector2 tmp = clipBox.transform.GetComponent<RectTransform>().anchoredPosition;
        tmp.x = getSituationPosition(current_clip);
        clipBox.transform.GetComponent<RectTransform>().anchoredPosition = tmp;


        // The replacement card keeps the friend flag of the card just played, so a friend card is
        // replaced at the collaborator's level; the flag is then cleared.
        if (should_load_new_card)
        {
            LoadNewCard(getCurrentSection(), LastCardWasFromFriend);
			LastCardWasFromFriend = false;
        }
		
        // Re-enables affordable cards and restarts the countdown for the new clip.
        CheckCards();
	}

	// Dragging card from hand to position incorrectly/correctly -> Update valuesbar
	bool CardItemSelected(DAO.Action_card card)
	{
		DisableCards();

        if (Energy_points >= card.Energy_cost)
        {

            Energy_points -= card.Energy_cost;
			time_left = 0;

            videoMaker.addClip(CreateClip(card));


            //Adding -> Values %
            videoMaker.data.Target_age = addGamePerc(videoMaker.data.Target_age, card.Target_age / 100f);
            videoMaker.data.Target_sex = addGamePerc(videoMaker.data.Target_sex, card.Target_gender / 100f);
            videoMaker.data.Target_serious_humour = addGamePerc(videoMaker.data.Target_serious_humour, card.Target_tone / 100f);
            videoMaker.data.Target_knowledge_entertainment = addGamePerc(videoMaker.data.Target_knowledge_entertainment, card.Target_style / 100f);

            if (card.Skill > 0)
            {
                scores[card.Skill - 1] += card.Skill_points;
            }
            if (card.Skill2 > 0)
            {
                scores[card.Skill2 - 1] += card.Skill2_points;
            }
			
			
			should_load_new_card = false;
			should_move_to_next = false;

            // Before the last clip, the game moves on and draws a replacement only for cards with
            // a cost, so a timed-out blank card draws nothing. On the last clip, current_clip is
            // pushed to max_clips, which keeps the hand disabled.
            if (current_clip < max_clips - 1)
            {
				if(card.Energy_cost>0)
					should_load_new_card = true; //Get new card

                should_move_to_next = true;
            }
            else
            {
                DisableSituation(current_clip);
                current_clip += 1;
            }

            fillBars();
            UpdateEnergy();

            return true;
        }
        //else -> Tired card, not enough energy 
        return false;
    }

    private Vector2 clip_start_position;

    private Vector2 clip_end_position;
    private RectTransform moving_transform;

    public RectTransform clip_start_transform;

    //Manejar lo que se necesita hacer cuando el drop ha sido aceptado
    void CardSelected(UICardBox cardBox)
	{
		// The friend flag is stored before the card is played so SituationMoved can draw a
		// matching replacement; the card object is destroyed only if the play succeeded.
		LastCardWasFromFriend = cardBox.isFriendGiven;

        DAO.Action_card card = cardBox.card;

		if (CardItemSelected(card))
        {
            Destroy(cardBox.gameObject);
		}
	}

	CardsDAO.CardSection getCurrentSection()
	{
		return getCurrentSection (current_clip);
	}

	/// <summary>
	/// Clip indices below num_intro_clips are Start, the last num_end_clips are EndVideo, and the
	/// rest are MidVideo; with 5 clips, index 0 is Start and index 4 is EndVideo.
	/// </summary>
	CardsDAO.CardSection getCurrentSection(int num) {
		if (num < num_intro_clips) {
			return CardsDAO.CardSection.Start;
        }

        if(num >= max_clips - num_end_clips)
		{
			return CardsDAO.CardSection.EndVideo;
		}
		
		return CardsDAO.CardSection.MidVideo;
	}

    /// <summary>
    /// Setup runs on every opening of the screen, before the optional callback.
    /// </summary>
    public override void In(delegate_InFinished callback = null)
	{
		base.In();
		FillData();

		// Rellenar datos iniciales
		if( callback != null )
		{
			callback();
        }
	}

	/// <summary>
	/// Releases the webcam and clears the engine's working VideoMaker; this screen's own videoMaker
	/// field still holds it.
	/// </summary>
	public override void Out(delegate_OutFinished callback = null)
	{
		base.Out();

		if (cameraWebRT != null)
		{
			cameraWebRT.Release();
		}
		
		//Sobre producir -> Limpiamos
		Engine.Get().currentWorkingVideoMaker = null;

		if (callback != null)
		{
			callback();
		}
	}

	public void ButtonClose()
	{
	}

    public Animator[] barAnims;

    public Image[] bar1;
    public Image[] bar2;
    public Image[] bar3;
    public Image[] bar4;

    public RectTransform pos1;
    public RectTransform pos2;
    public RectTransform pos3;
    public RectTransform pos4;

    /// <summary>
    /// Stops the running tween, reparents clip_start_transform to this screen and closes it. The
    /// VideoMaker is then advanced through the field, which survives Out, and the engine and the
    /// tutorial are notified.
    /// </summary>
    public void ButtonNext()
	{
		iTween.Stop (this.gameObject);

    

		// Movemos el clip slot al padre
		clip_start_transform.SetParent(this.transform, false);
         Out();
         videoMaker.NextStep();
         Game.instance.GetEngine().OnVideoStateChanged((int)videoMaker.data.Id_youtuber);
    

		Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.MiniJuego);


	}
}
