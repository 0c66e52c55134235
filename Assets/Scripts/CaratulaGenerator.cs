/*
 * Renders a 512×512 cover image for a game with a dedicated camera and caches the result in memory
 * and as a JPG on disk. GetCaratulaForGame starts a coroutine that first asks GetPhoto for an
 * existing cover, which checks the in-memory cache and then the file. On a miss, it sets the title
 * text and the background and console textures from the game's name, genre and platform. It then
 * renders the camera into a RenderTexture and copies the pixels into a Texture2D. SetPhoto stores
 * that texture under the path from getCaratulaFileName and hands it to the callback. The in-memory
 * cache keeps at most 100 entries, with the least recently used path evicted first.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;

public class CaratulaGenerator : MonoBehaviour {

	Camera cam;

	public Renderer bgRenderer;
    public Renderer conRenderer;
	public Text text;

	/// <summary>
	/// Maps a cover file path to its loaded texture; kept in step with cacheQueue, whose order
	/// decides eviction.
	/// </summary>
	private Dictionary<string, Texture2D> photoCache;
	/// <summary>
	/// Paths ordered from least to most recently used; index 0 is evicted first when photoCache
	/// grows past 100.
	/// </summary>
	private List<string> cacheQueue;



	private static CaratulaGenerator _instance;
	/// <summary>
	/// Returns the scene's generator if one exists, otherwise instantiates the
	/// GameCaratulaGenerator prefab from Resources at z = 500 and keeps it across scene loads.
	/// </summary>
	public static CaratulaGenerator Instance {
		get
		{
			if ( _instance == null)
			{
				_instance = FindObjectOfType(typeof(CaratulaGenerator)) as CaratulaGenerator;
				if (_instance == null)
				{

					GameObject _go = Instantiate(Resources.Load("Prefabs/GameCaratulaGenerator"), Vector3.zero + Vector3.forward * 500f, Quaternion.identity) as GameObject;
					_instance = _go.GetComponent<CaratulaGenerator>();
				}
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	void Awake() 
	{
		// The first generator to wake becomes the instance; later ones destroy their own
		// GameObject so only one renders covers.
		if (_instance == null) 
		{
			_instance = this;
			// DontDestroyOnLoad only works on root objects, so a generator nested under a parent
			// is left to its parent's lifetime.
			if(transform.root.Equals(transform))
				DontDestroyOnLoad(this);
		} 
		else 
		{
			if (this != _instance)
				Destroy(gameObject);	
		}

		photoCache = new Dictionary<string, Texture2D>();
		cacheQueue = new List<string>();
	}



	public delegate void OnGetCaratulaCompleted(Texture tex, System.Object data);
	/// <summary>
	/// Non-blocking: the callback runs later from the coroutine, with the texture and the caller's
	/// data object passed back unchanged.
	/// </summary>
	public void GetCaratulaForGame(DAO.Gaming_game _game, System.Object data, OnGetCaratulaCompleted _callback)
	{
		StartCoroutine( cGetCaratula(_game, data, _callback));
	}
	IEnumerator cGetCaratula(DAO.Gaming_game game, System.Object data, OnGetCaratulaCompleted _callback)
	{
		// A cover already in memory or on disk is returned at once and nothing is rendered.
		Texture tex = GetPhoto(getCaratulaFileName(game));
		if(tex != null)
		{
			if(_callback != null)_callback(tex, data);
			yield break;
		}
		
		cam = this.GetComponent<Camera> ();
		int sqr = 512;

		RenderTexture rtex = new RenderTexture (sqr, sqr, 16);

		// Waits one frame after allocating the render target before configuring the scene.
		yield return null;

		if (game == null)
		{
			Debug.LogError("Caratula generator -> Game is Null");
			// The render texture is destroyed on this early exit, and the callback is not invoked
			// for a null game.
			Destroy(rtex);
			yield break;
		}


		text.text = game.Name.ToUpper ();

		// Name checks come before genre checks, so a game named "zombie racer" gets the zombie
		// background whatever its genre. Contains is case-sensitive, so "Zombie" does not match.
		// Genre 4 shares the space background, and any unlisted genre falls back to the same image
		// as genre 6.
		string keyToLookFor = string.Empty;
		//Special fields depending on name
		if (game.Name.Contains ("zombie"))
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_zombie";
		else if(game.Name.Contains ("space") || game.Name.Contains ("flight"))
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_space";
		else if (game.Id_genre == 1)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_militar";
		else if (game.Id_genre == 2 || game.Id_genre == 10)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_dungeons";
		else if(game.Id_genre == 11)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_candy";
		else if(game.Id_genre == 7)//Platforms
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_plataformas";
		else if(game.Id_genre == 12)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_tetris";
		else if(game.Id_genre == 9)//Races
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_carreras";
		else if(game.Id_genre == 3)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_piratas";
		else if(game.Id_genre == 8)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_sandbox";
		else if(game.Id_genre == 4)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_space";
		else if(game.Id_genre == 5)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_estadio";
		else if(game.Id_genre == 6)
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_ejercitos";
		else
			keyToLookFor = "CaratulaGen/Backgrounds/backgr_ejercitos";

		// A background missing from AssetsLoader.images leaves the background renderer untextured
		// rather than failing.
		if(AssetsLoader.images.ContainsKey(keyToLookFor))
		{
			bgRenderer.sharedMaterial.mainTexture = AssetsLoader.images[keyToLookFor].sprite.texture;
		}
		else
		{
			bgRenderer.sharedMaterial.mainTexture = null;
		}
        
		

        // Unlike the background, these lookups index AssetsLoader.images directly, so every listed
        // console image must already be loaded. An unlisted platform id uses the pc image.
        if (game.Id_platform == 32) //pc
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_pc"].sprite.texture;
        else if (game.Id_platform == 17) //HogVSon
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_HVS"].sprite.texture;
        else if (game.Id_platform == 18) //Super Mantendoboy
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_superMantendo"].sprite.texture;
        else if (game.Id_platform == 19) //Dreamcast
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_dreamcast"].sprite.texture;
        else if (game.Id_platform == 20) //Zii
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_zii"].sprite.texture;
        else if (game.Id_platform == 21) //Ziiu
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_ziiu"].sprite.texture;
        else if (game.Id_platform == 22) //HyperDrive
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_hyperdrive"].sprite.texture;
        else if (game.Id_platform == 23) //PlayStudios1
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_playstudios1"].sprite.texture;
        else if (game.Id_platform == 24) //PlayStudios2
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_playstudios2"].sprite.texture;
        else if (game.Id_platform == 25) //PlayStudios3
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_playstudios3"].sprite.texture;
        else if (game.Id_platform == 26) //PlayStudios4
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_playstudios4"].sprite.texture;
        else if (game.Id_platform == 27) //Mega System
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_megasystem"].sprite.texture;
        else if (game.Id_platform == 28) //Panter
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_Panter"].sprite.texture;
        else if (game.Id_platform == 29) //Zb Box
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_zbox"].sprite.texture;
        else if (game.Id_platform == 30) //Zb Box 360
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_zbox360"].sprite.texture;
        else if (game.Id_platform == 31) //Zb One
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_zboxONE"].sprite.texture;
        else if (game.Id_platform == 1) //Konia
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_konia"].sprite.texture;
        else if (game.Id_platform == 5) //Konia_galaxian
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_sansongalaxian"].sprite.texture;
        else if (game.Id_platform == 2) //Strawberry
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_strawberry"].sprite.texture;
        else if (game.Id_platform == 6) //YPhone
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_oPhone"].sprite.texture;
        else if (game.Id_platform == 3) //GSOs-R2-H
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_gsosR2h"].sprite.texture;
        else if (game.Id_platform == 7) //GSOSpaceTablet
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_sansonspacetab"].sprite.texture;
        else if (game.Id_platform == 4) //GSOs-K1
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_sansonk1"].sprite.texture;
        else if (game.Id_platform == 8) //YPadOxygen
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_oPadOxygen"].sprite.texture;
        else if (game.Id_platform == 9) //GameToy
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_gametoy"].sprite.texture;
        else if (game.Id_platform == 10) //Tigrix
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_tigrix"].sprite.texture;
        else if (game.Id_platform == 11) //Game&Year
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_gameyear"].sprite.texture;
        else if (game.Id_platform == 12) //GameToy Color
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_gametoycolor"].sprite.texture;
        else if (game.Id_platform == 13) //Pe&Se&Pe
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_pesepe"].sprite.texture;
        else if (game.Id_platform == 14) //Ese
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_ese"].sprite.texture;
        else if (game.Id_platform == 15) //3d Ese
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_3dese"].sprite.texture;
        else if (game.Id_platform == 16) //PS (Vida)
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_psvida"].sprite.texture;
        else
            conRenderer.sharedMaterial.mainTexture = AssetsLoader.images["CaratulaGen/Console_types/conType_pc"].sprite.texture;


        // Setting RenderTexture.active is what makes ReadPixels below read from this render target
        // instead of the screen.
        cam.targetTexture = rtex;
		
		RenderTexture.active = rtex;
		cam.enabled = true;
		cam.Render();

		Texture2D t= new Texture2D(rtex.width, rtex.height, TextureFormat.RGB24, false);
		
		// Copies the full 512×512 region of the active render texture into t; Apply(false) uploads
		// it without regenerating mipmaps.
		t.ReadPixels(new Rect(0, 0, sqr, sqr), 0,0);
		t.Apply(false);
		t.filterMode = FilterMode.Trilinear;
		t.anisoLevel = 10;
		t.wrapMode = TextureWrapMode.Clamp;
		
		yield return null;
		
		// Restores the camera and the active render target, then frees the GPU memory before
		// caching the copy in t.
		cam.enabled = false;
		RenderTexture.active = null;
		cam.targetTexture = null;
		rtex.Release();
		Destroy(rtex);
		// The texture is cached and written to disk before the callback runs, so a later request
		// for the same game skips rendering.
		SetPhoto(getCaratulaFileName(game), t);
		if(_callback != null)_callback(t, data);

        // These are shared materials, so their textures are cleared once the cover has been
        // captured.
        bgRenderer.sharedMaterial.mainTexture = null;
        conRenderer.sharedMaterial.mainTexture = null;

        yield break;
	}

	/// <summary>
	/// Looks in the memory cache first, then the JPG file. A file hit is added to the memory cache;
	/// null means neither has the cover.
	/// </summary>
	public Texture2D GetPhoto(string filePath)
	{
		Texture2D tex = GetPhotoCache (filePath);
		

		
		if(tex != null)
			return tex;
		
    
		if (System.IO.File.Exists(filePath) ) 
		{

			// Dimensions were stored by SetPhoto as "width#height" under a per-path key; "512#512"
			// is the default when none was saved.
			string meas = PlayerPrefs.GetString("YLCG-mesures-"+filePath, "512#512");
			// "#"[0] is the char '#', which Split takes as its separator.
			string[] sizes = meas.Split("#"[0]);
			
			int Width = Utils.GetFromJson<int>(sizes[0]);
			int Height = Utils.GetFromJson<int>(sizes[1]);
			
			byte[] imageByteArray = System.IO.File.ReadAllBytes(filePath);
			Texture2D texture = new Texture2D(Width,Height );
			
			// LoadImage replaces the texture's contents and size with the decoded image, so the
			// stored size only sets the initial allocation.
			texture.LoadImage(imageByteArray);
			
			SetPhotoCache(filePath, texture);
			
			return texture;
		}
		else
		{
			return null;
		}
	}
	
	public void SetPhoto(string filePath, Texture2D tex)
	{
		SetPhoto (filePath, tex, true);
	}
	/// <summary>
	/// With persist true, the texture is written as JPG only if no file exists at the path, so an
	/// existing file is never overwritten. Its size is saved to PlayerPrefs for GetPhoto to read
	/// back.
	/// </summary>
	public void SetPhoto(string filePath, Texture2D tex, bool persist)
	{
		SetPhotoCache (filePath, tex);
		
		if (persist && !System.IO.File.Exists (filePath)) 
		{
			PlayerPrefs.SetString("YLCG-mesures-"+filePath, tex.width + "#" + tex.height);
			byte[] bytes = tex.EncodeToJPG();
			System.IO.File.WriteAllBytes(filePath, bytes);	
		}
	}
	
	/// <summary>
	/// Overwriting an existing path does not raise the count. Adding a 101st distinct path drops
	/// the path at the front of cacheQueue, bringing the cache back to 100.
	/// </summary>
	public void SetPhotoCache(string filePath, Texture2D tex)
	{
		photoCache[filePath] = tex;
		cacheQueue.Add (filePath);
		
		if(photoCache.Count>100)
		{
			string firstValue = cacheQueue[0];
			
			if(photoCache.ContainsKey(firstValue))
				photoCache.Remove( firstValue );
			
			cacheQueue.RemoveAt(0);
		}
		
	}
	
	public Texture2D GetPhotoCache(string filePath)
	{
		
		if(photoCache.ContainsKey(filePath))
		{
			// Moving a hit path to the end of cacheQueue makes recently read covers the last to be
			// evicted.
			cacheQueue.Remove(filePath);
			cacheQueue.Add(filePath);
			return photoCache[filePath];
		}
		
		return null;
	}

	/// <summary>
	/// Deletes the per-savegame folder under persistentDataPath/games, which holds the cover files
	/// for that savegame.
	/// </summary>
	public static void ClearSavegameDirectory(long idSavegame)
	{
		string photosPath = Application.persistentDataPath + "/games/" + idSavegame + "/";

		Utils.DeleteDirectory (photosPath);

	}

    /// <summary>
    /// Creates the games folder for the current savegame if needed. The file name is the MD5 of
    /// genre, name and id, so the same game always maps to the same JPG in its savegame's folder.
    /// </summary>
    public   string getCaratulaFileName(DAO.Gaming_game game)
    {
        if (!File.Exists(Application.persistentDataPath + "/games/" + Engine.GetSavegame() + "/"))
        {
            if (!File.Exists(Application.persistentDataPath + "/games/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/games/");
            }

            Directory.CreateDirectory(Application.persistentDataPath + "/games/" + Engine.GetSavegame() + "/");
            
        }

        return Application.persistentDataPath + "/games/" + game.Id_savegame + "/" + Utils.Md5Sum(game.Id_genre + "_"+game.Name + "_" + game.Id)+".jpg";
    }
}
