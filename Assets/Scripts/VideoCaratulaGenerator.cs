/*
 * Renders cover images for videos. It places a background and the youtuber's avatar in front of
 * the scene camera, reads the camera output into a Texture2D and passes it to the caller's
 * callback. Game covers choose a background from the game's name or genre, are saved as JPG files
 * named by a hash of youtuber and game, and are cached in memory, so the video entry point returns
 * an existing cover before rendering again. News and interview covers use scene backgrounds and
 * are not saved. The component is a singleton that is found or instantiated on first use, and its
 * cache drops the oldest queued path once it holds more than 100 textures.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DAO;

public class VideoCaratulaGenerator : MonoBehaviour
{
	Camera cam;
	public Renderer bgRenderer;
	public SpriteRenderer avatar;
	public SpriteRenderer videoImg;

	/// <summary>
	/// Maps a file path to its loaded texture, while cacheQueue holds paths from least to most
	/// recently added or read.
	/// </summary>
	private Dictionary<string, Texture2D> photoCache;
	private List<string> cacheQueue;

	private static VideoCaratulaGenerator _instance;
	public static VideoCaratulaGenerator Instance
	{
		get{
			if (_instance == null) {
				// Looks for an existing instance in the scene first, and instantiates the prefab
				// 600 units forward only when none is found.
				_instance = FindObjectOfType(typeof(VideoCaratulaGenerator)) as VideoCaratulaGenerator;
				if (_instance == null) {
					GameObject inst = Instantiate(Resources.Load ("Prefabs/VideoCaratulaGenerator") , Vector3.zero + Vector3.forward*600, Quaternion.identity) as GameObject;
					_instance = inst.GetComponent<VideoCaratulaGenerator> ();
				}
			}
			return _instance; 
		}
	}

	void Awake(){
		// Both caches are created here, so GetPhoto and SetPhoto need Awake to have run first.
		photoCache = new Dictionary<string, Texture2D> ();
		cacheQueue = new List<string> ();
	}

	public void GetCaratulaForVideo(YoutuberController youtuber,Video _video,object data, OnGetCaratulaCompleted _callback)
	{
		StartCoroutine (cGetCaratula (youtuber,_video,data,_callback));
	}

	public void GetCaratulaForVideo(YoutuberController youtuber,Gaming_game _game, object data,OnGetCaratulaCompleted _callback)
	{
		StartCoroutine(cGetCaratula(youtuber, _game,data, _callback));
	}
		

	IEnumerator cGetCaratula(YoutuberController youtuber, Gaming_game game, object data, OnGetCaratulaCompleted _callback)
	{

		cam = GetComponent<Camera>();

		int sqrX = 512;
		int sqrY = 256;
		RenderTexture rtex = new RenderTexture(sqrX, sqrY, 16);
		// Waits one frame before the background is set and the render starts.
		yield return null;

		if (game != null) {
			// Name checks are made before genre checks, so a game whose name contains "zombie"
			// gets that background whatever its genre. Genres that match no branch fall through to
			// the default background.
			if (game.Name.Contains ("zombie")) {
				// Setting sharedMaterial changes the material for every renderer that uses it, and
				// the texture stays until the next cover replaces it.
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_zombie"].sprite.texture;
			} else if (game.Name.Contains ("space") || game.Name.Contains ("flight")) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_space"].sprite.texture;

			} else if (game.Id_genre == 1) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_militar"].sprite.texture;

			} else if (game.Id_genre == 2 || game.Id_genre == 10) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_dungeons"].sprite.texture;
			} else if (game.Id_genre == 11) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_candy"].sprite.texture;
			} else if (game.Id_genre == 7) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_plataformas"].sprite.texture;
			} else if (game.Id_genre == 12) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_tetris"].sprite.texture;
			} else if (game.Id_genre == 9) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_carreras"].sprite.texture;
			} else if (game.Id_genre == 3) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_piratas"].sprite.texture;
			} else if (game.Id_genre == 8) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_sandbox"].sprite.texture;
			} else if (game.Id_genre == 4) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_carreras"].sprite.texture;
			} else if (game.Id_genre == 5) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_estadio"].sprite.texture;
			} else if (game.Id_genre == 6) {
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_ejercitos"].sprite.texture;
			} else 
			{
				//--default
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images ["CaratulaGen/Backgrounds/backgr_ejercitos"].sprite.texture;
			}
		}

		// Rendering happens inside the photo callback, so the avatar sprite is in place before the
		// camera draws.
		Game.instance.youtubeGen.GetPhoto (youtuber, (s,d) => {
			var photo = s;
			avatar.sprite = photo;

			cam.targetTexture = rtex;
			// ReadPixels copies from the active render texture, so rtex must be active before the
			// read.
			RenderTexture.active = rtex;

			cam.enabled = true;
			cam.Render();
			Texture2D transpTexture = new Texture2D(rtex.width, rtex.height, TextureFormat.RGB24, true);
			transpTexture.ReadPixels(new Rect(0, 0, sqrX, sqrY), 0, 0);
			// Passing true also rebuilds the mipmaps that the texture was created with.
			transpTexture.Apply(true);

			transpTexture.filterMode = FilterMode.Trilinear;
			transpTexture.anisoLevel = 4;
			transpTexture.wrapMode = TextureWrapMode.Clamp;

			cam.enabled = false;
			RenderTexture.active = null;
			cam.targetTexture = null;
			// Unbinding the camera and clearing the active target before destroying rtex leaves no
			// reference to the destroyed texture.
			Destroy(rtex);

			//--save
			SetPhoto (this.getCaratulaFileName (youtuber, game), transpTexture);

			//--called!
			if (_callback != null)
				_callback (transpTexture, data);
			
		}, null);

		yield break;
	}


	//--generates the cover for a video
	IEnumerator cGetCaratula(YoutuberController youtuber, Video video, object data, OnGetCaratulaCompleted _callback)
	{
		Gaming_game game = null;

		//--game video!!!
		if (video.Extra_id > 0 && video.Video_type != (long)VideoDAO.VideoTypes.VIDEO_GAME_NEWS && video.Video_type != (long)VideoDAO.VideoTypes.INTERVIEW)
		{
			//-do the same as cGetCaratula WHO NEEDS A VIDEO WITHOUT A GAME AS CARATULA GENERATION XD
			game = GamingGameLibraryDAO.GetGameForID(video.Extra_id);
			var texPath = getCaratulaFileName(youtuber, game);

			//--if cache try to get it
			var tex = GetPhoto(texPath);

			// A cover found in memory or on disk is passed back at once, with no render.
			if (tex != null)
			{
				//--call!
				if (_callback != null)
					_callback(tex, data);
				yield break;
			}

			//--does not existx
			yield return StartCoroutine(cGetCaratula(youtuber, game, data, _callback));

		}

		//--acquires other backgrounds
		if (video.Video_type == (long)VideoDAO.VideoTypes.VIDEO_GAME_NEWS || video.Video_type == (long)VideoDAO.VideoTypes.INTERVIEW)
		{
			
			cam = GetComponent<Camera>();

			int sqrX = 256;
			int sqrY = 128;
			// These covers are rendered at half the game cover size and are never saved or cached.
			RenderTexture rtex = new RenderTexture(sqrX, sqrY, 16);

			// When the scene matches none of these values, the background keeps the texture left
			// by the previous cover.
			if (video.Scene == (long)VideoDAO.VideoScenery.PHOTO_CINE)
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Backgrounds/fondo_photoCine"].sprite.texture;
			else if (video.Scene == (long)VideoDAO.VideoScenery.PHOTOGRAPHING_CINE)
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Backgrounds/fondo_photoPresenta"].sprite.texture;
			else if (video.Scene == (long)VideoDAO.VideoScenery.ENTERTAINMENT_FAIR_SCENE)
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Backgrounds/fondo_feria1"].sprite.texture;
			else if (video.Scene == (long)VideoDAO.VideoScenery.ENTERTAINMENT_FAIR_SCENE_2)
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Backgrounds/fondo_feria2"].sprite.texture;
			else if (video.Scene == (long)VideoDAO.VideoScenery.ENTERTAINMENT_FAIR_SCENE_3)
				bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Backgrounds/fondo_feria3"].sprite.texture;

			if (video.Video_type == (long)VideoDAO.VideoTypes.INTERVIEW)
			{
				var interviewed = YoutuberDAO.GetYoutuberController((int)video.Id_interviewed);
				// Interview covers show the interviewed youtuber's photo instead of the channel
				// owner's.
				youtuber = interviewed;
			}

			Game.instance.youtubeGen.GetPhoto(youtuber, (s, d) =>
			{
				var photo = s;
				avatar.sprite = photo;

				cam.targetTexture = rtex;
				RenderTexture.active = rtex;

				cam.enabled = true;
				cam.Render();
				Texture2D transpTexture = new Texture2D(rtex.width, rtex.height, TextureFormat.RGB24, true);
				transpTexture.ReadPixels(new Rect(0, 0, sqrX, sqrY), 0, 0);
				transpTexture.Apply(true);

				transpTexture.filterMode = FilterMode.Trilinear;
				transpTexture.anisoLevel = 4;
				transpTexture.wrapMode = TextureWrapMode.Clamp;

				cam.enabled = false;
				RenderTexture.active = null;
				cam.targetTexture = null;
				Destroy(rtex);

				//--called!
				if (_callback != null)
					_callback(transpTexture, data);
			}, null);


		}

		yield break;
	}



	public Texture2D GetPhoto(string filePath)
	{
		var cached = GetPhotoCache(filePath);

		if (cached != null)
		{
			return cached;
		}

		//--make texture
		if (System.IO.File.Exists(filePath))
		{
			// The stored size is kept in PlayerPrefs under a key built from a fixed prefix plus
			// the file path. When no entry exists, it falls back to 512 by 256.
			var _key = "YLCG-mesures-" + filePath;

			//-search for mesurements
			string mesures = PlayerPrefs.GetString(_key, "512#256");
			var aMs = mesures.Split('#');

			int x = Utils.GetFromJson<int>(aMs[0]);
			int y = Utils.GetFromJson<int>(aMs[1]);

			var bytes = System.IO.File.ReadAllBytes(filePath);

			Texture2D Tex2D = new Texture2D(x, y);
			// LoadImage resizes the texture to the decoded image, so the stored size only sets the
			// starting dimensions.
			Tex2D.LoadImage(bytes);
			SetPhotoCache(filePath, Tex2D);
			return Tex2D;
		}

		return null;
	}


	public void SetPhoto(string filePath,Texture2D tex){
		SetPhoto (filePath, tex, true);
	}
	public void SetPhoto(string filePath,Texture2D tex, bool persist){

		SetPhotoCache (filePath, tex);

		// An existing file is never overwritten, although the in-memory cache still takes the new
		// texture.
		if (persist && !System.IO.File.Exists (filePath)) {
			//--then save
			//create mesures string
			var _key = "YLCG-mesures-" + filePath;
			// Saves the size that GetPhoto reads back when the file is loaded later.
			PlayerPrefs.SetString(_key, tex.width + "#" + tex.height);
			byte[] bytes = tex.EncodeToJPG() ;
			System.IO.File.WriteAllBytes (filePath, bytes);
		}
	}


	public void SetPhotoCache(string filePath,Texture2D tex){
		photoCache[filePath] =  tex;
		// Re-adding a path that is already cached queues it again, so the queue can hold the same
		// path more than once.
		cacheQueue.Add (filePath);

		// Once the cache exceeds 100 entries, the path at the front of the queue, the oldest not
		// recently read, is evicted.
		if (photoCache.Count > 100) {
			var toRemove = cacheQueue[0];
			if (photoCache.ContainsKey (toRemove)) {
				photoCache.Remove (toRemove);
			}
			cacheQueue.RemoveAt (0);
		}
	}

	public Texture2D GetPhotoCache(string filePath){
		if (photoCache.ContainsKey (filePath)) {
			// Moving the path to the end of the queue marks it as most recently used, which delays
			// its eviction.
			cacheQueue.Remove (filePath);
			cacheQueue.Add (filePath);	
			return photoCache [filePath];
		}
		return null;
	}

	//--deletes video savegame dir
	public static void ClearSavegameDirectory(long idSavegame)
	{
		// Deletes the per-savegame folder that holds saved cover JPGs.
		var pathPre = Application.persistentDataPath + "/videos/" + idSavegame+"/";
		Utils.DeleteDirectory(pathPre);
	}

	//--biuld filename
	public string getCaratulaFileName(YoutuberController youtuber, Gaming_game game)
	{
		// Returns an empty path when either the youtuber or the game is missing.
		if (youtuber == null || game == null)
			return string.Empty;

		// Creates the videos folder and the current savegame's subfolder before the path is
		// returned, so SetPhoto can write into them.
		if (!System.IO.File.Exists (Application.persistentDataPath + "/videos/" + Engine.GetSavegame ()+"/" )) {

			if (!System.IO.File.Exists (Application.persistentDataPath + "/videos/"  )) {
				System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/videos/"  );
			}
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/videos/" + Engine.GetSavegame ()+"/" );
		}

		// Hashing the youtuber id and name with the game id, savegame and name makes the same pair
		// always map to the same file, which is how saved covers are found again.
		return Application.persistentDataPath + "/videos/" + game.Id_savegame + "/" + Utils.Md5Sum((youtuber.GetID () + youtuber.name + "_" + game.Id + "_" + game.Id_savegame + "_" + game.Name) ) + ".jpg";
	}


	/// <summary>
	/// Receives the finished cover together with the caller's data object, passed back unchanged.
	/// </summary>
	public delegate void OnGetCaratulaCompleted(Texture tex, object data);

}
