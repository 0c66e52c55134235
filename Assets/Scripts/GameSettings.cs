using UnityEngine;

/// <summary>
/// Game options (audio and camera) and graphics options, kept in PlayerPrefs. SceneQualtyChanger
/// loads and applies them at start; the options screens change them and apply them again.
/// </summary>
public static class GameSettings {

	private const string PREF_CAMERA = "CAMERA_MODE";
	private const string PREF_QUALITY = "GRAPHICS_QUALITY";
	private const string PREF_FULLSCREEN = "GRAPHICS_FULLSCREEN";
	private const string PREF_RES_WIDTH = "GRAPHICS_RES_WIDTH";
	private const string PREF_RES_HEIGHT = "GRAPHICS_RES_HEIGHT";

	// audio (0..1), saved by SoundManager
	public static float f_audioGeneral = 1f;
	public static float f_audioMusic = 1f;
	public static float f_audioEffects = 1f;

	// 1 normal, -1 inverted: CameraMove multiplies the movement by this value
	public static int i_camera = 1;

	public static int graphics_quality;
	public static bool b_FullScreen = true;
	public static int i_ResWidth;
	public static int i_ResHeight;
	public static int vsync;

	// postprocessing effects (1 on), following the quality level
	public static int i_FXAA;
	public static int i_Bloom;
	public static int i_SSAO;
	public static int i_ColorCorrection;

	/// <summary>
	/// Raised each time the graphics options are applied (PostprocessingListener).
	/// </summary>
	public static event System.Action eventSettingsChanged;

	public static void LoadSavedSettings() {
		f_audioGeneral = SoundManager.getGeneralVolume();
		f_audioMusic = SoundManager.getMusicVolume();
		f_audioEffects = SoundManager.getSoundVolume();
		i_camera = PlayerPrefs.GetInt(PREF_CAMERA, 1);

		graphics_quality = PlayerPrefs.GetInt(PREF_QUALITY, QualitySettings.GetQualityLevel());
		b_FullScreen = PlayerPrefs.GetInt(PREF_FULLSCREEN, Screen.fullScreen ? 1 : 0) == 1;
		i_ResWidth = PlayerPrefs.GetInt(PREF_RES_WIDTH, Screen.currentResolution.width);
		i_ResHeight = PlayerPrefs.GetInt(PREF_RES_HEIGHT, Screen.currentResolution.height);
	}

	/// <summary>
	/// Saves and applies the audio and the camera.
	/// </summary>
	public static void ApplyGameSettings() {
		SoundManager.setVolumes(f_audioGeneral, f_audioMusic, f_audioEffects);
		PlayerPrefs.SetInt(PREF_CAMERA, i_camera);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Applies quality, resolution and full screen; the effects and vsync follow the quality
	/// level.
	/// </summary>
	public static void ApplyGraphicsSettings() {
		QualitySettings.SetQualityLevel(graphics_quality, true);
		Screen.SetResolution(i_ResWidth, i_ResHeight, b_FullScreen);
		vsync = QualitySettings.vSyncCount > 0 ? 1 : 0;
		i_ColorCorrection = graphics_quality >= 1 ? 1 : 0;
		i_FXAA = graphics_quality >= 2 ? 1 : 0;
		i_Bloom = graphics_quality >= 2 ? 1 : 0;
		i_SSAO = graphics_quality >= 3 ? 1 : 0;
		if (eventSettingsChanged != null)
			eventSettingsChanged();
	}

	/// <summary>
	/// Saves the graphics options; they apply at the next start (a restart is needed).
	/// </summary>
	public static void SaveGraphicsSettings() {
		PlayerPrefs.SetInt(PREF_QUALITY, graphics_quality);
		PlayerPrefs.SetInt(PREF_FULLSCREEN, b_FullScreen ? 1 : 0);
		PlayerPrefs.SetInt(PREF_RES_WIDTH, i_ResWidth);
		PlayerPrefs.SetInt(PREF_RES_HEIGHT, i_ResHeight);
		PlayerPrefs.Save();
	}
}
