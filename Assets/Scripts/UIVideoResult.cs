/*
 * Shows the results of a finished video and lets the player publish or discard it. FillData reads
 * the video held by the static videoMaker, which must be set before In. It then resets the labels,
 * bars and record boxes and starts StartAnimation. That coroutine reveals interest, the three
 * scores and the five skill gains one after another, paced by WaitForSecondsOrClick, and enables
 * the buttons at the end. Out stops all coroutines, so closing mid-animation freezes the counters
 * and bars where they are.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DAO;


public class UIVideoResult : UIGenericScreen
{
	/// <summary>
	/// Must be assigned before the screen opens. FillData reads its data, the friend interest and
	/// the skill increments from it.
	/// </summary>
	public static VideoMaker videoMaker;

	public DAO.Video video;

	public GameObject goButtonCancel;
	public GameObject goButtonPublish;
	public GameObject penaltyHelp;

	[Header("VIDEO TOP")]
	public Text titulo;
	public Image imgVideo;

	public Text creatividad;
	public Text grabacion;
	public Text edicion;
	public Text motivacion;
	public Text motivacionFriend;

	public Animator creatividadAnimator, grabacionAnimator, edicionAnimator, motivacionAnimator;

	public GameObject boxRecord1;
	public GameObject boxRecord2;
	public GameObject boxRecord3;

	/// <summary>
	/// The channel's best scores, loaded in FillData. A score above one of these shows its record
	/// box.
	/// </summary>
	private int recordCreatividad;
	private int recordGrabacion;
	private int recordEdicion;

	public Image slideMotivation, slideMotivationFriend;

	[Header("SKILS")]
	public Text guion;
	public Text interpretacion;
	public Text edicionVideo;
	public Text sonido;
	public Text postpo;
	public Animator guionAnimator, interpretacionAnimator, edicionVideoAnimator, sonidoAnimator, postpoAnimator;
	public Animator levelupGuionAnimator, levelupInterpretacionAnimator, levelupEdicionVideoAnimator, levelupSonidoAnimator, levelupPostpoAnimator;

	public Image guionBar1, interpretacionBar1, edicionVideoBar1, sonidoBar1, postpoBar1;
	public Image guionBar2, interpretacionBar2, edicionVideoBar2, sonidoBar2, postpoBar2;

	public float effectDuration;
	public float effectPeriod;

	private int creatividadValue;
	private int grabacionValue;
	private int edicionValue;
	private int motivacionValue;
	private int motivacionValue2;
	private int motivacionReal;
	public float guionValue;
	public float interpretacionValue;
	public float edicionVideoValue;
	public float sonidoValue;
	public float postpoValue;

	public Color colorGood;
	public Color colorBad;

	YoutuberController youtuber;

	/// <summary>
	/// Skill levels at the moment the screen opens, passed to UpgradeBarAsync as the starting
	/// level.
	/// </summary>
	float guionNum;
	float interpretNum;
	float edicionNum;
	float sonidoNum;
	float postpNum;

	/// <summary>
	/// Set during the animation when any score beats its record, and read by publishButton to grant
	/// a card.
	/// </summary>
	bool has_record = false;

	// UI CONTROLER STUFF
	protected override void FillData()
	{
		// While the game is loading, nothing is filled and no animation starts.
		if (Game.instance.loading)
		{
			return;
		}

		goButtonCancel.SetActive(false);
		goButtonPublish.SetActive(false);
		penaltyHelp.SetActive(false);

		this.video = videoMaker.data;

		this.youtuber = YoutuberDAO.GetYoutuberController((int)videoMaker.data.Id_youtuber);

		YoutuberController youtuber = YoutuberDAO.GetYoutuberController((int)this.video.Id_youtuber);

		VideoCaratulaGenerator.Instance.GetCaratulaForVideo(youtuber, this.video, this, delegate(Texture tex, System.Object data)
		{
			Sprite photoSprite = Sprite.Create((Texture2D)tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			this.imgVideo.sprite = photoSprite;
		}
		);

		titulo.text = this.video.Title;
		// Long titles are shortened. A 40-character title becomes its first 30 characters, then
		// "... ", then its last 3 characters, 37 characters in all.
		if(this.video.Title.Length >= 35)
		{
			titulo.text = this.video.Title.Substring(0, 30);
			titulo.text += "... ";
			titulo.text += this.video.Title.Substring(this.video.Title.Length - 3);
		}

		creatividadValue = (int)this.video.Total_score_contents;
		grabacionValue = (int)this.video.Total_score_quality;
		edicionValue = (int)this.video.Total_score_edition;
		motivacionReal = (int)this.video.Interest;
		// motivacionValue is the value animated, and motivacionReal is kept as the cap used by
		// UpgradeRoundBarAsync.
		motivacionValue  = motivacionReal;
		motivacionValue2 = (int)videoMaker.getFriendInterest();

		creatividad.text = "0";
		grabacion.text = "0";
		edicion.text = "0";
		motivacion.text = "0%";

		// SKILLS SET UP
		guionNum = youtuber.scripting;
		interpretNum = youtuber.acting;
		edicionNum = youtuber.editing;
		sonidoNum = youtuber.sound;
		postpNum = youtuber.effects;

		guion.text = LocaleManager.formatNumber(youtuber.scripting, 0);
		interpretacion.text = LocaleManager.formatNumber(youtuber.acting, 0);
		edicionVideo.text = LocaleManager.formatNumber(youtuber.editing, 0);
		sonido.text = LocaleManager.formatNumber(youtuber.sound, 0);
		postpo.text = LocaleManager.formatNumber(youtuber.effects, 0);

		// The first bar shows progress within the current level, which is the fractional part of
		// the skill: 12.7 gives 0.7.
		guionBar1.fillAmount = youtuber.scripting - (float)Mathf.Floor(youtuber.scripting);
		interpretacionBar1.fillAmount = youtuber.acting - (float)Mathf.Floor(youtuber.acting);
		edicionVideoBar1.fillAmount = youtuber.editing - (float)Mathf.Floor(youtuber.editing);
		sonidoBar1.fillAmount = youtuber.sound - (float)Mathf.Floor(youtuber.sound);
		postpoBar1.fillAmount = youtuber.effects - (float)Mathf.Floor(youtuber.effects);
		slideMotivation.fillAmount = 0.0f;
		slideMotivationFriend.fillAmount = 0.0f;

		guionValue = videoMaker.getSkillIncrementScripting();
		interpretacionValue = videoMaker.getSkillIncrementActing();
		edicionVideoValue = videoMaker.getSkillIncrementEditing();
		sonidoValue = videoMaker.getSkillIncrementSound();
		postpoValue = videoMaker.getSkillIncrementEffects();

		// A skill at 100 or more gets no increment and a full bar, since fillAmount is clamped to
		// the range 0..1.
		if(youtuber.scripting >= 100.0f)
		{
			guionValue = 0.0f;
			guionBar1.fillAmount = 100.0f;
		}
		if(youtuber.acting >= 100.0f)
		{
			interpretacionValue = 0.0f;
			interpretacionBar1.fillAmount = 100.0f;
		}
		if(youtuber.editing >= 100.0f)
		{
			edicionVideoValue = 0.0f;
			edicionVideoBar1.fillAmount = 100.0f;
		}
		if(youtuber.sound >= 100.0f)
		{
			sonidoValue = 0.0f;
			sonidoBar1.fillAmount = 100.0f;
		}
		if(youtuber.effects >= 100.0f)
		{
			postpoValue = 0.0f;
			postpoBar1.fillAmount = 100.0f;
		}

		// The second bar starts where the first ends. UpgradeBarAsync grows only the second bar,
		// so the gap between them shows the gain.
		guionBar2.fillAmount = guionBar1.fillAmount;
		interpretacionBar2.fillAmount = interpretacionBar1.fillAmount;
		edicionVideoBar2.fillAmount = edicionVideoBar1.fillAmount;
		sonidoBar2.fillAmount = sonidoBar1.fillAmount;
		postpoBar2.fillAmount = postpoBar1.fillAmount;

		boxRecord1.SetActive(false);
		boxRecord2.SetActive(false);
		boxRecord3.SetActive(false);
		has_record = false;
		// Records come from the Gaming channel of the engine's main youtuber, even when a
		// collaborator made this video.
		DAO.Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming, (long)Engine.Get().youtuber.GetID());
		recordCreatividad = (int)channel.Data.Record_creativity;
		recordGrabacion = (int)channel.Data.Record_recording;
		recordEdicion = (int)channel.Data.Record_edition;

		StartCoroutine(StartAnimation());
	}

	IEnumerator WaitForSecondsOrClick(float secondsToWait)
	{
		float current = 0;
		while(true)
		{
			// A left click ends the wait early. It only skips the pause; counters that have
			// already started keep running.
			current += Time.deltaTime;
			if(current >= secondsToWait) break;
			if(Input.GetMouseButtonDown(0)) break;
			yield return null;
		}
	}

	public IEnumerator StartAnimation()
	{
		motivacionFriend.gameObject.SetActive(false);
		motivacion.text = motivacionValue + "%";

		if(videoMaker.IsWithFriend() == true)
		{
			// A positive friend bonus gets a "+" sign: 5 shows "+5" and -3 shows "-3".
			motivacionFriend.text = (motivacionValue2>0 ? "+" + motivacionValue2 : "" + motivacionValue2);
		}

		// MOTIVACION
		motivacionAnimator.Play("AnimTextResultados");
		// Each counter runs as its own coroutine, and the sequence only waits effectPeriod before
		// starting the next. Counters therefore overlap when effectPeriod is shorter than
		// effectDuration.
		StartCoroutine(UpgradeNumberAsync(motivacion, 0, motivacionValue, effectDuration));
		yield return WaitForSecondsOrClick(effectPeriod);

		if(videoMaker.IsWithFriend() == true)
		{
			motivacionFriend.gameObject.SetActive(true);
		}

		// CREATIVIDAD
		creatividadAnimator.Play("AnimTextResultados");
		StartCoroutine(UpgradeNumberAsync(creatividad, 0, creatividadValue, effectDuration));
		yield return WaitForSecondsOrClick(effectPeriod);

		if(creatividadValue > recordCreatividad)
		{
			boxRecord1.SetActive(true);
			has_record = true;
		}

		// GRABACION
		grabacionAnimator.Play("AnimTextResultados");
		StartCoroutine(UpgradeNumberAsync(grabacion, 0, grabacionValue, effectDuration));
		yield return WaitForSecondsOrClick(effectPeriod);

		if(grabacionValue > recordGrabacion)
		{
			boxRecord2.SetActive(true);
			has_record = true;
		}

		// EDICION
		edicionAnimator.Play("AnimTextResultados");
		StartCoroutine(UpgradeNumberAsync(edicion, 0, edicionValue, effectDuration));
		yield return WaitForSecondsOrClick(effectPeriod);

		if(edicionValue > recordEdicion)
		{
			boxRecord3.SetActive(true);
			has_record = true;
		}

		// GUION
		guionAnimator.Play("AnimTextResultados");
		yield return WaitForSecondsOrClick(0.5f);
		StartCoroutine(UpgradeBarAsync(guion, guionNum, guionBar1, guionBar2, guionValue, effectDuration, levelupGuionAnimator));
		yield return WaitForSecondsOrClick(effectPeriod);

		// INTERPRETACION
		interpretacionAnimator.Play("AnimTextResultados");
		yield return WaitForSecondsOrClick(0.5f);
		StartCoroutine(UpgradeBarAsync(interpretacion, interpretNum, interpretacionBar1, interpretacionBar2, interpretacionValue, effectDuration, levelupInterpretacionAnimator));
		yield return WaitForSecondsOrClick(effectPeriod);

		// EDICION
		edicionVideoAnimator.Play("AnimTextResultados");
		yield return WaitForSecondsOrClick(0.5f);
		StartCoroutine(UpgradeBarAsync(edicionVideo, edicionNum, edicionVideoBar1, edicionVideoBar2, edicionVideoValue, effectDuration, levelupEdicionVideoAnimator));
		yield return WaitForSecondsOrClick(effectPeriod);

		// SONIDO
		sonidoAnimator.Play("AnimTextResultados");
		yield return WaitForSecondsOrClick(0.5f);
		StartCoroutine(UpgradeBarAsync(sonido, sonidoNum, sonidoBar1, sonidoBar2, sonidoValue, effectDuration, levelupSonidoAnimator));
		yield return WaitForSecondsOrClick(effectPeriod);

		//POSTPO
		postpoAnimator.Play("AnimTextResultados");
		yield return WaitForSecondsOrClick(0.5f);
		StartCoroutine(UpgradeBarAsync(postpo, postpNum, postpoBar1, postpoBar2, postpoValue, effectDuration, levelupPostpoAnimator));


		// The publish button is shown in both cases. With three or more struck videos on the
		// channel, the penalty help is shown as well.
		int strikes = ChannelDAO.GetStrikedVideos(video.Id_channel).Count;
		if(strikes >= 3)
		{
			goButtonPublish.SetActive(true);
			penaltyHelp.SetActive(true);
		}
		else
		{
			goButtonPublish.SetActive(true);
		}

		// Both buttons appear only after every step has started, so neither can be used during the
		// reveal.
		goButtonCancel.SetActive(true);
	}

	public IEnumerator UpgradeNumberAsync(Text container, float start, int end, float spintime)
	{
		// If end is zero or below, the loop never runs and the label keeps its previous text.
		while(end > start)
		{
			start = UpgradeNumber(container, start, end, spintime);
			if(container == motivacion)
			{
				// Interest is treated as a percentage, so 60 fills the slide to 0.6.
				slideMotivation.fillAmount = start/100.0f;
			}
			yield return null;
		}
	}
	public float UpgradeNumber(Text container, float start, int end, float spintime)
	{
		// The step is end/spintime per second, so the count reaches end after about spintime
		// seconds. For example, end 60 with spintime 2 adds 30 per second, which is 0.5 per frame
		// at 60 fps.
		start += end / spintime * Time.deltaTime;

		// Clamping the last step prevents overshoot, and it is also what ends the loop in
		// UpgradeNumberAsync.
		if(start > end)
			start = end;

		if(container == motivacion)
		{
			container.text = LocaleManager.formatNumber(start, 0) + "%";
		}
		else
		{
			container.text = LocaleManager.formatNumber(start, 0);
		}
		return start;
	}

	public IEnumerator UpgradeRoundBarAsync(float spintime)
	{
		float start = 0;

		while(motivacionValue2 > start)
		{
			start += (motivacionValue2) / spintime * Time.deltaTime;

			if(start > motivacionValue2)
				start = motivacionValue2;

			float showValue = Mathf.Min(start, (float)motivacionReal);
			motivacion.text = LocaleManager.formatNumber(showValue, 0);
			// Fill goes to the player's own slide up to motivacionValue, and to the friend slide
			// beyond that.
			if(start <= motivacionValue)
				slideMotivation.fillAmount = start/100.0f;
			else
				slideMotivationFriend.fillAmount = start/100.0f;

			yield return null;
		}
	}

	public IEnumerator UpgradeBarAsync(Text level, float num, Image bar_blue, Image bar_green, float inc, float spintime, Animator animToLevel)
	{
		// Target fill for the second bar. A target of 1 or more means at least one level up.
		float wantedAmountGreen = bar_green.fillAmount + inc;
		bool levelUp = inc > 0.0f && wantedAmountGreen >= 1.0f;

		while(true)
		{
			// Here spintime is a rate in fill per second, not a duration: a value of 2 fills a
			// whole bar in half a second.
			bar_green.fillAmount += Time.deltaTime * spintime;

			// Without a level up, the bar stops at its target. With an increment of zero, it stops
			// on the first frame.
			if(bar_green.fillAmount >= wantedAmountGreen && levelUp == false)
			{
				bar_green.fillAmount = wantedAmountGreen;
				break;
			}
			else if(levelUp == true && bar_green.fillAmount >= 1.0f)
			{
				// On a level up, the level is raised by one and floored, so 12.7 becomes 13.
				num ++;
				num = Mathf.Floor(num);
				level.text = LocaleManager.formatNumber(num, 0);
				animToLevel.SetTrigger("LevelUp");

				// At level 100 the bar stays full and filling stops, whatever increment is left.
				if(Mathf.FloorToInt(num) >= 100)
				{
					bar_green.fillAmount = 1.0f;
					break;
				}

				// Each level up uses one bar's worth of the target. Starting at 0.7 with an
				// increment of 0.5, the target 1.2 becomes 0.2, both bars restart from zero, and
				// the second bar then stops at 0.2.
				wantedAmountGreen -= 1.0f;
				levelUp = wantedAmountGreen >= 1.0f;
				bar_blue.fillAmount = 0.0f;
				bar_green.fillAmount = 0.0f;
			}
			yield return null;
		}
	}


	public void publishButton()
	{
		videoMaker.NextStep();

		if(videoMaker.data.Automatic == 1)
		{
			videoMaker.data.Publish_asap = 1;
			videoMaker.Save();
		}

		Game.instance.GetEngine().OnVideoStateChanged((int)this.video.Id_youtuber);

		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Publicar);

		// Only videos made by a collaborator raise the relation, meaning the id is neither 0 nor
		// the main youtuber's. OnButtonClose lowers the relation in the same case.
		if(this.video.Id_youtuber != 0 && this.video.Id_youtuber != Engine.Get().youtuber.GetID())
		{
			Engine.Get().collaborators.UpgradeCollaboratorRelation(this.video.Id_youtuber);
		}

		Engine.Get().pendingWorkingVideoMaker = null;
		// Out stops the result coroutines before the in-progress videos of this youtuber are
		// removed.
		this.Out();
		Engine.Get().RemoveAllVideosInProgress(videoMaker.data.Id_youtuber);

		Game.instance.GetEngine().miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.PublicarVideo);

		// has_record is reset in FillData, so it only reflects records from this video.
		if(has_record == true)
		{
			CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, CardsDAO.PERC_VIDEO_RECORD, "CardRecord");
		}
	}

	public void OnButtonClose()
	{
		if(this.video.Id_youtuber != 0 && this.video.Id_youtuber != Engine.Get().youtuber.GetID())
		{
			Engine.Get().collaborators.DecreaseCollaboratorRelation(this.video.Id_youtuber);
		}

		Engine.Get().CancelCurrentWorkingVideo(video.Id_youtuber);
		Out();
	}

	//Super

	public override void In(delegate_InFinished callback = null)
	{
		// base.In is called without the callback. The callback runs here only after FillData has
		// filled the screen and started the animation.
		base.In();
		FillData();
		if(callback != null)
		{
			callback();
		}
	}

	public override void Out(delegate_OutFinished callback = null)
	{
		base.Out();
		// Stopping the coroutines here halts the reveal and any counters or bars that are still
		// moving.
		StopAllCoroutines();
		if(callback != null)
		{
			callback();
		}
	}
}
