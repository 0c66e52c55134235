using UnityEngine;

public class PlayMovie : MonoBehaviour {
	
	public bool loop;
	
	private MovieTexture movieTexture;
	
	// Use this for initialization
	void Start () {
		// The renderer's main texture must be a MovieTexture, or this cast throws.
		movieTexture = (MovieTexture)GetComponent<Renderer>().material.mainTexture;
		((MovieTexture)GetComponent<Renderer> ().material.mainTexture).Play ();
		// The loop flag comes from the inspector and is applied after playback starts.
		movieTexture.loop = loop;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
