/*
 * Manages the game catalogue stored in SQL tables: it seeds a savegame's library, answers queries
 * for active, upcoming, owned and unowned games and platforms, and advances trending and
 * retirement each update. The library is built by createLibrary in this order: default games are
 * copied first, then launch games for platforms active on day 0, and finally one game on platform
 * 32 is ensured and marked purchased. Update then runs console announce, launch and retire checks,
 * game trending and retirement, and new-game generation, in that order. GenerateNewRandomgame is
 * the single factory for random games. Static state shared across calls is the price alternation
 * flag and the lazily loaded genre sprite cache.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic; // Dictionary
using DAO;

public class GamingGameLibraryDAO 
{
	/// <summary>
	/// Alternation flag for console game prices. It is static, so it is shared by every platform
	/// and savegame, and it flips after each console price pick.
	/// </summary>
	private static bool lastGameCheap = false;
	/// <summary>
	/// Price tables indexed at random by GenerateNewRandomgame. The console table is split into a
	/// low band and a high band by the alternation in that method.
	/// </summary>
	public static float[] prices_console = new float[]{ 12.99f, 24.99f, 34.99f, 49.99f, 59.99f };
	public static float[] prices_mobile = new float[]{ 0.99f, 1.99f, 2.99f, 5.99f, 10.99f };
	public static int[] MAX_VIDEO_TYPE = {4, 1, 1, 2, 3};
	private const float GameLaunchDelay = 5.0f; // 5 days before launch
	/// <summary>
	/// Lookback window in days used by GenerateNewGames. A game retired less than this many days
	/// ago still counts toward a platform's recent-game total.
	/// </summary>
	private const float game_default_life = 7.0f;
	private const int max_starting_games_per_platform = 3;
	private const int min_games_per_platform = 2;
	
	public enum GamingGameGenre
	{
		Action = 1,			// For any gaming, there must be a "gaming_genre" with id 1 ACTION
		Adventure = 2,		// For any gaming, there must be a "gaming_genre" with id 2 ADVENTURE
		RPG = 3,			// For any gaming, there must be a "gaming_genre" with id 3 RPG
		Simulation = 4,		// For any gaming, there must be a "gaming_genre" with id 4 SIMULATION
		Sports = 5,			// For any gaming, there must be a "gaming_genre" with id 5 SPORTS
		Strategy = 6,		// For any gaming, there must be a "gaming_genre" with id 6 STRATEGY
		Platforms = 7,		// For any gaming, there must be a "gaming_genre" with id 7 PLATFORMS
		Sandbox = 8,		// For any gaming, there must be a "gaming_genre" with id 8 SANDBOX
		Racing = 9,			// For any gaming, there must be a "gaming_genre" with id 9 RACING
		GraphicalAdventure = 10,// For any gaming, there must be a "gaming_genre" with id 10 GRAPHICAL ADVENTURE
		Casual = 11,		// For any gaming, there must be a "gaming_genre" with id 11 CASUAL
		Puzzle = 12,		// For any gaming, there must be a "gaming_genre" with id 12 PUZZLE
		GamingPlatform = 13	// For any gaming, there must be a "gaming_genre" with id 13 GAMING PLATFORM
	}
	
	/// <summary>
	/// Chosen ordering for the filtered GetActiveGames. None adds no ORDER BY, Score sorts by
	/// rating descending and Trending sorts by trending_current descending.
	/// </summary>
	public enum ESortBy{
		None,
		Score ,
		Trending 
	}
	
	/// <summary>
	/// Lazily filled by GetGenereSprite and keyed by sprite asset name; it stays null until the
	/// first lookup.
	/// </summary>
	static Dictionary<string, Sprite> genereSprites;
	/// <summary>
	/// Genre excluded from random game generation: both GenerateNewGames and GenerateConsoleGames
	/// query gaming_genre with id != 13.
	/// </summary>
	public const  int IdGamingPlatformGenre = 13;
	/// <summary>
	/// Must run after the savegame exists, because every generated row is tagged with it. If no
	/// game active today is on platform 32, one random game is created on that platform and marked
	/// purchased; otherwise the first active one found is marked purchased.
	/// </summary>
	public static void createLibrary(Engine eng, int savegame)
	{
		GenerateDefaultGames(savegame);
		GenerateLaunchGames(savegame);
		bool giveLuigiNotebook = true;
		Gaming_games games = GamingGameLibraryDAO.GetActiveGames(Game.instance.GetEngine().current_day,Engine.GetSavegame());
		foreach(Gaming_game game in games){
			if(game.Id_platform == 32){
				GamingGamesOwnedDAO.AddPurchasedGame((int)game.Id, StoreDAO.PuchaseState.Purchased);
				giveLuigiNotebook = false;
				break;
			}
		}
		if(giveLuigiNotebook){
			Gaming_genres genres = new Gaming_genres();
			// Unlike the other genre queries, this one has no id filter, so genre 13 can be picked
			// here.
			genres.GetBySqlStatement("select * from gaming_genre order by random() limit 1;");
			Gaming_platform notebook = new Gaming_platform(32);
			Gaming_game pregame = GenerateNewRandomgame(notebook, Game.instance.GetEngine().current_day, genres,  Engine.GetSavegame(), false);
			GamingGamesOwnedDAO.AddPurchasedGame((int)pregame.Id, StoreDAO.PuchaseState.Purchased);
		}
	}
	
	/// <summary>
	/// Scales a platform's base Traction by where current_date falls in its life. Before launch it
	/// returns 0.8x and after retirement 0.5x; between the two it interpolates linearly from 0.8x
	/// at launch to 1.0x at retire.
	/// </summary>
	public static float getTimelyTraction(Gaming_platform console, float current_date)
	{
		float BEFORE_ANOUNCMENT = 0.8f;
		float AFTER_RETIREMENT  = 0.5f;
		float LAUNCH_ZENIT      = 1.0f;
		float duration = console.Retire_date - console.Launch_date;
		if(current_date > console.Retire_date)
			return AFTER_RETIREMENT * console.Traction;
		if(current_date < console.Launch_date)
			return BEFORE_ANOUNCMENT * console.Traction;
		
		float time_passed = current_date - console.Launch_date;
		// For example, launch 0, retire 1000 and date 500 give time_percent 0.5, so Lerp(0.8, 1,
		// 0.5) = 0.9 and the result is 0.9 * Traction.
		float time_percent = time_passed/duration;
		if(time_percent > LAUNCH_ZENIT)
			return console.Traction * Mathf.Lerp (1,AFTER_RETIREMENT , (time_percent - LAUNCH_ZENIT)/(1 - LAUNCH_ZENIT));
		return console.Traction * Mathf.Lerp (BEFORE_ANOUNCMENT,1 , time_percent/LAUNCH_ZENIT);
	}
	
	/// <summary>
	/// Lowers the list price in whole-year steps, so across the full lifespan the price falls by
	/// about half. drop_per_year is truncated to an int before it is multiplied by the number of
	/// whole years elapsed.
	/// </summary>
	public static float GetConsolePrice(Gaming_platform cons, float current_date)
	{
		float time_span = cons.Retire_date - cons.Launch_date;
		float time_span_years = time_span/365;
		float drop_per_year = cons.Price * 0.5f / time_span_years;
		// For example, price 400 with a 1825-day life is 5 years, so the drop is 400 * 0.5 / 5 =
		// 40 per year. On day 800 the whole years are 800 / 365 = 2, giving 400 - 80 = 320.
		float price = cons.Price - ((int)drop_per_year*((int)(current_date - cons.Launch_date)/365));
		return price;
	}
	
	/// <summary>
	/// Returns the platforms whose launch-to-retire window contains current_date, excluding names
	/// starting with "Mobile". Traction and Price are rewritten on the returned objects.
	/// </summary>
	public static Gaming_platforms GetActivePlatforms(float current_date)
	{
		Gaming_platforms plats = new Gaming_platforms ();		
		plats.GetBySqlStatement ("select * from gaming_platform where launch_date<={0} and retire_date>={1} and name not like 'Mobile%';", new object[] {current_date, current_date});
		
		float total_traction = 0;
		
		foreach(Gaming_platform plat in plats)
		{
			plat.Traction = getTimelyTraction(plat,current_date);
			
			total_traction += plat.Traction;
			
			float time_span = plat.Retire_date - plat.Launch_date;
			float time_span_years = time_span/365;
			float drop_per_year = plat.Price * 0.5f / time_span_years;
			// Price is replaced by the date-adjusted value from GetConsolePrice.
			plat.Price = GetConsolePrice(plat, current_date);
		}
		
		// Normalizes traction so the values across the returned set sum to 1. For example, timely
		// tractions 30 and 10 become 0.75 and 0.25. When the total is 0 the raw values are kept,
		// which avoids dividing by zero.
		if(total_traction > 0)
		{
			foreach(Gaming_platform plat in plats)
			{
				plat.Traction /= total_traction;
			}
		}
		return plats;
	}
	
	/// <summary>
	/// Same as GetActivePlatforms, except names starting with "Tablet" are excluded as well.
	/// </summary>
	public static Gaming_platforms GetActiveConsoles(float current_date)
	{
		Gaming_platforms plats = new Gaming_platforms ();		
		plats.GetBySqlStatement ("select * from gaming_platform where launch_date<={0} and retire_date>={1} and name not like 'Mobile%' and name not like 'Tablet%';", new object[] {current_date, current_date});
		
		
		float total_traction = 0;
		
		foreach(Gaming_platform plat in plats)
		{
			plat.Traction = getTimelyTraction(plat,current_date);
			
			total_traction += plat.Traction;
			
			float time_span = plat.Retire_date - plat.Launch_date;
			float time_span_years = time_span/365;
			float drop_per_year = plat.Price * 0.5f / time_span_years;
			plat.Price = GetConsolePrice(plat, current_date);
		}
		
		if(total_traction > 0)
		{
			foreach(Gaming_platform plat in plats)
			{
				plat.Traction /= total_traction;
			}
		}
		return plats;
	}
	
	/// <summary>
	/// Unlike the other platform queries, this one applies no date filter: every platform whose
	/// name starts with "Mobile" is loaded, and then some ids are removed.
	/// </summary>
	public static Gaming_platforms GetActiveMobiles(float current_date)
	{
		Gaming_platforms plats = new Gaming_platforms ();		
		plats.GetBySqlStatement("select * from gaming_platform where name like 'Mobile%';");
		
		/*NBN3IG-132840 - 2016-11-15 | Ocultar consolas retro domesticas y movil en el catalogo hasta q no sean adquiridas*/	
		int i=0;
		// The index advances only when nothing was removed, because RemoveAt shifts the next
		// element into slot i. Ids 2, 6 and 5 stay hidden until their narrative step is completed.
		while(i<plats.Count){
			bool consola=true;
			if (plats[i].Id == 2){
				if(!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa2_EventoblackBerryFin)){
					plats.RemoveAt(i);
					consola = false;
				}
			}else if(plats[i].Id == 6){
				if(!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa4_Presentacion)){
					plats.RemoveAt(i);
					consola = false;
				}
			}else if(plats[i].Id == 5){
				if(!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa5_Presentacion)){
					plats.RemoveAt(i);
					consola = false;
				}
			}
			if(consola)          
				i++;
		}
		//NBN3IG-132840 - 2016-11-15 | Ocultar consolas retro domesticas y movil en el catalogo hasta q no sean adquiridas
		
		float total_traction = 0;
		
		foreach(Gaming_platform plat in plats)
		{
			plat.Traction = getTimelyTraction(plat,current_date);
			
			total_traction += plat.Traction;
			
			float time_span = plat.Retire_date - plat.Launch_date;
			float time_span_years = time_span/365;
			float drop_per_year = plat.Price * 0.5f / time_span_years;
			plat.Price = GetConsolePrice(plat, current_date);
		}
		
		if(total_traction > 0)
		{
			foreach(Gaming_platform plat in plats)
			{
				plat.Traction /= total_traction;
			}
		}
		return plats;
	}
	
	/// <summary>
	/// Same pipeline as GetActivePlatforms, restricted to platforms whose names start with
	/// "Tablet".
	/// </summary>
	public static Gaming_platforms GetActiveTablets(float current_date)
	{
		Gaming_platforms plats = new Gaming_platforms ();		
		plats.GetBySqlStatement ("select * from gaming_platform where launch_date<={0} and retire_date>={1} and name like 'Tablet%';", new object[] {current_date, current_date});
		
		
		float total_traction = 0;
		
		foreach(Gaming_platform plat in plats)
		{
			plat.Traction = getTimelyTraction(plat,current_date);
			
			total_traction += plat.Traction;
			
			float time_span = plat.Retire_date - plat.Launch_date;
			float time_span_years = time_span/365;
			float drop_per_year = plat.Price * 0.5f / time_span_years;
			plat.Price = GetConsolePrice(plat, current_date);
		}
		
		if(total_traction > 0)
		{
			foreach(Gaming_platform plat in plats)
			{
				plat.Traction /= total_traction;
			}
		}
		return plats;
	}
	
	
	/// <summary>
	/// A game counts as active when launch_date &lt;= date &lt;= retire_date, both ends inclusive.
	/// </summary>
	public static Gaming_games GetActiveGames(float current_date, int savegame)
	{
		Gaming_games games = new Gaming_games ();
		games.GetBySqlStatement ("select * from gaming_game where launch_date<={0} and retire_date>={1} and id_savegame={2};", new object[] {current_date, current_date, savegame});
		return games;
	}
	//NBN3IG-132840
	// devuelvo los juegos anunciados q saldrán proximamente
	public static Gaming_games GetNextLaunchGames()
	{
		Gaming_games games = new Gaming_games ();
		games.GetBySqlStatement ("select * from gaming_game where launch_date>={0} and id_savegame={1};", new object[] { Engine.Get().current_day, Engine.GetSavegame()});
		return games;
	}
	
	/// <summary>
	/// Builds comma-separated id lists from the enum values; for example, Action and RPG give
	/// "1,3". An empty array adds no filter at all rather than matching nothing.
	/// </summary>
	public static Gaming_games GetActiveGames(float current_date, int savegame, ESortBy sort, GamingGameGenre[] genere, GamingPlatformDAO.GamingPlatform[] platform)
	{
		Gaming_games games = new Gaming_games ();
		string gene = string.Empty;
		foreach (GamingGameGenre genre in genere) {
			if(gene == string.Empty)
				gene += (int)genre;
			else
				gene += "," + (int)genre;
		}
		string platf = string.Empty;
		foreach(GamingPlatformDAO.GamingPlatform platftm in platform){
			if(platf == string.Empty)
				platf += (int)platftm;
			else
				platf += "," + (int)platftm;
		}
		string statement ;
		
		if(genere.Length == 0 && platform.Length == 0){
			// InvariantCulture keeps the float dates formatted with a '.' decimal point whatever
			// the device locale, so the SQL parses.
			statement =String.Format(System.Globalization.CultureInfo.InvariantCulture, "select * from gaming_game where launch_date<={0} and retire_date>={1} and id_savegame={2}",current_date, current_date,savegame); 
		}else if(genere.Length == 0 && platform.Length > 0){
			statement =String.Format(System.Globalization.CultureInfo.InvariantCulture, "select * from gaming_game where launch_date<={0} and retire_date>={1} and id_savegame={2} and id_platform in ({3})",current_date, current_date,savegame, platf); 
		}else if(genere.Length > 0 && platform.Length == 0){
			statement =String.Format(System.Globalization.CultureInfo.InvariantCulture, "select * from gaming_game where launch_date<={0} and retire_date>={1} and id_savegame={2} and id_genre in ({3})",current_date, current_date,savegame, gene); 
		}else{
			statement =String.Format(System.Globalization.CultureInfo.InvariantCulture, "select * from gaming_game where launch_date<={0} and retire_date>={1} and id_savegame={2} and id_genre in ({3}) and id_platform in ({4})",current_date, current_date,savegame, gene, platf); 
		}
		// Any other ESortBy value would leave the statement without a terminating ';'.
		if(sort == ESortBy.None){
			statement += ";";
		}else if(sort == ESortBy.Score){
			statement += " order by rating desc;";
		}else if(sort == ESortBy.Trending){
			statement += " order by trending_current desc;";
		}
		games.GetBySqlStatement (statement);
		return games; 
	}
	
	/// <summary>
	/// Copies every default game row into the given savegame, skipping those on mobile platforms.
	/// Sales start at 0, and trending_current starts at the default's Trending_start.
	/// </summary>
	private static void GenerateDefaultGames(int savegame)
	{
		//CHECK GAMES FOR DEFAULT
		Gaming_game_defaults  game_defaults = new Gaming_game_defaults();
		game_defaults.GetAll ();
		
		foreach(Gaming_game_default game_default in game_defaults)
		{
			Gaming_game game = new Gaming_game();
			Gaming_platform def_platform = new Gaming_platform( (long)game_default.Id_platform);
			if(GamingPlatformDAO.IsMobilePlatform(def_platform)){
				continue;
			}
			
			game.Name = game_default.Name;
			game.Id_genre = game_default.Id_genre;
			game.Id_platform = game_default.Id_platform;
			game.State = 0;
			game.Anounce_date = game_default.Anounce_date;
			game.Launch_date = game_default.Launch_date;
			game.Retire_date = game_default.Retire_date;
			
			game.Hype = game_default.Hype;
			game.Rating = game_default.Rating;
			game.Trending_start = game_default.Trending_start;
			game.Trending_grow= game_default.Trending_grow;
			game.Trending_date_change = game_default.Trending_date_change;
			game.Trending_decrease = game_default.Trending_decrease;
			game.Trending_current = game_default.Trending_start;
			game.Sales = 0;
			game.Price = game_default.Price;
			game.Id_savegame = savegame;
			// Links the copy back to its default row, which GetGameForDefaultID looks up.
			game.Id_default = game_default.Id;
			game.Save();
		}
	}
	
	/// <summary>
	/// Uses day 0 as the date, so only platforms already launched and not yet retired at the start
	/// get games.
	/// </summary>
	private static void GenerateLaunchGames(int savegame)
	{
		Gaming_platforms plats = GetActivePlatforms(0);
		foreach(Gaming_platform plat in plats)
		{
			// Generating at day -7 with the 5-day GameLaunchDelay puts launch at day -2, so these
			// games are already out on day 0. Passing true also suppresses the hype notification.
			GenerateConsoleGames(plat, -7f, savegame);
		}
	}
	
	public static Gaming_game GetGameForID(long id)
	{
		return new Gaming_game (id);
	}
	
	/// <summary>
	/// Searches only the current engine savegame and returns null when there is no match. With
	/// several matches, the first row returned wins.
	/// </summary>
	public static Gaming_game GetGameForDefaultID(long id)
	{
		Gaming_games games = new Gaming_games ();
		// This matches the game whose id_default equals id.
		games.GetBySqlStatement ("select * from gaming_game where id_default={0} and id_savegame={1};", new object[] {id, Engine.GetSavegame() });
		if(games.Count < 1)
			return null;
		return games[0];
	}
	
	/// <summary>
	/// Consoles go first so that platforms announced today receive their games and retired
	/// platforms' games get closed. Only after that do trending updates and the new-game quota see
	/// the result.
	/// </summary>
	public static void Update(float current_date, int day, int savegame, float delta_time)
	{	
		UpdateConsoles(day, current_date, savegame);
		UpdateGames(current_date, delta_time, savegame);
		GenerateNewGames(current_date, savegame);
	}
	
	/// <summary>
	/// Tops up each non-mobile platform with at most one new game per call whenever its count of
	/// recent popular games falls below a randomized minimum.
	/// </summary>
	private static void GenerateNewGames(float current_date, int savegame)
	{
		Gaming_genres genres = new Gaming_genres ();		
		genres.GetBySqlStatement ("select * from gaming_genre where id!=" + IdGamingPlatformGenre + ";");
		
		Gaming_platforms plats = GetActivePlatforms(current_date);
		
		//NBN3IG-132840 - 2016-11-15 | Ocultar consolas retro domesticas y movil en el catalogo hasta q no sean adquiridas
		// debemos comprobar q las consolas retro q nos han regalado tengan tb juegos nuevos, se generan juegos para el library, pero no para el catalog y por eso no aparecen en el campo de juegos
		Gaming_platforms retro = GamingPlatformDAO.GetRetroOwned ();
		plats.AddRange (retro);
		//NBN3IG-132840
		
		foreach(Gaming_platform plat in plats)
		{
			if(GamingPlatformDAO.IsMobilePlatform(plat))
				continue;
			
			Gaming_games check_lunch = new Gaming_games();
			// The count is aliased as id so it can be read through the Gaming_game Id property of
			// the single result row. Only games with trending above 30 that launched and are
			// active or retired within the last game_default_life days are counted.
			check_lunch.GetBySqlStatement ("select count(*) as id from gaming_game where id_savegame={0} and launch_date<={1} and retire_date>{2} and id_platform={3} and trending_current>30",
				new object[] {savegame, current_date, current_date-game_default_life, plat.Id});
			// Unity's Random.Range(0,3) for ints yields 0 to 2. In house 1, for example, the
			// minimum is 3 to 5.
			int min_games_this_console = 2 + UnityEngine.Random.Range(0,3)+ Engine.Get().current_house;
			if(check_lunch[0].Id < (long)min_games_this_console)
			{
				// Adding one game per update means a platform far below its minimum fills up over
				// several updates.
				GenerateNewRandomgame(plat, current_date, genres, savegame, false);
			}
		}
	}
	
	/// <summary>
	/// Trending moves by delta_time * trending_grow until launch_date + trending_date_change, then
	/// by delta_time * -trending_decrease, clamped to 0..100. The second statement then retires any
	/// launched game at 20 or below by setting retire_date to today, which also removes it from the
	/// first statement's retire_date &gt; today filter on later updates.
	/// </summary>
	private static void UpdateGames(float current_date, float delta_time, int savegame)
	{
		//For every game that's already has been launch, and it has not been retired, update trending
		//Uses Trending_grow (per day) and Trending_date_change to estimate variation per day.
		
		
		SQL.ExecuteNonQuery ("update gaming_game set trending_current = min(100,max(0,trending_current + {0} * "+
                      "(case when {1}>(launch_date+trending_date_change) then -trending_decrease"+
			                              " else trending_grow end))) where launch_date<={1} and retire_date>{1} and id_savegame={2};", 
                      new object[] { delta_time, current_date, savegame});
		
		//Games with low Trending will be retired.
		  SQL.ExecuteNonQuery ("update gaming_game set retire_date={0} where launch_date<{1} and retire_date>{2} and trending_current<=20 and id_savegame={3}",new object[] { current_date, current_date, current_date, savegame});

	}
	
	/// <summary>
	/// The four date fields are checked independently. Only the announcement check generates games,
	/// so a platform gets its launch games on its anounce_date day.
	/// </summary>
	private static void UpdateConsoles(int day, float current_day, int savegame)
	{
        CheckConsolesState(day, current_day, "anounce_date", "alert_new_console_anounced", true, savegame);
        CheckConsolesState(day, current_day, "launch_date", "alert_new_console_out", false, savegame);
        CheckConsolesState(day, current_day, "anounce_retire_date", "alert_retire_console_anounced", false, savegame);
        CheckConsolesState(day, current_day, "retire_date", "alert_retire_console", false, savegame);

	}

    public static string getConsoleModel(string platf)
    {
        return LocaleManager.getLiteral("console_name_" + platf.ToLower());
    }

    public static string getConsoleBrand(string platf)
    {
        return LocaleManager.getLiteral("console_brand_" + platf.ToLower());
    }

    /// <summary>
    /// The platform name "ConsoleB1G2" is shown without a brand prefix; every other name is
    /// rendered as brand, a space, then model.
    /// </summary>
    public static string getConsoleFullName(string platf)
    {
        if (platf == "ConsoleB1G2")
            return getConsoleModel(platf);
        return getConsoleBrand(platf)+" "+getConsoleModel(platf);
    }

    public static string getGenreName(GamingGameLibraryDAO.GamingGameGenre genre)
    {
        return LocaleManager.getLiteral("game_genre_" + genre.ToString().ToLower());
    }

    /// <summary>
    /// Matches platforms whose date column equals the integer day exactly, so each event fires once
    /// on that day. db_field is concatenated straight into the SQL and receives only the four
    /// column names passed from UpdateConsoles.
    /// </summary>
    private static void CheckConsolesState(int day, float current_day, string db_field, string message, bool generate_games, int savegame)
    {
        Gaming_platforms can_retire = new Gaming_platforms();
        can_retire.GetBySqlStatement("select * from gaming_platform where " + db_field + "={0} and name not like 'Mobile%'", new object[] { day });
        
        foreach (Gaming_platform platform in can_retire)
        {
            // Traction is reset to 0 before generation, so in GenerateNewRandomgame these games
            // get the minimum trending factor of 0.5.
            if (generate_games)
            {
                platform.Traction = 0;
                GenerateConsoleGames(platform, current_day, savegame);
                Engine.Get().agendaDAO.InsertNewRow((int)platform.Launch_date, (int)current_day, "_agenda_new_platform", AgendaDAO.RowType.release_platform, platform.Id.ToString());
            }
            
            string news_txt = LocaleManager.getLiteral(message, "console_name", LocaleManager.getLiteral("console_name_" + platform.Name.ToLower()), "console_brand", LocaleManager.getLiteral("console_brand_" + platform.Name.ToLower()));

            Engine.Get().notifications.addMessage(SystemNotifications.NotificationType.News, news_txt, GamingPlatformDAO.GetPlatformImage(platform), 0f, 0f);
            
			
			// On retirement, every still-active game on the platform in this savegame is closed at
			// current_day.
			if(db_field == "retire_date")
			{
				SQL.ExecuteNonQuery("update gaming_game set retire_date={0} where id_savegame={1} and retire_date>{0} and id_platform={2}",
				                    new object[] { current_day, savegame, platform.Id});
			}
        }
    }

    /// <summary>
    /// Generates a random number of launch-flagged games, using MathFuncs.RandomRange(1, 4) for the
    /// count. The launch flag skips the hype notification.
    /// </summary>
    private static void GenerateConsoleGames(Gaming_platform cons, float current_date, int savegame)
    {
        Gaming_genres genres = new Gaming_genres();
        genres.GetBySqlStatement("select * from gaming_genre where id!=" + IdGamingPlatformGenre + ";");

        int num_games = MathFuncs.RandomRange(1, 4);
        for (int i = 0; i < num_games; i++)
            GenerateNewRandomgame(cons, current_date, genres, savegame, true);
    }

    /// <summary>
    /// A negative genre falls back to 0, and the query accepts parts tagged either genre 0 or the
    /// given genre.
    /// </summary>
    private static string getRandomName(int genre)
    {
        Gaming_name_generations names = new Gaming_name_generations();
        if (genre < 0)
            genre = 0;//fallback for genres of types not found in DB
        // About three out of ten draws build a three-part name; the others build two parts.
        int how_many = MathFuncs.RandomRange(0, 10);
        if (how_many > 6)
            how_many = 3;
        else
            how_many = 2;
        string result = string.Empty;
        for (int i = 0; i < how_many; i++)
        {
            // Part i uses position i + 1, so words follow a fixed order. Positions with no
            // matching row are skipped, which can leave a shorter name or an empty one.
            names.GetBySqlStatement("select * from gaming_name_generation where position={0} and genre in (0,{1}) order by random() limit 1", new object[] { i + 1, genre });
            if (names.Count > 0)
            {
                if (result != string.Empty)
                    result += " ";
                result += ((Gaming_name_generation)names[0]).Name;
            }
        }
        result = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(result);
        return result;
    }

	/// <summary>
	/// Blends a decay curve with the platform's timely traction. Before launch it is 0; otherwise
	/// it is 100 / x^0.2 + 40, divided by 100.
	/// </summary>
	public static float getConsoleTrending(Gaming_platform platf, float current_date)
	{
		float top = 100; //just for comodity, the 100 is the total.
		float constant = 40;
		float pendiente = 0.2f; 
		
		float value=0.0f;
		if(platf.Launch_date >= current_date) // not yet published, not yet trending.
		{
			value=0.0f;
		}
		
		else if(platf.Retire_date >= 0)//Retiro bajado a 0 para no importunar con las fechas futuras.
		{
			// Launch is strictly before current_date here, so time_x is above 0 and the power
			// never divides by zero. Halfway through the life, x = 375 and the value is about 100
			// / 3.27 + 40 = 70.6, which becomes 0.706.
			float time_x = current_date - platf.Launch_date;
			time_x /= platf.Retire_date - platf.Launch_date;
			time_x *= 750;
			value = top / Mathf.Pow(time_x,pendiente) + constant;
			value /= 100;
		}else{
			// When Retire_date is negative, x depends only on the launch date: (3000 + launch) /
			// 100.
			float unique_percentage = (3000+platf.Launch_date) / 100;
			value = top / Mathf.Pow(unique_percentage,pendiente) + constant;
			value /= 100;
		}
		
		return (value*1.5f + ((2 * getTimelyTraction(platf,current_date)/100)*0.5f))/2;
	}
    
    /// <summary>
    /// Returns a direction of -1, 0 or +1. The switch happens after Trending_date_change days from
    /// launch, the same point where the SQL in UpdateGames switches to decrease. After that point
    /// +1 needs a value above 70 and 0 needs above 50; before it +1 needs above 40 and 0 needs
    /// above 0.
    /// </summary>
    public static int GetCurrentTrending(Gaming_game game, float current_date)
    {
        float days = current_date - game.Launch_date;
        if (days <= 0)
            return 0;

        if (days > game.Trending_date_change)
        {// jumping shark part
            if (game.Trending_current > 70)
            {
                return 1;
            }
            if(game.Trending_current > 50)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (game.Trending_current > 40)
            {
                return 1;
            }
            else if (game.Trending_current > 0)
            {
                return 0;
            }
            else
            {
                return -1;
            }

        }
    }

    public static int getNumStarsRating(long rating)
    {
		// rating / 2 is long integer division, so Floor has nothing left to round. Ratings 0 to 3
		// give 1 star (0 is raised to 1), 7 gives 3, and 10 gives 5.
		int x = (int)Mathf.Floor(rating/2);
		if(x == 0)
			x = 1;
		return x;
    }

    /// <summary>
    /// Returns null for mobile platforms without saving anything. Otherwise it saves a game
    /// announced on current_date and launched 5 days later. Its retire date is 20000 days ahead, so
    /// in practice it ends through trending-based retirement in UpdateGames or through its platform
    /// retiring.
    /// </summary>
    public static Gaming_game GenerateNewRandomgame(Gaming_platform cons, float current_date, Gaming_genres genres, int savegame, bool is_console_launch = false)
    {
		if(GamingPlatformDAO.IsMobilePlatform(cons))
			return null;
		
        Gaming_game game = new Gaming_game();
        int genre_index = MathFuncs.RandomRange(0, genres.Count);
        game.Id_genre = genres[genre_index].Id;
        game.Name = MathFuncs.toTitleCase(getRandomName((int)game.Id_genre));
		
        game.Id_platform = cons.Id;

		// Hype and rating are clamped to 0..10 and truncated to int. With hype 7 or more, 7 of the
		// 11 draws are below 7, so the (5, 13, 4) distribution is used in those cases rather than
		// the (0, 8, 4) one.
		game.Hype = (int)Mathf.Clamp(MathFuncs.NormalizedRandom(0,IdGamingPlatformGenre,4),0,10);
		if(game.Hype>=7)
		{
			int igual = MathFuncs.RandomRange(0,11);
			if(igual >= 7)
			{
				game.Rating = (int)Mathf.Clamp(MathFuncs.NormalizedRandom(0, 8, 4),0,10);
			}else{
				game.Rating = (int)Mathf.Clamp(MathFuncs.NormalizedRandom(5, IdGamingPlatformGenre, 4),0,10);
			}
		}else{
			game.Rating = (int)Mathf.Clamp(MathFuncs.NormalizedRandom(0, IdGamingPlatformGenre,4), 0, 10);
		}
		
		// Growth, decrease and switch-day values come from a random curve preset, and the rating
		// then shifts them.
		JumpingSharkGrafData jumping_shark = JumpingSharkGrafData.getRandomShark();
        game.Trending_grow = jumping_shark.growing_ramp;
        game.Trending_decrease = jumping_shark.decrease_ramp;
        game.Trending_date_change = jumping_shark.jumping_shark_time;
		
        game.Anounce_date = current_date;
        game.Launch_date = current_date + GameLaunchDelay;
        game.Retire_date = current_date + 20000f;
		
        game.Id_savegame = savegame;
		
		// The clamped base is scaled by Traction / 100 * 0.5 + 0.5, so traction 0 halves it and
		// traction 100 keeps it unchanged. For example, base 50 with rating 8 gives 56, and
		// traction 40 then gives 56 * 0.7 = 39.2. Traction that GetActivePlatforms has normalized
		// is at most 1, which keeps the factor near 0.5.
		game.Trending_start =Mathf.Clamp(jumping_shark.starting_value + ((game.Rating-5)*2), 0, 100)*(cons.Traction/100*0.5f+0.5f); //clamp to not have negative trendings
		game.Trending_grow += game.Rating-5;
		// A low rating can push growth below zero. Growth is then floored at 0 and the growth
		// phase is shortened by 2 days, with a floor of 0.
		if(game.Trending_grow < 0)
		{
			game.Trending_grow = 0;
			game.Trending_date_change -= 2;
			if(game.Trending_date_change < 0)
				game.Trending_date_change = 0;
		}
		game.Trending_current = Mathf.Clamp(game.Trending_start,0,100);
		game.Trending_start = Mathf.Clamp(game.Trending_start,0,100);

        if (cons.Is_mobile == 1)
        {
            game.Price = prices_mobile[MathFuncs.RandomRange(0, prices_mobile.Length)];
        }
        else
        {
            if (cons.Id == 32 && MathFuncs.RandomRange(0, 2) < 0)
            {
                Debug.Log("NewGame 19.99!!!");
                game.Price = 19.99f;
            }
            else
            {
                // Console prices alternate: draws with RandomRange(0, 3) from the low band, then
                // draws starting at index 3 from the high band. This keeps successive games cheap,
                // then expensive, across every platform.
                if (lastGameCheap)
                    game.Price = prices_console[MathFuncs.RandomRange(3, prices_console.Length)];
                else
                    game.Price = prices_console[MathFuncs.RandomRange(0, 3)];
                lastGameCheap = !lastGameCheap;
            }
        }
        // One "0" counter per VideoMaker.VideoType value.
        game.Num_types_video_done = MathFuncs.stringArrayInit(0, EnumUtil.GetValues<VideoMaker.VideoType>().Length);
        // The saved row belongs to Engine.GetSavegame(), and this assignment replaces the savegame
        // argument set earlier.
        game.Id_savegame = Engine.GetSavegame();
        game.Save();

        // For high-hype games that are not launch-batch games, a cover is requested. Only when its
        // callback runs is a news item queued for the launch date. The lambda captures game, cons
        // and genre_index.
        if (game.Hype >= 8 && !is_console_launch)
        {
			CaratulaGenerator.Instance.GetCaratulaForGame( game, null, (Texture tex, object data)=>{
			
				Dictionary<string, string> dict = new Dictionary<string,string>();
				dict.Add("game_name", game.Name);
				dict.Add("genre_name", getGenreName( (GamingGameLibraryDAO.GamingGameGenre)(int)genres[genre_index].Id ));
				dict.Add("console_name", getConsoleFullName(cons.Name) );
				
				string literal = LocaleManager.getLiteral("alert_game_launch", dict);
				// In Unity's bottom-left texture coordinates, this rectangle leaves out the top 28
				// pixel rows of the cover.
				Sprite sprite = Sprite.Create((Texture2D)tex, new Rect(0.0f, 0.0f, tex.width, tex.height - 28), new Vector2(0f, 0f), 128.0f);
				
            	Engine.Get().notifications.AddGameLaunch(SystemNotifications.NotificationType.News, literal, sprite, 0, game.Launch_date);
				
			} );
        }
        return game;
    }
	
	
    /// <summary>
    /// An int argument binds to this overload rather than the long one; both construct the game
    /// from its id.
    /// </summary>
    public static Gaming_game GetGameForID(int id)
    {
        return new Gaming_game(id);
    }

    /// <summary>
    /// On the retire day itself this returns true, while the retire_date &gt;= filter in
    /// GetActiveGames still includes the game.
    /// </summary>
    public bool isGameRetired(Gaming_game game, float current_day)
    {
        if (current_day >= game.Retire_date)
            return true;
        return false;
    }

    public static float GetEditionPrice(Gaming_game _game)
    {
		float price = 0f;
		price = _game.Price; 
        return price;
    }
	
	
	/// <summary>
	/// On first use, all sprites under the resource folder are loaded into the cache, keyed by
	/// asset name. Dictionary.Add throws if two sprites share a name.
	/// </summary>
	public static Sprite GetGenereSprite(long genereID){
		
		GamingGameGenre genre = (GamingGameGenre)(int) genereID;
		
		if(genereSprites == null){
			genereSprites = new Dictionary<string, Sprite>();
			Sprite[] icons = Resources.LoadAll<Sprite>("Generes/Iconos generos"); 
			
			for(int i=0; i<icons.Length; i++){
				genereSprites.Add(((UnityEngine.Object)icons[i]).name, icons[i]); 
			}
			Resources.UnloadUnusedAssets();
		}
		
		// The lookup key is the enum name; for example, id 3 looks up "RPG". An id with no enum
		// member becomes its number as text, which is not found, so an error is logged and null is
		// returned.
		if(genereSprites.ContainsKey(genre.ToString())){
			return genereSprites[genre.ToString()]; 
		}
		else{
			 UnityEngine.Debug.LogError("genere sprite not found: "+ genre.ToString()); 
			return null; 
		}
	}
	
	/// <summary>
	/// Returns the games whose ownership row has purchasestate 4, in order of ownership row id.
	/// Only a positive limit adds a LIMIT clause.
	/// </summary>
	public static Gaming_games GetOwnedGames(int limit = -1)
	{
		string strLimit =limit>0?" limit " + limit:string.Empty; 
		Gaming_games game = new Gaming_games ();
		game.GetBySqlStatement ("select gg.* from gaming_game gg, gaming_game_owned ggo where ggo.id_savegame={0} and ggo.purchasestate = 4 and gg.id=ggo.id_game order by ggo.id asc "+strLimit+";", new object[] { Engine.GetSavegame() });
		return game;
	}
	
	/// <summary>
	/// Returns active games on owned platforms that are not in GetOwnedGames.
	/// </summary>
	public static Gaming_games GetActiveNotOwnedGamesForOwnedConsoles()
	{
		Gaming_games gameResult = new Gaming_games ();
		Gaming_platforms_owneds platforms = GamingPlatformDAO.GetPlatformsOwned();
		// The "0" and "-1" seeds keep both IN lists syntactically valid when nothing is owned.
		StringBuilder idPlatforms = new StringBuilder ("0");
		foreach (Gaming_platforms_owned platform in platforms) {
			idPlatforms.Append(",");
			idPlatforms.Append (platform.Id_platform);
		}
		Gaming_games games = GetOwnedGames ();
		StringBuilder idGames = new StringBuilder ("-1");
		for (int i =0; i< games.Count; i++) {
			idGames.Append(",");
			idGames.Append (games [i].Id);
		}
		
		gameResult.GetBySqlStatement ("SELECT * FROM gaming_game WHERE id NOT IN ("+ idGames.ToString () +") AND id_platform IN ("+  idPlatforms.ToString () +") AND launch_date<={0} AND retire_date>={1} AND id_savegame={2};", new object[] {Engine.Get().current_day, Engine.Get().current_day, Engine.GetSavegame()});
		return gameResult;
	}
	
	/// <summary>
	/// Platforms retiring within the next 10 days are excluded; on day 100, for example, only
	/// platforms with retire_date above 110 qualify. The platform query does not filter out mobile
	/// names.
	/// </summary>
	public static Gaming_games GetActiveNotOwnedGames()
	{
		Gaming_games gameResult = new Gaming_games ();
		Gaming_games games = GetOwnedGames ();
		StringBuilder idGames = new StringBuilder ("-1");
		for (int i =0; i< games.Count; i++) {
			idGames.Append(",");
			idGames.Append (games [i].Id);
		}
		
		string platformString = string.Empty;
		
		Gaming_platforms activePlatforms = new Gaming_platforms();
		activePlatforms.GetBySqlStatement("SELECT * FROM gaming_platform WHERE launch_date <= " + Engine.Get ().current_day.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND retire_date>" + (Engine.Get ().current_day + 10f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		
		// With no qualifying platform, the platform filter is dropped entirely, so games on any
		// platform can be returned.
		if (activePlatforms.Count > 0) {
			
			string result = "(";
			
			for(int i= 0; i<activePlatforms.Count; i++) {
				
				if (i != 0) {
					result += ",";
				}
				
				result += activePlatforms[i].Id;
				
			}
			
			
			result += ")";
			
			platformString = " AND id_platform IN " + result;
			
		}
		
		gameResult.GetBySqlStatement ("SELECT * FROM gaming_game WHERE id NOT IN ("+ idGames.ToString () +")"+ platformString +" AND launch_date<={0} AND retire_date>={1} AND id_savegame={2};", new object[] {Engine.Get().current_day, Engine.Get().current_day, Engine.GetSavegame()});
		return gameResult;
	}
	
	/// <summary>
	/// Returns unowned games already announced whose launch_date is today or later.
	/// </summary>
	public static Gaming_games GetCommingNotOwnedGames()
	{
		Gaming_games gameResult = new Gaming_games ();
		
		Gaming_games games = GetOwnedGames ();
		StringBuilder idGames = new StringBuilder ("-1");
		for (int i =0; i< games.Count; i++) {
			idGames.Append(",");
			idGames.Append (games [i].Id);
		}
		
		string platformString = string.Empty;
		
		Gaming_platforms activePlatforms = new Gaming_platforms();
		// Platforms only need to have launched, and there is no retire-date condition; with none
		// found, no platform filter is applied.
		activePlatforms.GetBySqlStatement("SELECT * FROM gaming_platform WHERE launch_date <= " + Engine.Get ().current_day.ToString(System.Globalization.CultureInfo.InvariantCulture));
		
		if (activePlatforms.Count > 0) {
			
			string result = "(";
			for(int i= 0; i<activePlatforms.Count; i++) {
				if (i != 0) {
					result += ",";
				}
				result += activePlatforms[i].Id;
			}
			result += ")";
			
			platformString = " AND id_platform IN " + result;
			
		}
		
		gameResult.GetBySqlStatement ("SELECT * FROM gaming_game WHERE id NOT IN ("+ idGames.ToString () +")"+ platformString +" AND anounce_date<={0} AND launch_date>={1} AND id_savegame={2};", new object[] {Engine.Get().current_day, Engine.Get().current_day, Engine.GetSavegame()});
		return gameResult;
	}
	
	
	
	/// <summary>
	/// Applies the same active window and ownership exclusion as the other queries, with no
	/// platform restriction.
	/// </summary>
	public static Gaming_games GetNotOwnedGames()
	{
		Gaming_games gameResult = new Gaming_games ();
		Gaming_games games = GetOwnedGames ();
		StringBuilder idGames = new StringBuilder ("-1");
		for (int i =0; i< games.Count; i++) {
			idGames.Append(",");
			idGames.Append (games [i].Id);
		}
		
		gameResult.GetBySqlStatement ("select * from gaming_game where id not in ("+ idGames.ToString () +") AND launch_date<={0} AND retire_date>={1} AND id_savegame={2}", new object[] {Engine.Get().current_day, Engine.Get().current_day, Engine.GetSavegame()});
		return gameResult;
	}
}
