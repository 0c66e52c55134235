using UnityEngine;

/// <summary>
/// Opciones del juego (audio y cámara) y gráficas, guardadas en PlayerPrefs. SceneQualtyChanger las
/// carga y aplica al arrancar; las pantallas de opciones las cambian y las vuelven a aplicar.
/// </summary>
public static class GameSettings {

	private const string PREF_CAMERA = "CAMERA_MODE";
	private const string PREF_QUALITY = "GRAPHICS_QUALITY";
	private const string PREF_FULLSCREEN = "GRAPHICS_FULLSCREEN";
	private const string PREF_RES_WIDTH = "GRAPHICS_RES_WIDTH";
	private const string PREF_RES_HEIGHT = "GRAPHICS_RES_HEIGHT";

	// audio (0..1), guardado por SoundManager
	public static float f_audioGeneral = 1f;
	public static float f_audioMusic = 1f;
	public static float f_audioEffects = 1f;

	// 1 normal, -1 invertida: CameraMove multiplica el movimiento por este valor
	public static int i_camera = 1;

	public static int graphics_quality;
	public static bool b_FullScreen = true;
	public static int i_ResWidth;
	public static int i_ResHeight;
	public static int vsync;

	// efectos de postproceso (1 activado), según el nivel de calidad
	public static int i_FXAA;
	public static int i_Bloom;
	public static int i_SSAO;
	public static int i_ColorCorrection;

	/// <summary>
	/// Se lanza cada vez que se aplican las opciones gráficas (PostprocessingListener).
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
	/// Guarda y aplica el audio y la cámara.
	/// </summary>
	public static void ApplyGameSettings() {
		SoundManager.setVolumes(f_audioGeneral, f_audioMusic, f_audioEffects);
		PlayerPrefs.SetInt(PREF_CAMERA, i_camera);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Aplica calidad, resolución y pantalla completa; los efectos y el vsync siguen al nivel de
	/// calidad.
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
	/// Guarda las opciones gráficas; se aplican en el siguiente arranque (hace falta reiniciar).
	/// </summary>
	public static void SaveGraphicsSettings() {
		PlayerPrefs.SetInt(PREF_QUALITY, graphics_quality);
		PlayerPrefs.SetInt(PREF_FULLSCREEN, b_FullScreen ? 1 : 0);
		PlayerPrefs.SetInt(PREF_RES_WIDTH, i_ResWidth);
		PlayerPrefs.SetInt(PREF_RES_HEIGHT, i_ResHeight);
		PlayerPrefs.Save();
	}
}
