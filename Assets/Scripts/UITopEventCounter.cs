/*
 * Shows a mm:ss countdown of the party time left while the current scene is the disco or one of
 * the three fair scenes. It also lets the player leave early by starting the place's end
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITopEventCounter : MonoBehaviour {
	bool _active = false;
	PlaceEvent actualEventPlace;
	/// <summary>
	/// Seconds until the next label refresh. Starting at 0 makes the first refresh happen on the
	/// second frame.
	/// </summary>
	float timeCountScript = 0.0f;

	public Text timeLeftBox;

	// Use this for initialization
	void Start () {
	
	}

	public void CheckHasToShow(){
		if(Loader.ActualScene == Loader.Escenario.Disco || Loader.ActualScene == Loader.Escenario.Feria1 || Loader.ActualScene == Loader.Escenario.Feria2 || Loader.ActualScene == Loader.Escenario.Feria3){
			if(Game.instance.place != null){
				_active = true;
				actualEventPlace = Game.instance.place as PlaceEvent;
				gameObject.SetActive(true);
			}
		} else {
			_active = false;
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (_active && timeCountScript < 0) {
			// The remaining time is scaled by seconds_per_day into seconds. For example, 125
			// seconds gives 2 minutes and 5 seconds, shown as "02:05". Minutes wrap at 60.
			float totalSeconds = (Engine.Get().youtuber.partyRemainingTime * Engine.Get().seconds_per_day);
			float minutes = (Mathf.FloorToInt (totalSeconds / 60f) % 60);
			float seconds = (Mathf.FloorToInt (totalSeconds) % 60);
			if (minutes < 0) {
				minutes = 0;
			}
			if (seconds < 0) {
				seconds = 0;
			}
			System.Text.StringBuilder time = new  System.Text.StringBuilder();
			if (minutes <= 9) {
				time.Append("0");
			}
			time.Append(minutes).Append(":");
			if (seconds <= 9) {
				time.Append("0");
			}
			time.Append(seconds);
			timeLeftBox.text = time.ToString();
			// The label is rebuilt about once per second instead of every frame.
			timeCountScript = 1;
		}
		timeCountScript -= Time.deltaTime;
	}

	public void ButtonIrseYa(){
		if (_active && Game.instance.place != null) {
			StartCoroutine (Game.instance.place.cEnd ());
		}
	}
}
