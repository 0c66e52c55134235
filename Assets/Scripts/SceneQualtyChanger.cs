/*
 * Loads and applies saved graphics settings, then opens the splash screen scene.
 */
using UnityEngine;

public class SceneQualtyChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameSettings.LoadSavedSettings();
		GameSettings.ApplyGraphicsSettings();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("splashscreen");
	}

}
