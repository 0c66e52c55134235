/*
 * Hosts a randomly chosen minigame prefab and mirrors its progress on a HUD of bar, round, time
 * and lives. FillData resets the HUD, destroys the previous instance, instantiates a new random
 * one and stores it in a static field. ButtonStartGame refills, starts the game at the gaming
 * channel level and registers OnGameEnded as the end callback. Update polls the game to refresh
 * the HUD. Quitting advances the player's working video to its next step.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DAOData;

public class UIVideoMiniGame : UIGenericScreen
{
	public List<MiniGameAbstract> miniGames;
	public Transform miniGameParent;
	public Text roundText;

	public Image fillBar;
	public Text timeleft;
	public Image[] lifes;

	public GameObject startGameTelon;
	public GameObject endGameTelon;
	

	/// <summary>
	/// Static so other code can reach the running game through GetActualGame. It is replaced on
	/// every FillData.
	/// </summary>
	private static MiniGameAbstract actualMiniGame;

	private float timeCount;

	public static MiniGameAbstract GetActualGame()
	{
		return actualMiniGame;
	}

	/// <summary>
	/// The start curtain is shown each time the screen is enabled, except while loading.
	/// </summary>
	public void OnEnable()
	{
		if (Game.instance.loading)
		{
			return;
		}
		this.startGameTelon.SetActive(true);
	}

	protected override void FillData()
	{
		if (Game.instance.loading)
		{
			return;
		}
		this.fillBar.fillAmount = 0;
		this.timeleft.text = "30'";
		this.roundText.text = "0/3";
		for (int i = this.lifes.Length - 1; i >= 0; i--)
		{
			this.lifes[i].enabled = true;
		}

		foreach (Transform child in this.miniGameParent)
		{
			GameObject.DestroyObject(child.gameObject);
		}

		// The integer Random.Range excludes its maximum, so any prefab in the list can be picked.
		GameObject newInstance = GameObject.Instantiate(this.miniGames[Random.Range(0, this.miniGames.Count)].gameObject, Vector3.zero, Quaternion.identity);

		newInstance.transform.SetParent(this.miniGameParent, false);
		newInstance.SetActive(true);
		UIVideoMiniGame.actualMiniGame = newInstance.GetComponent<MiniGameAbstract>();

		this.endGameTelon.SetActive(false);
		
	}

	private void Update()
	{
		// The HUD refreshes at most every half second, using timeCount as the time of the last
		// refresh.
		if (UIVideoMiniGame.actualMiniGame != null && UIVideoMiniGame.actualMiniGame.HasStarted() && Time.timeSinceLevelLoad > this.timeCount + 0.5f)
		{
			this.fillBar.fillAmount = UIVideoMiniGame.actualMiniGame.GetPercentagePoints();
			this.roundText.text = UIVideoMiniGame.actualMiniGame.GetRound() + "/3";
			this.timeleft.text = (int)Mathf.Floor(UIVideoMiniGame.actualMiniGame.GetTimeLeft()) + "''";

			int currentFails = UIVideoMiniGame.actualMiniGame.GetFails();
			for (int i = this.lifes.Length - 1; i >= 0; i--)
			{
				// Lives are hidden from the end by the fixed threshold 4 - fails. For example,
				// with four images and 1 fail only index 3 is hidden.
				if (i >= (4 - currentFails))
				{
					this.lifes[i].enabled = false;
				}
				else
				{
					this.lifes[i].enabled = true;
				}
				
			}

			this.timeCount = Time.timeSinceLevelLoad;
		}
	}

	public void ButtonStartGame()
	{
		// Calls FillData again, so a new random game replaces the one created when the screen
		// opened.
		this.FillData();
		this.startGameTelon.SetActive(false);

		int i = (int)Game.instance.GetEngine().youtuber.getChannelLevel(ChannelDAO.ChannelType.Gaming);
		UIVideoMiniGame.actualMiniGame.Init(i, new MiniGameAbstract.GameEndedDelegate(this.OnGameEnded));
		UIVideoMiniGame.actualMiniGame.StartGame();
		VideoMaker currentMainPlayerVideoMaker = Engine.Get().GetMyYoutuberWorkingVideo();

		if (currentMainPlayerVideoMaker != null)
		{
			currentMainPlayerVideoMaker.ResetClips();
		}
	}

	public void ButtonQuitMinigame()
	{
		VideoMaker myVideoMaker = Engine.Get().GetMyYoutuberWorkingVideo();
		if (myVideoMaker != null)
		{
			myVideoMaker.NextStep();
			Game.instance.GetEngine().OnVideoStateChanged((int)myVideoMaker.data.Id_youtuber);
		}
		this.Out(null);
		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.MiniJuego);
	}

	/// <summary>
	/// Clears the bar, refreshes the lives from the final fail count and shows the end curtain.
	/// </summary>
	public void OnGameEnded(float points)
	{
		this.fillBar.fillAmount = 0;
		int currentFails = UIVideoMiniGame.actualMiniGame.GetFails();
		for (int i = this.lifes.Length - 1; i >= 0; i--)
		{
			if (i >= (4 - currentFails))
			{
				this.lifes[i].enabled = false;
			}
			else
			{
				this.lifes[i].enabled = true;
			}
		}
		this.endGameTelon.SetActive(true);
	}

	public override void In(UIGenericScreen.delegate_InFinished callback = null)
	{
		base.In(null);
		this.FillData();
		if (callback != null)
		{
			callback();
		}
	}

	public override void Out(UIGenericScreen.delegate_OutFinished callback = null)
	{
		base.Out(null);
		if (callback != null)
		{
			callback();
		}
	}

	public void OnButtonClose()
	{
		this.Out(null);
	}

	public void ButtonOpenHelp()
	{
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.MiniGame);
	}

}
