/*
 * Runs the game options screen. Init copies the stored volumes, camera mode and language into the
 * controls, with init_process set while it does. Slider handlers write straight to GameSettings
 * and apply at once; the camera toggle is stored only on Back. Choosing a language starts
 * cReloadGame on the loading screen. If the language really changed, it saves the new language,
 * reloads the locale, destroys CommonClon and reloads scene 0; otherwise it hides the loading
 * screen again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class UIMainGameOptions : UIMainScreen 
{
	public Slider sliderGeneral;
	public Slider sliderMusic;
	public Slider sliderEffects;
	public Toggle toggleCameraMode;
	public Dropdown dropLanguage;

	/// <summary>
	/// Holds the language keys in dropdown order, so langs[dropLanguage.value] maps the chosen row
	/// back to its key.
	/// </summary>
	private List<string> langs;

	/// <summary>
	/// Setting dropLanguage.value inside Init can fire OnLanguageChanged; while this flag is true,
	/// cReloadGame skips the reload.
	/// </summary>
	private bool init_process = true;

	public override void Init ()
	{
		init_process = true;
		sliderGeneral.value = GameSettings.f_audioGeneral;
		sliderMusic.value = GameSettings.f_audioMusic;
		sliderEffects.value = GameSettings.f_audioEffects;

		if(toggleCameraMode != null)
		{
			// A stored value of -1 means the toggle is on, and OnButtonBack writes back -1 or 1;
			// any other stored value shows as off.
			toggleCameraMode.isOn = GameSettings.i_camera == -1 ? true : false;
		}

		if(dropLanguage != null)
		{
			langs = new List<string>();
			int current_option = 0;
			int num_option = 0;
			dropLanguage.ClearOptions();

			//first normal languages
			foreach(string lang_key in LocaleManager.available_languages.Keys)
			{
				// One running index covers the normal languages first and then the temp languages,
				// so current_option matches the combined order; if no key matches, row 0 stays
				// selected.
				if(lang_key == LocaleManager.currentLanguage)
				{
					current_option = num_option;
				}
				string lang_val = LocaleManager.available_languages[lang_key];

				langs.Add(lang_key);
				dropLanguage.options.Add(new Dropdown.OptionData(lang_val));
				num_option++;
			}

			//then temp languages
			foreach(string lang_key in LocaleManager.temp_languages.Keys)
			{
				if(lang_key == LocaleManager.currentLanguage)
				{
					current_option = num_option;
				}
				string lang_val = LocaleManager.temp_languages[lang_key];
				
				langs.Add(lang_key);
				dropLanguage.options.Add(new Dropdown.OptionData(lang_val));
				num_option++;
			}

			dropLanguage.value = current_option;
			dropLanguage.captionText.text = LocaleManager.getLiteral("Language_name");
		}

		init_process = false;
	}
		
	public void OnSliderGeneralChanged()
	{
		GameSettings.f_audioGeneral = sliderGeneral.value;
		GameSettings.ApplyGameSettings ();
	}

	public void OnSliderMusicChanged()
	{
		GameSettings.f_audioMusic = sliderMusic.value;
		GameSettings.ApplyGameSettings ();
	}

	public void OnSliderEffectChanged()
	{
		GameSettings.f_audioEffects = sliderEffects.value;
		GameSettings.ApplyGameSettings ();
	}

	public void OnLanguageChanged()
	{
		// The reload runs on the loading screen, which lives through it: the game's options screen
		// is under CommonClon, which the reload destroys.
		UILoading.instance.StartCoroutine (cReloadGame ());
	}
	
	public IEnumerator cReloadGame()
	{
		// The loading screen stays up through the reload; it is hidden when no reload happens.
		bool from_init = init_process;
		UILoading.instance.ShowLoading ();
		yield return new WaitForSeconds (1f);
		if(!from_init && dropLanguage != null)
		{
			// change language only reloading if language is different than current
			if(langs[dropLanguage.value] != LocaleManager.currentLanguage) 
			{
				PlayerPrefs.SetString ("LANGUAGE", langs[dropLanguage.value] );

				LocaleManager.localLanguageLoaded = false;
				LocaleManager.loadCurrentLocale();
				// Each yield return null waits one frame between loading the locale, destroying
				// CommonClon, unloading main and loading build index 0.
				yield return null;

				// reset commonClon
				DestroyImmediate(CommonClon.instance.gameObject);
				yield return null;

				// load init escene (booting) and then go to main scene
				UnityEngine.SceneManagement.SceneManager.UnloadScene("main");
				yield return null;
				// Build index 0 is loaded in single mode, which replaces every loaded scene.
				UnityEngine.SceneManagement.SceneManager.LoadScene(0);
			}
			else
			{
				UILoading.instance.HideLoading ();
			}
		}
		else
		{
			UILoading.instance.HideLoading ();
		}
		yield return null;
	}

	public void OnButtonBack()
	{
		if(toggleCameraMode != null)
		{
			// The camera toggle is written only here, so a toggle change is kept only when the
			// screen is left through this button.
			GameSettings.i_camera =  toggleCameraMode.isOn ? -1 : 1;
		}
		GameSettings.ApplyGameSettings ();
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.OPTIONS_MAIN);
	}
}
