/*
 * Runs the channel stats bar: subscriber and view totals, a status icon, a strike alert and a
 * pause button. Update opens the pause screen on Escape, or after 60 real seconds with no mouse
 * movement or key, but only when the game is unpaused and no screen is visible. Once per real
 * second it refreshes the channel stats. When a total changes, it rewrites the label and plays a
 * green or red animator trigger. ShowChannelAlert shows a localized message that hides itself
 * after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRec : MonoBehaviour {

	public GameObject alert_strikes;
	public Text alert_strikes_number;

	public Image[] subscribers_status;
	public Text subscribers;
	public Text views;
	public Animator subsAnimator;
	public Animator viewsAnimator;
	public Button buttonPause;
	public Color color_green;
	public Color color_red;
	public Color color_normal;
    public GameObject channelAlertBox;
    public Text channelAlertText;

	/// <summary>
	/// Set only by TogglePause. Update hides the pause screen once the engine reports the game
	/// unpaused while this flag is still true.
	/// </summary>
	private bool isPaused = false;
    private float last_time_moved = 0f;

	/// <summary>
	/// Whole second of real time at the last stats refresh. The value -1 forces a refresh on the
	/// first frame.
	/// </summary>
	int last_update = -1;

	/// <summary>
	/// -1 means no totals have been read yet.
	/// </summary>
	long old_subs = -1;
	long old_views = -1;

	long new_subs = -1;
	long new_views = -1;

	

    Vector3 last_mouse_position = Vector3.zero; 


	public void OnMyChannelButtonClicked()
	{
		UIChannelScreen.current_tab = 0;
		UIChannelScreen.current_section = 0;
		UIController.instance.ShowScreen(UIController.EPopup.Channel);
	
	}

	void Start()
	{
        TutorialManager.OnTutorialLoaded += OnTutorialReady;
		TutorialManager.OnTutorialChange += OnTutorialChange;
	}

	public void TogglePause()
	{
		// The starting state is read from the engine, so toggling follows the real pause state
		// even if something else changed it.
		isPaused = Engine.Get ().game_paused;
		isPaused = !isPaused;
		if (isPaused) {
			ShowPause();
		} else {
			HidePause();
		}
	}

	public void ShowPause()
	{
		ColorBlock cb = buttonPause.colors;
		cb.normalColor = Color.cyan;
		cb.highlightedColor = Color.cyan;
		cb.pressedColor = Color.cyan;
		buttonPause.colors = cb;
		
		UIController.instance.ShowScreen (UIController.EPopup.Options);
	}

	public void HidePause()
	{
		ColorBlock cb = buttonPause.colors;
		cb.normalColor = Color.white;
		cb.highlightedColor = Color.white;
		cb.pressedColor = Color.white;
		buttonPause.colors = cb;
		
		UIController.instance.HideScreen (UIController.EPopup.Options);
	}

    void OnTutorialReady()
    {
		if (!Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateVideo>()) {
		}
    }

	void OnTutorialChange(TutorialState.EObjective objCompleted)
	{
		if (!Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateVideo>()) {
			if(objCompleted == TutorialState.EObjective.Publicar){
			}
		}
	}

    void OnDestroy()
    {
        TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
    }

    void Update()
    {
		if (Game.instance.loading) {
			return;
		}

		Vector3 offset = Input.mousePosition - last_mouse_position;

		// Mouse movement of more than one pixel, or any key held down, counts as activity.
		if (offset.magnitude > 1 || Input.anyKey) {
			last_time_moved = Time.realtimeSinceStartup;
		}
		last_mouse_position = Input.mousePosition;

        // last_time_moved stays 0 until the first activity, so the idle pause cannot fire before
        // the player has moved the mouse or pressed a key.
        if (!Engine.Get().game_paused && UIController.instance != null && !UIController.instance.IsThereScreenVisible() && last_time_moved != 0 && Time.realtimeSinceStartup - last_time_moved > 60)
        {
			ShowPause();
        }
        if (!Engine.Get().game_paused && UIController.instance != null && !UIController.instance.IsThereScreenVisible() && 	Input.GetKeyUp(KeyCode.Escape))
        {
			ShowPause();
        }
		if(isPaused && !Engine.Get().game_paused){
			HidePause();
		}

		int now = (int)Time.realtimeSinceStartup;
        if (now != last_update)
        {
			ChannelDAO.updateChannelsStats();



			// Esto es lo que se carga el juego (por ejemplo, antes de llamar a esto los canales tienen
			// subsdcriptores a 0, y lo demás está a 0
			if(old_subs == -1){
				old_subs = ChannelDAO.total_subscribers;
				old_views = ChannelDAO.total_views;

				new_subs = ChannelDAO.total_subscribers;
				new_views = ChannelDAO.total_views;

                subscribers.text = LocaleManager.formatNumber(ChannelDAO.total_subscribers);
                views.text = LocaleManager.formatNumber(ChannelDAO.total_views);
			}
			else
			{
				new_subs = ChannelDAO.total_subscribers;
				new_views = ChannelDAO.total_views;
			}

            

            // The status is scaled by the number of icons over 100 and floored to pick one icon
            // index. Results outside the array are clamped, so with 5 icons a result of 5 shows
            // the last icon, at index 4.
            int value = Mathf.Clamp((int)Mathf.Floor(ChannelDAO.average_status /100 * subscribers_status.Length),0,subscribers_status.Length-1);
			// Si no hay nada, valor mínimo
			if(ChannelDAO.total_subscribers == 0) value = subscribers_status.Length-1;

            for (int i = 0; i < subscribers_status.Length; i++)
            {
                if (i == value)
                {
                    subscribers_status[i].gameObject.SetActive(true);
                }
                else
                {
                    subscribers_status[i].gameObject.SetActive(false);
                }
            }

			if (ChannelDAO.num_strikes > 0) {
				alert_strikes.SetActive(true);
				alert_strikes_number.text = string.Empty + ChannelDAO.num_strikes;
			} else {
				alert_strikes.SetActive(false);
			}
			last_update = now;
        }
		// Labels and colors change only after a refresh reads a total that differs from the last
		// one applied.
		if (old_subs != new_subs) {
			subscribers.text = LocaleManager.formatNumber(new_subs);
			SetSubsColor();
			old_subs = new_subs;
		}
		if (old_views != new_views) {
			views.text = LocaleManager.formatNumber(new_views);
			SetViewsColor();
			old_views = new_views;
		}

	}

	void SetViewsColor()
	{
		// Triggers fire only once the animator is initialized, and equal values fire nothing.
		if (old_views < new_views) {
			if (viewsAnimator.isInitialized) {
				viewsAnimator.SetTrigger ("Verde");
			} 
		} else if (old_views > new_views) {
			if (viewsAnimator.isInitialized) {
				viewsAnimator.SetTrigger ("Rojo");
			} 
		}
	}

	void SetSubsColor()
	{
		if (old_subs < new_subs) {
			if (subsAnimator.isInitialized) {
				subsAnimator.SetTrigger ("Verde");
			} 
		} else if (old_subs > new_subs) {
			if (subsAnimator.isInitialized) {
				subsAnimator.SetTrigger ("Rojo");
			} 
		}
	}

	public void OnOpenSettings()
	{
		ShowPause ();
	}

    public void ShowChannelAlert(string label_text)
    {
        channelAlertText.text = LocaleManager.getLiteral(label_text);
        channelAlertBox.SetActive(true);
        // Cancelling the pending hide restarts the five-second timer when a new alert arrives
        // while one is still shown.
        CancelInvoke("HideChannelAlert");
        Invoke("HideChannelAlert", 5);
    }

    public void HideChannelAlert()
    {
        channelAlertBox.SetActive(false);
    }

}
