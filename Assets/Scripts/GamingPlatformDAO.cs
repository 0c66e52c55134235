/*
 * Queries the platform catalogue (gaming_platform) and the current save's platform ownership rows
 * (gaming_platforms_owned). It also derives free console space and retro lists, and looks up
 * platform sprites in AssetsLoader. The one-argument isGamingPlatformOwned keeps results in the
 * static owned_platforms dictionary. PurchaseConsole and SellConsole write that dictionary,
 * setPlatformOwnedState updates keys already in it, and ResetPlatforms drops it so the next lookup
 * reads the database again. Purchases go in as Delivering through PurchaseConsole, or as Purchased
 * through PurchaseConsoleImmeadiate. SetConsoleCompleted later moves a Delivered platform to
 * Purchased.
 */
using UnityEngine;
using System.Collections.Generic;


public static class GamingPlatformDAO
{
    //Platform ids in database -> need to be changed if more platforms are added or they are reordered
    public enum GamingPlatform
    {
        /// <summary>
        /// Platform ids are cast straight to this enum. PC's value 32 is also written literally in
        /// SetActive's SQL, so both must change together.
        /// </summary>
        None = 0,
        MobileB1G1 = 1,
        MobileB2G1 = 2,
        TabletB1G1 = 3,
        TabletB2G1 = 4,
        MobileB1G2 = 5,
        MobileB2G2 = 6,
        TabletB1G2 = 7,
        TabletB2G2 = 8,
        PortableConsoleB1G1 = 9,
        PortableConsoleB1G2 = 10,
        PortableConsoleB1G3 = 11,
        PortableConsoleB1G4 = 12,
        PortableConsoleB2G1 = 13,
        PortableConsoleB2G2 = 14,
        PortableConsoleB2G3 = 15,
        PortableConsoleB2G4 = 16,
        ConsoleB1G1 = 17,
        ConsoleB1G2 = 18,
        ConsoleB1G3 = 19,
        ConsoleB1G4 = 20,
        ConsoleB1G5 = 21,
        ConsoleB2G1 = 22,
        ConsoleB2G2 = 23,
        ConsoleB2G3 = 24,
        ConsoleB2G4 = 25,
        ConsoleB2G5 = 26,
        ConsoleB3G1 = 27,
        ConsoleB3G2 = 28,
        ConsoleB3G3 = 29,
        ConsoleB3G4 = 30,
        ConsoleB3G5 = 31,
        PC = 32,
    }

    /// <summary>
    /// Maps platform id to purchase state. It is null until the first isGamingPlatformOwned call
    /// and is not keyed by savegame, so entries reflect the save that was current when they were
    /// read.
    /// </summary>
    static Dictionary<int, StoreDAO.PuchaseState> owned_platforms = null;
    public static void ResetPlatforms()
    {
        // The next cached lookup recreates the dictionary and refills it from the database.
        owned_platforms = null;
    }
    //Para el store
    public static DAO.Gaming_platforms GetAllPlatforms() 
	{ 
		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms();
		platforms.GetAll (); 

		return platforms;
	}

	//Para savegame
	public static DAO.Gaming_platforms_owneds GetPlatformsOwned(StoreDAO.PuchaseState state)
	{
		

		DAO.Gaming_platforms_owneds platformOwned = new DAO.Gaming_platforms_owneds();
        // Returns all of the save's ownership rows in the given state, across every group.
        platformOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0} and purchasestate={1}", Engine.GetSavegame(), (int)state);
		return platformOwned;
	}

	//Devuelve las plataformas compradas
	public static DAO.Gaming_platforms GetPlatformsFromOwned()
	{
		DAO.Gaming_platforms_owneds platformOwneds = GetPlatformsOwned ();

		// The "-1" seed keeps the IN list from ever being empty. Owning ids 3 and 17 gives
		// "-1,3,17", and owning nothing gives just "-1". Rows in any purchase state are included.
		string ids = "-1";

		foreach (DAO.Gaming_platforms_owned platformOwned in platformOwneds) 
		{
			ids += "," + platformOwned.Id_platform;
		}

		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms();
		platforms.GetBySqlStatement("select * from gaming_platform where id in("+ids+");");
		return platforms;
	}

	//Devuelve el espacio libre de consolas
	public static int FreeConsolesSpace()
	{
		DAO.Gaming_platforms_owneds platformsOwned = GetPlatformsOwned ();
		// Starts from every owned row, then drops the ones that take no console space.
		int max = platformsOwned.Count;
		foreach(DAO.Gaming_platforms_owned platformOwned in platformsOwned)
		{
			DAO.Gaming_platform gp = new DAO.Gaming_platform(platformOwned.Id_platform);

			// Only the four Mobile ids and PC are skipped. Tablets and portable consoles still
			// count.
			if(IsMobilePlatform(gp) || (GamingPlatform)gp.Id == GamingPlatform.PC)
			{
				max--;
			}

		}



		// For example, house 0 has 2 slots. Owning MobileB1G1, PC and ConsoleB1G1 gives max = 3 -
		// 2 = 1, so one slot is free.
		return HouseData.consolesSpace[Game.instance.GetEngine().current_house] - max;

	}

	//Devuelve si la console es portatil
	public static bool IsMobilePlatform(DAO.Gaming_platform platform)
	{
		GamingPlatform g = (GamingPlatform)platform.Id;

		// Only the four Mobile enum values match. Tablet and PortableConsole values return false.
		return  g == GamingPlatform.MobileB1G1 || 
				g == GamingPlatform.MobileB2G1 || 
				g == GamingPlatform.MobileB1G2 || 
				g == GamingPlatform.MobileB2G2;
	}



	public static DAO.Gaming_platforms_owneds GetPlatformsOwned()
	{
		
		DAO.Gaming_platforms_owneds platformOwned = new DAO.Gaming_platforms_owneds();
        // Returns every state, including Delivering and Delivered rows.
        platformOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0};", Engine.GetSavegame());
		return platformOwned;
	}

	//Devuelve todas las platafomras retro de la base de datos
	public static DAO.Gaming_platforms GetAllRetros()
	{
		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms();
		// A negative retire_date is what marks a platform as retro in these queries.
		platforms.GetBySqlStatement ("SELECT * FROM gaming_platform WHERE retire_date < 0");
		return platforms;
	}


	//Devuelve todas las plataformas retro que no esten compradas
	public static DAO.Gaming_platforms GetRetroNotOwned()
	{
		DAO.Gaming_platforms_owneds platformOwneds = GetPlatformsOwned ();

		// Same "-1" seed as in GetPlatformsFromOwned, so NOT IN always has a list. Platforms owned
		// in any state are excluded.
		string ids = "-1";

		foreach (DAO.Gaming_platforms_owned platformOwned in platformOwneds) 
		{
			ids += "," + platformOwned.Id_platform;
		}

		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms();
		platforms.GetBySqlStatement ("SELECT * FROM gaming_platform WHERE retire_date < 0 AND id NOT IN ("+ids+");");
		return platforms;
	}

	//Devuelve todas las platafomras retro que esten compradas
	public static DAO.Gaming_platforms GetRetroOwned()
	{
		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms();
        // Uses a subquery in place of the id list, again with no purchase state filter.
        platforms.GetBySqlStatement("SELECT * FROM gaming_platform WHERE retire_date < 0 AND id IN (select id_platform from gaming_platforms_owned where id_savegame={0});", Engine.GetSavegame());
		return platforms;
	}

	public static void SetActive(GamingPlatform platform, int group)
	{
		// First clears active for every row of this group except PC. The second statement then
		// sets the chosen platform active, and PC active in any group. Because clearing runs
		// first, the chosen row ends at 1.
		DAO.SQL.ExecuteNonQuery("update gaming_platforms_owned set active=0 where id_savegame={0} and id_group={1} and id_platform!=32;",Engine.GetSavegame(),group);
        DAO.SQL.ExecuteNonQuery("update gaming_platforms_owned set active=1 where id_savegame={0} and ( (id_group={1} and id_platform={2}) or id_platform=32 );",
			Engine.GetSavegame(),group,(long)platform);
	}

	//Devuelve una plataforma aleatoria del state que reciba
	public static DAO.Gaming_platforms_owned GetRandomPlatformsOwned(StoreDAO.PuchaseState state)
	{

		DAO.Gaming_platforms_owneds platformOwned = new DAO.Gaming_platforms_owneds();
        // The database shuffles the matching rows and keeps one. The result is null when none
        // match.
        platformOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0} and purchasestate={1} order by random() limit 1", Engine.GetSavegame(), (int)state);
	
		if (platformOwned.Count > 0) {
			return platformOwned[0];
		}

		return null;
	}

	//Returns the record from the gaming_platforms_owned
	public static DAO.Gaming_platforms_owned GetPlatformOwned(GamingPlatform platform)
	{
		
		DAO.Gaming_platforms_owneds platformOwned = new DAO.Gaming_platforms_owneds();
        // Returns null when the save has no row for this platform.
        platformOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0} and id_platform={1} limit 1", Engine.GetSavegame(),(int)platform);
		
		if (platformOwned.Count > 0) {
			return platformOwned[0];
		}
		
		return null;
	}


	public static StoreDAO.PuchaseState isGamingPlatformOwned(int platform)
	{
        // The dictionary is created lazily. Once an id is cached, its value is returned without a
        // query.
        if (owned_platforms == null)
        {
            owned_platforms = new Dictionary<int, StoreDAO.PuchaseState>();
        }
        if (owned_platforms.ContainsKey(platform))
        {
            return owned_platforms[platform];
        }

		DAO.Gaming_platforms_owneds platformOwned = new DAO.Gaming_platforms_owneds();
        platformOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0} and id_platform={1}", Engine.GetSavegame(), platform);

		if (platformOwned.Count <= 0) {
            // NotOwned results are cached too, so a later lookup does not query again.
            owned_platforms.Add(platform, StoreDAO.PuchaseState.NotOwned);
			return StoreDAO.PuchaseState.NotOwned;
		}
        // Add cannot collide here because the key was checked just above. Only the first row's
        // state is used.
        owned_platforms.Add(platform, (StoreDAO.PuchaseState)((DAO.Gaming_platforms_owned)platformOwned[0]).Purchasestate);
		return (StoreDAO.PuchaseState)((DAO.Gaming_platforms_owned)platformOwned[0]).Purchasestate;
	}


	public static StoreDAO.PuchaseState isGamingPlatformOwned(int platform, int group)
	{
		
		// This overload always queries the database, matches the group too, and never touches the
		// cache.
		DAO.Gaming_platforms_owneds platformOwned = new DAO.Gaming_platforms_owneds();
        platformOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0} and id_platform={1} and id_group={2}", Engine.GetSavegame(), platform, group);
		
		if (platformOwned.Count <= 0) {
			return StoreDAO.PuchaseState.NotOwned;
		}
		return (StoreDAO.PuchaseState)((DAO.Gaming_platforms_owned)platformOwned[0]).Purchasestate;
	}


	//Compra una consola que no este ya comprada al azar
	public static void PurchaseConsoleRandomNotOwned()
	{
		//Cogemos las plataformas del store
		DAO.Gaming_platforms allPlatforms = new DAO.Gaming_platforms ();
		// Loads the whole catalogue, including platforms not yet announced or released.
		allPlatforms.GetAll ();

		DAO.Gaming_platforms_owneds platformsOwned = new DAO.Gaming_platforms_owneds ();
		platformsOwned.GetBySqlStatement("select * from gaming_platforms_owned where id_savegame={0};", Engine.GetSavegame());

		//Generamos una lista con las consolas disponibles a comprar
		List<DAO.Gaming_platform> listNotOwned = new List<DAO.Gaming_platform> ();

		// Owned rows of the current save are loaded, so only a platform owned in this save is
		// treated as owned here.
		for (int i = 0; i < allPlatforms.Count; i++) {
		
			//Cojemos lo que hemos comrpado de cada una
			DAO.Gaming_platforms_owned platformOwned = platformsOwned.Find (delegate (DAO.Gaming_platforms_owned p) {
				// The delegate runs inside the same iteration, so it sees the current i.
				return p.Id_platform == allPlatforms[i].Id;
			});

			if (platformOwned == null) {
				listNotOwned.Add (allPlatforms [i]);
			}
		}
		//Si no ha conseguido todas, compramos una al azar
		if (listNotOwned.Count > 0) {
			// UnityEngine.Random.Range with ints excludes the upper bound, giving an index from 0
			// to Count - 1.
			DAO.Gaming_platform gp = listNotOwned[Random.Range(0, listNotOwned.Count)];
			// Buys in group 0 through PurchaseConsole, so the row starts as Delivering. When every
			// platform is owned, nothing happens.
			PurchaseConsole ((int)gp.Id, 0);
		}

	}

	
	public static void SellConsole(int platform)
	{
		DAO.Gaming_platforms_owned g = GetPlatformOwned ((GamingPlatform)platform);
		g.Delete ();
        if (owned_platforms != null)
        {
            // Indexer assignment adds or replaces the entry, so the cached state becomes NotOwned
            // either way.
            owned_platforms[platform] = StoreDAO.PuchaseState.NotOwned;
        }
	}

	public static void PurchaseConsole(int platform, int group)
	{
        // The ownership check goes through the cache, which also creates the dictionary. An
        // already owned platform is left as it is.
        if (isGamingPlatformOwned(platform) == StoreDAO.PuchaseState.NotOwned)
		{
			DAO.Gaming_platforms_owned newGameOwned = new DAO.Gaming_platforms_owned ();
			
			newGameOwned.Id_savegame = Engine.GetSavegame();
			newGameOwned.Purchasestate = (long)StoreDAO.PuchaseState.Delivering;
			newGameOwned.Id_platform = platform;
			newGameOwned.Id_group = group;
			newGameOwned.Save ();
			if (owned_platforms != null)
			{
				// Caching Delivering lets the next lookup skip the database.
				owned_platforms[platform] = StoreDAO.PuchaseState.Delivering;
			}
		}

	}
	public static void PurchaseConsoleImmeadiate(int platform, int group)
	{
		
		// Inserts a Purchased row directly, skipping the delivery states. It checks for no
		// existing row and leaves owned_platforms unchanged.
		DAO.Gaming_platforms_owned newGameOwned = new DAO.Gaming_platforms_owned ();
		
		newGameOwned.Id_savegame = Engine.GetSavegame();
		newGameOwned.Purchasestate = (long)StoreDAO.PuchaseState.Purchased;
		newGameOwned.Id_platform = platform;
		newGameOwned.Id_group = group;

        if (platform == (int)GamingPlatform.PC)
        {
            // Only the PC starts active.
            newGameOwned.Active = 1;
        }
		
		newGameOwned.Save ();
	

	}


	public static void setPlatformOwnedState(int id_platform,StoreDAO.PuchaseState state)
	{
        Debug.Log("setting state =  " + id_platform + " " + state);
        // Only ids already cached are updated. An uncached id stays out, so its next lookup reads
        // the new value from the database.
        if (owned_platforms != null && owned_platforms.ContainsKey(id_platform))
        {
            owned_platforms[id_platform] = state;
        }
		// The update covers this platform's rows in every group of the save.
		DAO.SQL.ExecuteNonQuery ("update gaming_platforms_owned set purchasestate={0} where id_savegame={1} and id_platform={2}",(int)state, Engine.GetSavegame(), id_platform);
	}

	public static void SetConsoleCompleted(int platform, int group)
	{
		StoreDAO.PuchaseState state =  isGamingPlatformOwned (platform);

		// Only Delivered moves to Purchased. Any other state is left unchanged.
		if (state == StoreDAO.PuchaseState.Delivered)
		{
			setPlatformOwnedState(platform,StoreDAO.PuchaseState.Purchased);
		}
	}

	//Imagen de la plataforma
	public static Sprite GetPlatformImage(DAO.Gaming_platform platform)
	{
		// Sprites are keyed by "Store/" plus the platform's Image column. The result is null when
		// that key is not loaded.
		if (AssetsLoader.images.ContainsKey ("Store/"+platform.Image)) {
			return AssetsLoader.images["Store/"+platform.Image].sprite;
		}
		return null;
	}


	//Logo
	static Dictionary<string, Sprite> consoleLogoSprites = null;
	
	public static string GetConsoleEnumName(long consoleEnum)
	{
		// An id with no enum member gives its number as text. For example, 33 gives "33".
		GamingPlatform platform = (GamingPlatform)(int)consoleEnum;
		
		return platform.ToString();
	}
	public static Sprite GetConsoleLogo(long consoleEnum)
	{
		// The key is "LogosConsolas/" plus the enum name. For example, 32 looks up
		// "LogosConsolas/PC".
		GamingPlatform platform = (GamingPlatform)(int)consoleEnum;
		
		if (AssetsLoader.images.ContainsKey ("LogosConsolas/"+platform.ToString())) {
			return AssetsLoader.images["LogosConsolas/"+platform.ToString()].sprite;
		}
		return null;
	}
	//Devuelve la plataforma cuya anuncio está mas proxima respecto de hoy
		public static DAO.Gaming_platform GetNextPlatformPresentation()
	{
		DAO.Gaming_platform platform = null;


		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms ();
		// Keeps platforms announced more than seven days after today. On day 100, an anounce_date
		// of 108 passes (101 > 100) and 107 does not. The earliest comes first, and the result is
		// null when there is none.
		platforms.GetBySqlStatement("select * from gaming_platform where anounce_date-7>{0} order by anounce_date asc", Game.instance.GetEngine().current_day);

		if (platforms.Count > 0) {
			
		platform = platforms [0];
				
		} 
		return platform;
		}
	

	//Devuelve la plataforma seleccionada por id

	public static DAO.Gaming_platform GetPlatformById(long _id){
		DAO.Gaming_platforms platforms = new DAO.Gaming_platforms();
		// The id is sent quoted as text, and the first match is returned.
		platforms.GetBySqlStatement("select * from gaming_platform where id = '{0}'" ,_id);
		if (platforms.Count > 0)
			return platforms[0];
		return null;
	}

}
