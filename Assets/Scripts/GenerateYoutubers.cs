/*
 * Produces portrait sprites of youtubers. GetPhoto answers at once from a memory cache or a PNG on
 * disk, and otherwise queues the request. Update starts one queued build at a time. cGetPhoto
 * spawns a copy of the player model, dresses it with the youtuber's avatar and freezes its pose.
 * TakePhoto then renders it into a 256×256 texture under special lighting. The result is written
 * to disk, cached and passed to the callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GenerateYoutubers : MonoBehaviour 
{
	public delegate void OnComplete(Sprite sprite, UnityEngine.Object data);

	/// <summary>
	/// Holds a queued request until Update dequeues it and passes its fields to cGetPhoto.
	/// </summary>
	public class Data {
		public OnComplete callback;
		public YoutuberController youtuber;
		public UnityEngine.Object data;

		public Data(YoutuberController _youtuber, OnComplete _callback, UnityEngine.Object _data){
			youtuber = _youtuber;
			callback = _callback;
			data = _data;
		}
	}

	private Queue<Data> queue = new Queue<Data>();
	/// <summary>
	/// Set in Update before a build starts and cleared at the end of cGetPhoto, so builds never
	/// overlap.
	/// </summary>
	private bool isGenerating = false;
	public GameObject player;
	public Camera cam;
	public GameObject extraLight;

	/// <summary>
	/// Maps file path to sprite and is capped at 100 entries by SetPhotoCache.
	/// </summary>
	Dictionary<string,Sprite> photoCache;
	/// <summary>
	/// Paths in order of use, least recent at index 0. A path can appear more than once.
	/// </summary>
	List<string> cacheQueue;

	private Light[] sceneLights;
	/// <summary>
	/// Runs parallel to sceneLights: index i holds the active state that SaveLightStatus recorded
	/// for light i.
	/// </summary>
	private bool[] sceneLightStatus;


	Texture2D myTexture2D;

	private void SaveLightStatus(){
		for(int i = 0; i < sceneLights.Length; i++){
			// An entry is null once its light has been destroyed after the lookup, so it is
			// skipped here and in the two loops below.
			if(sceneLights[i] == null)
				continue;
			sceneLightStatus[i] = sceneLights[i].gameObject.activeSelf;
		}
	}

	private void RestoreLightStatus(){
		for(int i = 0; i < sceneLights.Length; i++){
			if(sceneLights[i] == null)
				continue;
			sceneLights[i].gameObject.SetActive(sceneLightStatus[i]);
		}
	}

	private void DisableAllLights(){
		for(int i = 0; i < sceneLights.Length; i++){
			if(sceneLights[i] == null)
				continue;
			sceneLights[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Gathers the current scene's lights. With none, the status array is left as it was and every
	/// loop runs zero times.
	/// </summary>
	void OnLevelWasLoaded(){
		sceneLights = FindObjectsOfType<Light>();
		if (sceneLights.Length > 0)
			sceneLightStatus = new bool[sceneLights.Length];
	}

	public IEnumerator cLoad()
	{
		yield break;
	}

	// Use this for initialization
	public void Start () 
	{
		photoCache = new Dictionary<string,Sprite>();
		cacheQueue = new List<string>();
		// Start calls this directly so the first scene's lights are also collected.
		OnLevelWasLoaded();
	}

	// Update is called once per frame
	void Update () 
	{
		if(!isGenerating && queue.Count > 0){
			Data data = queue.Dequeue();
			isGenerating = true;
			StartCoroutine(cGetPhoto(data.youtuber,data.callback,data.data));
		}
	}

	public void GetPhoto(YoutuberController _youtuber, OnComplete _callback, UnityEngine.Object _extraData = null){
		// On a hit, the callback runs right away, before GetPhoto returns. On a miss, it runs
		// later from cGetPhoto.
		Sprite sprite = GetPhotoInternal(getYoutuberFileName(_youtuber.data));
		if(sprite != null){
			if(_callback != null){
				_callback(sprite, _extraData);
			}
		}
		else{
			Data data = new Data(_youtuber, _callback, _extraData);
			queue.Enqueue(data);
		}
	}

	private IEnumerator cGetPhoto(YoutuberController _youtuber, OnComplete _callback, UnityEngine.Object data = null){
		// INSTANCIAL AL PERSONATGE
		GameObject curr = GameObject.Instantiate(player.gameObject);

		curr.transform.SetParent(this.transform.parent);	
		curr.transform.localPosition = Vector3.zero;
		curr.transform.localRotation = Quaternion.Euler(-90, -90, 0);
		PlayerCustomizer c = curr.GetComponent<PlayerCustomizer>();

		// Just to skip 1 frame
		yield return null;

		AvatarData avatar = _youtuber.avatar;

		// The avatar must be fully customized before the pose is frozen and the photo taken.
		yield return StartCoroutine(c.cCustomize(avatar));
		yield return null;

		int i = 0;

		for (i = 0; i < c.animatorsBasic.Count; i++) {
			if(!c.animatorsBasic[i].enabled)
				continue;
			// Each enabled animator is held halfway through the idle clip: playing from normalized
			// time 0.5 at speed 0 keeps that frame.
			c.animatorsBasic[i].Play("anim_stand_idle",0,0.5f);
			c.animatorsBasic[i].speed = 0;
		}

		Animator anim = c.GetAnimatorExpression();
		if(anim != null){
			anim.Play("face_neutralHAPPY",0,0.2f);
			anim.speed = 0;
		}

		yield return null;
		
		// PRENEM LA FOTO
		yield return StartCoroutine(TakePhoto());
		
		// FINALITZEM
		DestroyImmediate(curr);

		// The photo is stored only if a texture exists. The callback still runs, with a null
		// sprite when there is no texture.
		if(this.myTexture2D != null){
			this.SetPhoto(getYoutuberFileName(_youtuber.data), this.myTexture2D);
		}

		if(_callback != null){
			Sprite sprite = myTexture2D == null ? null : Sprite.Create(myTexture2D, new Rect(0, 0, myTexture2D.width , myTexture2D.height), new Vector2(0.5f,0.5f));
			_callback.Invoke(sprite, data);
		}

		yield return null;

		// The flag is released one frame after the callback, and the next queued request starts on
		// a later Update.
		isGenerating = false;

		yield break;
	}	
	
	public IEnumerator TakePhoto()
	{
		// The texture is created with mipmaps, which the trilinear filter blends between.
		myTexture2D = new Texture2D(256, 256, TextureFormat.ARGB32, true);
		myTexture2D.filterMode = FilterMode.Trilinear;
		
		RenderTexture rt = new RenderTexture(256, 256, 24);
		rt.format = RenderTextureFormat.ARGB32;
		
		yield return new WaitForEndOfFrame();

		// Scene lights are saved and switched off, the extra light and a near-white ambient are
		// set, and one frame is rendered. Everything is put back straight after cam.Render, so
		// only that render sees the studio lighting.
		SaveLightStatus();
		DisableAllLights();
		extraLight.SetActive(true);
		Color ambient = RenderSettings.ambientLight;
		RenderSettings.ambientLight = new Color(0.9f,0.9f,0.9f,1.0f);
		cam.targetTexture = rt;
		cam.Render();

		RenderSettings.ambientLight = ambient;
		RestoreLightStatus();
		extraLight.SetActive(false);

		yield return null;
		
		// ReadPixels copies from the active render texture, so rt must be made active first. Apply
		// sends the pixels to the GPU copy.
		RenderTexture.active = rt;
		myTexture2D.ReadPixels(new Rect(0, 0, 256, 256), 0, 0);
		myTexture2D.Apply();
		// The camera is unhooked from rt before rt is destroyed, so the camera no longer targets
		// it.
		cam.targetTexture = null;
		RenderTexture.active = null;
		DestroyImmediate(rt);
		
		yield break;
	}

	public Sprite GetPhotoInternal(string filePath){
		Sprite photo = GetPhotoCache(filePath);
		if(photo != null)
			return photo;

		if(System.IO.File.Exists(filePath))
		{
			// Dimensions are stored as "width#height", for example "256#256", which splits into
			// two parts, one per size.
			string measurements = PlayerPrefs.GetString("YLYF-mesures-"+filePath,"256#256");
			string[] lens = measurements.Split(new char[]{'#'});

			int width  = Utils.GetFromJson<int>(lens[0]);
			int height = Utils.GetFromJson<int>(lens[1]);

			byte[] bytes = System.IO.File.ReadAllBytes(filePath);
			Texture2D tex = new Texture2D(width, height);
			// LoadImage resizes the texture to the decoded PNG. The sprite rect therefore reads
			// tex.width and tex.height after loading.
			tex.LoadImage(bytes);
			Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f,0.5f));
			// Disk hits are cached, so later calls for the same path skip the file read.
			SetPhotoCache(filePath, spr);
			return spr;
		}
		return null;
	}

	public void SetPhoto(string filePath, Texture2D tex){
		SetPhoto(filePath, tex, true);
	}

	public void SetPhoto(string filePath, Texture2D tex, bool persist){
		Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f,0.5f));
		SetPhotoCache(filePath, spr);

		if(persist){
			// An existing file is never overwritten; only the in-memory sprite changes. Its size
			// is stored under the same key that GetPhotoInternal reads.
			if(!System.IO.File.Exists(filePath)) {
				PlayerPrefs.SetString("YLYF-mesures-"+filePath, tex.width + "#" + tex.height);
				byte[] bytes = tex.EncodeToPNG();
				System.IO.File.WriteAllBytes(filePath, bytes);
			}
		}
	}

	public void SetPhotoCache(string filePath, Sprite tex){
		photoCache[filePath] = tex;
		cacheQueue.Add(filePath);

		//LRU
		if(photoCache.Count > 100){
			string front = cacheQueue[0];
			// Because a path can be listed twice, the front may name a path whose dictionary entry
			// was already removed.
			if(photoCache.ContainsKey(front)){
				photoCache.Remove(front);
			}
			cacheQueue.RemoveAt(0);
		}
	}

	public Sprite GetPhotoCache(string filePath){
		if(photoCache.ContainsKey(filePath)){
			// On a hit the path moves to the end of the list, so it is evicted last.
			cacheQueue.Remove(filePath);
			cacheQueue.Add(filePath);
			return photoCache[filePath];
		}
		return null;
	}

	public static void ClearSavegameDirectory(long idSavegame){
		string dir_sourcefolder = Application.persistentDataPath + "/Faces/" + idSavegame + "/";
		Utils.DeleteDirectory(dir_sourcefolder);
	}

	public string getYoutuberFileName(DAO.Youtuber y){
		if (!System.IO.File.Exists(Application.persistentDataPath + "/Faces/" + Engine.GetSavegame() + "/")) {
			if(!System.IO.File.Exists(Application.persistentDataPath + "/Faces/")){
				System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Faces/");
			}
			System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Faces/" + Engine.GetSavegame() + "/");
		}

		// The file name is a hash of Id, Name and Sex under the current savegame's folder.
		// Changing any of these three fields points to a different file.
		return Application.persistentDataPath + "/Faces/" + Engine.GetSavegame() + "/" + Utils.Md5Sum(y.Id+"_"+y.Name+"_"+y.Sex) + ".png";
	}
}
