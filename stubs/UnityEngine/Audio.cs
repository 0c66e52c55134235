// Stand-in for the UnityEngine engine (not available here): sound. Nothing is heard: a source
// keeps its clip, volume and whether it plays; a clip "plays" for its length of engine time.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		float playStart = float.NegativeInfinity;
		bool playing;
		public AudioClip clip;
		public float volume = 1f;
		public float spatialBlend;
		public bool loop;
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - playStart < clip.length); } }
		public void Play() { playing = true; playStart = Time.time; }
		public void PlayDelayed(float delay) { playing = true; playStart = Time.time + delay; }
		public void Stop() { playing = false; }
	}
}
