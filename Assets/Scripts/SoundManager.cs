using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Music and interface sound effects. The volumes (general, music, effects) and whether sound is
/// on are kept in PlayerPrefs; the clips are loaded from Resources (Music/, Sounds/) and play
/// through AudioSources that are children of an object that outlives scene changes.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	private const string PREF_GENERAL = "SOUND_GENERAL_VOLUME";
	private const string PREF_MUSIC = "SOUND_MUSIC_VOLUME";
	private const string PREF_SOUND = "SOUND_EFFECTS_VOLUME";
	private const string PREF_ENABLED = "SOUND_ENABLED";

	private const string musicPath = "Music/";
	private const string soundPath = "Sounds/";

	private AudioSource musicSource;
	private string currentMusic = string.Empty;

	private Dictionary<string, AudioSource> audioSourcePool = new Dictionary<string, AudioSource>();

	private static SoundManager Get() {
		// Created the first time someone asks for a sound or a music.
		if (instance == null) {
			GameObject go = new GameObject("SoundManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<SoundManager>();
		}
		return instance;
	}

	void Awake() {
		if (instance != null && !instance.Equals(this)) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.loop = true;
	}

	#region Settings

	public static float getGeneralVolume() {
		return PlayerPrefs.GetFloat(PREF_GENERAL, 1f);
	}

	public static float getMusicVolume() {
		return PlayerPrefs.GetFloat(PREF_MUSIC, 1f);
	}

	public static float getSoundVolume() {
		return PlayerPrefs.GetFloat(PREF_SOUND, 1f);
	}

	public static bool getSoundEnabled() {
		return PlayerPrefs.GetInt(PREF_ENABLED, 1) == 1;
	}

	/// <summary>
	/// Saves the three volumes and applies the new one to the music playing.
	/// </summary>
	public static void setVolumes(float general, float music, float sound) {
		PlayerPrefs.SetFloat(PREF_GENERAL, general);
		PlayerPrefs.SetFloat(PREF_MUSIC, music);
		PlayerPrefs.SetFloat(PREF_SOUND, sound);
		PlayerPrefs.Save();
		if (instance != null)
			instance.musicSource.volume = general * music;
	}

	#endregion

	#region Music

	/// <summary>
	/// Changes the background music; with the one already playing it does nothing, and with an
	/// empty string it stops it.
	/// </summary>
	public static void setCurrentMusic(string name) {
		SoundManager sm = Get();
		if (name == sm.currentMusic && sm.musicSource.isPlaying)
			return;
		if (string.IsNullOrEmpty(name)) {
			stopMusic();
			return;
		}
		sm.currentMusic = name;
		sm.musicSource.Stop();
		sm.musicSource.clip = Resources.Load(musicPath + name) as AudioClip;
		sm.musicSource.loop = true;
		sm.musicSource.volume = getGeneralVolume() * getMusicVolume();
		sm.musicSource.Play();
	}

	public static void stopMusic() {
		SoundManager sm = Get();
		sm.musicSource.Stop();
		sm.currentMusic = string.Empty;
	}

	#endregion

	#region Sounds

	public static void playSound(string name) {
		playSound(name, Get().transform.position);
	}

	/// <summary>
	/// Plays the effect at the given position, with one AudioSource per name that is reused.
	/// </summary>
	public static void playSound(string name, Vector3 position) {
		if (!getSoundEnabled())
			return;
		SoundManager sm = Get();
		AudioSource audioSource;
		if (sm.audioSourcePool.ContainsKey(name)) {
			audioSource = sm.audioSourcePool[name];
		} else {
			GameObject audioSourceObject = new GameObject("AudioSource_" + name);
			audioSourceObject.transform.parent = sm.transform;
			audioSource = audioSourceObject.AddComponent<AudioSource>();
			audioSource.clip = Resources.Load(soundPath + name) as AudioClip;
			sm.audioSourcePool.Add(name, audioSource);
		}
		audioSource.transform.position = position;
		audioSource.volume = getSoundVolume() * getGeneralVolume();
		audioSource.Play();
	}

	#endregion
}
