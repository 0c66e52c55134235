/*
 * Keeps the camera's image effects in step with the game's graphics settings. Start caches
 * whichever effect components sit on the same object, removes the AudioListener from any camera
 * outside the "main" scene whose name lacks "main", and applies the settings once. After that,
 * QualityChanged runs again each time GameSettings.eventSettingsChanged fires while the component
 * is enabled.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class PostprocessingListener : MonoBehaviour {

    ColorCorrectionCurves colorcurves;
    ScreenOverlay overlay;
    VignetteAndChromaticAberration vigchromatic;
    ScreenSpaceAmbientOcclusion ssao;
    Bloom bloom;
    Antialiasing antialiasing;

	// Use this for initialization
	void Start () {
        colorcurves = gameObject.GetComponent<ColorCorrectionCurves>();
        overlay = gameObject.GetComponent<ScreenOverlay>();
        vigchromatic = gameObject.GetComponent<VignetteAndChromaticAberration>();
        ssao = gameObject.GetComponent<ScreenSpaceAmbientOcclusion>();
        bloom = gameObject.GetComponent<Bloom>();
        antialiasing = gameObject.GetComponent<Antialiasing>();

        // The listener is kept only when the active scene is "main" or the object's name contains
        // "main" in any case, e.g. "MainCamera".
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "main" && !gameObject.name.ToLower().Contains("main"))
        {
            AudioListener a = GetComponent<AudioListener>();
            if(a != null)
            {
                Destroy(a);
            }
        }

        QualityChanged();
	}

    /// <summary>
    /// OnEnable runs before Start, so the event can fire before the components are cached; the null
    /// checks in QualityChanged cover that.
    /// </summary>
    void OnEnable()
    {
        GameSettings.eventSettingsChanged += QualityChanged;
    }

    void OnDisable()
    {
        GameSettings.eventSettingsChanged -= QualityChanged;
    }

	void QualityChanged () {
        // Without image-effect support, every cached effect is switched off whatever the settings
        // say.
        if(!SystemInfo.supportsImageEffects)
        {
            if (colorcurves != null)
                colorcurves.enabled = false;
            if (overlay != null)
                overlay.enabled = false;
            if (vigchromatic != null)
                vigchromatic.enabled = false;
            if (ssao != null)
                ssao.enabled = false;
            if (bloom != null)
                bloom.enabled = false;
            if (antialiasing != null)
                antialiasing.enabled = false;
            return;
        }

        if (colorcurves != null)
            colorcurves.enabled = GameSettings.i_ColorCorrection == 1 ? true : false;
        // The screen overlay and the vignette follow the i_SSAO flag, as SSAO does; each flag
        // turns its effect on only when it equals 1.
        if (overlay != null)
            overlay.enabled = GameSettings.i_SSAO == 1 ? true : false;
        if (vigchromatic != null)
            vigchromatic.enabled = GameSettings.i_SSAO == 1 ? true : false;
        if (ssao != null)
            ssao.enabled = GameSettings.i_SSAO == 1 ? true : false;
        if (bloom != null)
            bloom.enabled = GameSettings.i_Bloom == 1 ? true : false;
        if (antialiasing != null)
            antialiasing.enabled = GameSettings.i_FXAA == 1 ? true : false;
	}

}
