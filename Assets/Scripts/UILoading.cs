using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading screen between scenes, with its progress bar. It lives across scenes from the start
/// scene on; Loader runs on it the coroutine that loads each scene.
/// </summary>
public class UILoading : MonoBehaviour {

	public static UILoading instance = null;

	public UILoadingScreen screen;
	public Image progressBar;
	public Text textPercent;

	private bool showing = false;

	void Awake() {
		if (instance != null && !instance.Equals(this)) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Progress from 0 to 1.
	/// </summary>
	public void SetPercent(float percent) {
		percent = Mathf.Clamp01(percent);
		progressBar.fillAmount = percent;
		textPercent.text = Mathf.RoundToInt(percent * 100f) + "%";
	}

	/// <summary>
	/// Shows the loading screen; the callback is called once it is in view.
	/// </summary>
	public void ShowLoading(UIGenericScreen.delegate_InFinished callback = null) {
		showing = true;
		screen.In(callback);
	}

	public void HideLoading() {
		showing = false;
		screen.Out(null);
	}

	public bool IsShowing() {
		return showing;
	}
}
