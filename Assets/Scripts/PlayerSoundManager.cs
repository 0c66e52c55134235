/*
 * Plays named sound effects and animation-linked voice lines through AudioSource children that are
 * created once per key and reused. Awake must run first: it fills soundPool from the inspector
 * array and sets the volume multiplier. Voice playback reads the parent's components to choose sex
 * and voice type, asks AudioLoader for the clip, and records which file each animation started.
 * StopVoice uses that record, or the most recent file name, to stop it. Effects and voices share
 * one pool keyed by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerSoundManager : MonoBehaviour {
	public GameObject audioSourcePrefab;
	
	[System.Serializable]
	public struct NamedAudio {
		public string name;
		public AudioClip audio;
		public bool loop;
		public float vol;
	}
	
	public NamedAudio[] soundEffects;
	
	private string lastPlayedClip = string.Empty;
	
	private Dictionary<string, NamedAudio> soundPool;
	
	private Dictionary<string, AudioSource> audioSourcePool;
	
	private Dictionary<string, string> animVoiceRelations;
	
	private const float effectsVolumeMult3D = 1.0f;
	private const float effectsVolumeMult2D = 1.0f;
	
	private float effectsVolumen = 1f;
	
	private Animator animator;
	
	private AvatarData avatar;
	
	void Awake() {

		// A spatialBlend above 0.5 counts as a 3D source, but both multipliers equal 1.0, so
		// either branch gives 1.
		if(audioSourcePrefab.GetComponent<AudioSource>().spatialBlend > 0.5f) {

			effectsVolumen = effectsVolumeMult3D;
		}
		else {

			effectsVolumen = effectsVolumeMult2D;
		}

		soundPool = new Dictionary<string, NamedAudio>();
		audioSourcePool = new Dictionary<string, AudioSource>();
		animVoiceRelations = new Dictionary<string, string> ();
		foreach (NamedAudio a in soundEffects) {
			
			// Dictionary.Add throws on a repeated key, so every entry in soundEffects needs a
			// distinct name.
			soundPool.Add (a.name, a);
		}
		animator = gameObject.GetComponent<Animator> ();
	}
	
	public void playSoundRandom3(string name) {
		
		// The integer Random.Range excludes its maximum, so "hit" becomes "hit1", "hit2" or
		// "hit3"; a missing variant plays nothing.
		playSoundDelay (name + Random.Range (1, 4), 0.0f);
	}
	
	/// <summary>
	/// A named call stops that animation's voice and drops its mapping; an empty call stops the
	/// last voice but keeps all mappings.
	/// </summary>
	public void StopVoice(string animationName = ""){
		
		if (!string.IsNullOrEmpty (animationName)) {
			
			if (animVoiceRelations.ContainsKey (animationName)) {
				
				if (audioSourcePool.ContainsKey (animVoiceRelations [animationName])) {

					AudioSource s = audioSourcePool [animVoiceRelations [animationName]];
					s.Stop ();
					animVoiceRelations.Remove (animationName);
				}
			}
		} else {
			if (audioSourcePool.ContainsKey (lastPlayedClip)) {
			
				AudioSource s = audioSourcePool [lastPlayedClip];
				s.Stop ();
			}
		}
	}
	
	public void playVoiceByAnimation(string animationName) {

		AudioLoader iloader = AudioLoader.instance;
		bool isMainChar = false;
		// A null name means the animation has no voice; main-character lines pass 2 as the flag.
		string name = iloader.findByAnimationName (animationName, ref isMainChar);

		if (name != null) {

			if (isMainChar == true) {
				playVoice (name, animationName, 2);
			} else {
				playVoice(name, animationName);
			}
		}
	}
	
	public int current_voice = 1;
	public int current_sex = 1;
	public int isMainChar = 1;
	
	private void playVoice(string name, string animationName, int _isMainChar = 1) {

		// Stops the previous voice so that a new line does not overlap it.
		StopVoice (string.Empty);
		
		bool isDog = false;
		
		// avatar and current_sex are fields, so if neither parent component is found, values from
		// the previous call remain.
		if (transform.parent && transform.parent.GetComponent<CharacterCreation>() != null) {

			avatar = transform.parent.GetComponent<CharacterCreation> ().avatar;
		}
		else if (transform.parent && transform.parent.GetComponent<PlayerStateManager>() != null) {

			if (transform.parent.GetComponent<PlayerStateManager> ().youtuber != null) {

				avatar = transform.parent.GetComponent<PlayerStateManager> ().youtuber.avatar;
			} 
			else {
				
				// These characters have no avatar; isDog forces the female voice and bypasses the
				// avatar checks below.
				if (transform.parent.GetComponent<PlayerStateManager> ().isXaxa
					|| transform.parent.GetComponent<PlayerStateManager> ().isMom) { // 夏夏跟媽媽的語音使用女性語音

					current_sex = 2;
					isDog = true;
				}
			}
		}

		if (transform.parent != null && transform.parent.GetComponent<PlayerStateManager> () != null && transform.parent.GetComponent<PlayerStateManager> ().youtuber != null) {

			current_voice = transform.parent.GetComponent<PlayerStateManager> ().youtuber.voiceType;

		} else {
			
			current_voice = 1;
		}
		
		// A voiceType of 0 is treated as voice 1.
		if (current_voice == 0) {
			current_voice = 1;
		}

		if (avatar == null && isDog == false) {
			return;
		}

		if (isDog == false) {
			if (avatar.sex == AvatarData.ESex.Female) {
				
				current_sex = 2;
			} else {
				
				current_sex = 1;
			}
		}
		
		isMainChar = _isMainChar;
		
		AudioLoader iloader = AudioLoader.instance;
		
		string audioFileName = string.Empty;
		float volume = 1.0f;
		bool loop = false;
		
		AudioSource audioSource;
		
		// AudioLoader returns the clip and fills the file name, volume and loop flag through the
		// ref arguments.
		AudioClip clip = iloader.GiveMeVoiceClip (name, ref audioFileName, ref volume, ref loop, current_sex, current_voice, isMainChar);
		
		lastPlayedClip = audioFileName;
		
		// Each animation keeps only its latest file, which StopVoice later uses to find the
		// source.
		if (!animVoiceRelations.ContainsKey (animationName)) {
			animVoiceRelations.Add (animationName, audioFileName);
		} else {
			animVoiceRelations [animationName] = audioFileName;
		}
		
		if (audioSourcePool.ContainsKey(audioFileName)) {

			audioSource = audioSourcePool[audioFileName];
		}else {
			
			GameObject audioSourceObject = Instantiate(audioSourcePrefab, transform.position, Quaternion.identity);
			audioSourceObject.name = "AudioSource_" + audioFileName;
			audioSource = audioSourceObject.GetComponent<AudioSource>();
			
			audioSourcePool.Add (audioFileName, audioSource);
			
			// Parenting the source makes it follow this object after it is spawned.
			audioSourceObject.transform.parent = this.transform;
		}
		
		audioSource.clip = clip;
		audioSource.loop = loop;
		// Example: sound volume 0.8, general volume 0.5 and clip volume 1 give 0.4.
		audioSource.volume = SoundManager.getSoundVolume () * SoundManager.getGeneralVolume () * volume * effectsVolumen;
		audioSource.PlayDelayed (0);
	}
	
	public void playSound(string name) {
		
		playSoundDelay (name, 0.0f);
	}
	
	public void playSoundDelay(string name, float delay) {

		// When sound is disabled, or the name is not in soundPool, the call does nothing.
		if (SoundManager.getSoundEnabled()) {
			
			if(soundPool.ContainsKey(name)) {
				
				AudioSource audioSource;
				
				if(audioSourcePool.ContainsKey (name)) {
					
					audioSource = audioSourcePool[name];
				}else {
					
					GameObject audioSourceObject = Instantiate(audioSourcePrefab, transform.position, Quaternion.identity);
					audioSourceObject.name = "AudioSource_" + name;
					audioSource = audioSourceObject.GetComponent<AudioSource>();
					
					audioSourcePool.Add (name, audioSource);
					
					audioSourceObject.transform.parent = this.transform;
				}
				
				audioSource.clip = soundPool[name].audio;
				audioSource.loop = soundPool[name].loop;
				audioSource.volume = SoundManager.getSoundVolume () * SoundManager.getGeneralVolume () * soundPool[name].vol * effectsVolumen;
				audioSource.PlayDelayed (delay);
			}
		}
	}
	
	public void stopSound(string name) {
		
		if(soundPool.ContainsKey(name)) {
			
			// A source exists only after the sound has been played once, so nothing is stopped
			// before that.
			if(audioSourcePool.ContainsKey (name)) {
				
				AudioSource audioSource = audioSourcePool[name];
				audioSource.Stop();
			}
		}
	}
}
