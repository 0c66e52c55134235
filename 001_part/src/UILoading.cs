using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pantalla de carga entre escenas, con su barra de progreso. Vive entre escenas desde la de
/// arranque; Loader lanza en ella la corrutina que carga cada escena.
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
	/// Progreso de 0 a 1.
	/// </summary>
	public void SetPercent(float percent) {
		percent = Mathf.Clamp01(percent);
		progressBar.fillAmount = percent;
		textPercent.text = Mathf.RoundToInt(percent * 100f) + "%";
	}

	/// <summary>
	/// Muestra la pantalla de carga; el callback se llama cuando ya se ve.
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
