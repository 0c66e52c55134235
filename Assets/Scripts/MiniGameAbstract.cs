/*
 * Base class for timed minigames. Init sets the level and end listener, and StartNextRound starts
 * a countdown. Update runs the countdown, then RealStartRound calls CountDownEnd, and GameUpdate
 * ticks while the round timer counts down to EndRound and OnRoundEnd. EndGame calls OnGameEnd,
 * then reports totalPoints. Update does nothing while the engine is paused.
 */
using UnityEngine;

public class MiniGameAbstract : MonoBehaviour 
{
	public delegate void GameEndedDelegate(float points);

	public GameEndedDelegate gameEndedEvent;

	public float countdownTime = 3;

	public float TOTAL_TIME = 30;

	public int rounds = 3;

	protected bool countDownState = false;

	/// <summary>
	/// Refilled from countdownTime at the start of every round.
	/// </summary>
	protected float countdownTimer = 3;
	
	protected bool gameStarted = false;

	protected int Level;

	protected float timeLeft;

	protected int actualRound = 0;

	protected float totalPoints = 0;

	protected float totalFails = 0;

	protected bool initialized;

	protected bool wasVisible;

	public virtual void Init(int level, GameEndedDelegate OnGameEnded)
	{
		this.Level = level;

		this.timeLeft = TOTAL_TIME;

		// The listener is added with +=, so calling Init twice makes EndGame report twice.
		this.gameEndedEvent += OnGameEnded;

		this.initialized = true;
	}

	public void StartGame()
	{}

	public virtual void StartNextRound()
	{
		// A countdown of zero plays no sound. The first Update then takes the timer to zero or
		// below and starts the round.
		if(this.countdownTime > 0.01f){
			SoundManager.playSound("minigame_countdown");
		}
		countdownTimer = countdownTime;
		countDownState = true;
		// gameStarted is already true here, but Update's else-if keeps the round clock still
		// during the countdown. With defaults, a round ends about 33 seconds after this call.
		timeLeft = TOTAL_TIME;
		gameStarted = true;
		// The first round makes the counter 1. The rounds field is not checked here.
		actualRound++;
		
		// An open tutorial popup is closed as if its OK button had been pressed.
		if(UIController.instance != null && UIController.instance.tutorial.popup.activeInHierarchy)
		{
			UIController.instance.tutorial.ButtonPopupOK();
		}

	}
	
	public void RealStartRound()
	{
		countDownState = false;
		this.CountDownEnd();
	}

	public bool HasStarted()
	{
		return gameStarted;
	}

	public virtual float GetTimeLeft()
	{
		return timeLeft;
	}

	public virtual float GetRound()
	{
		return actualRound;
	}

	public virtual void AddPoints(float pts)
	{
		totalPoints += pts;
	}

	public virtual string GetPoints()
	{
		return LocaleManager.formatNumber(totalPoints, 0);
	}

	public virtual int GetFails(){
		return (int)totalFails;
	}

	public virtual float GetPercentagePoints(){
		return totalPoints;
	}

	public virtual void CountDownEnd()
	{}

	public virtual void CountDownUpdate()
	{}

	public virtual void GameUpdate()
	{
		if(Game.instance != null && Game.instance.GetEngine() != null && Game.instance.GetEngine().game_paused)
			return;
	}

	public virtual void OnRoundEnd()
	{}

	/// <summary>
	/// A game with no clip rule of its own gives the clips of a video of its level.
	/// </summary>
	public virtual void OnGameEnd()
	{
		AddClips(VideoMaker.GetMaxClips(Level));
	}

	/// <summary>
	/// The player's working video gets a clip for each whole clip won, each of an owned card drawn
	/// as the card game draws its cards; none during the tutorial.
	/// </summary>
	protected void AddClips(int clipsWon)
	{
		// A zero or negative count adds no clips. The working video is looked up again on each
		// pass.
		for(int i = 0; i < clipsWon; i++)
		{
			VideoMaker qualityInProgress = Engine.Get().GetMyYoutuberWorkingVideo();

			if (qualityInProgress != null && !Game.instance.GetEngine().tutorial.istutorialActive)
			{
				qualityInProgress.addClip(new VideoMaker.ClipData(CardsDAO.getRandomOwnedCard(CardsDAO.CardSection.MidVideo, Engine.GetSavegame(), qualityInProgress.channelType, qualityInProgress.getYoutuberChannelLevel(), new System.Collections.Generic.List<long>()), null, 0, false, 0, 0));
			}
		}
	}

	public virtual void Update()
	{
		if(Game.instance != null && Game.instance.GetEngine() != null && Game.instance.GetEngine().game_paused)
			return;

		// While counting down, only the countdown runs. The game update and round timer start
		// after RealStartRound clears countDownState.
		if(countDownState){
			countdownTimer -= Time.deltaTime;
			CountDownUpdate();

			if(countdownTimer <= 0)
				RealStartRound();
		}else if(gameStarted){
			GameUpdate();
			timeLeft -= Time.deltaTime;
			// EndRound clears gameStarted, so it fires once per round.
			if(gameStarted && timeLeft <= 0){
				EndRound();
			}
		}		
	}

	public virtual void EndRound()
	{
		gameStarted = false;		
		this.timeLeft = 0;
		OnRoundEnd();
	}

	public void EndGame()
	{
		// Assumes Game.instance exists. A player busy at the arcade machine has that action
		// cancelled first.
		if(Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Recreativa){
			Game.instance.player[0].CancelCurrentAction(-1);
		}
		gameStarted = false;
		this.timeLeft = 0;
		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.MiniJuego);
		// Clips from OnGameEnd are added before listeners receive the final points.
		OnGameEnd();
		if(gameEndedEvent != null){
			gameEndedEvent(totalPoints);
		}
	}
}
