/*
 * Reads and writes decoration data for the current save game: the catalogue of decoration items,
 * and the decoration_owned rows that record which items a save owns and in what purchase state.
 * Every owned-item query and write filters on Engine.GetSavegame(), so results always belong to
 * the active save. TYPE gives decoration ids as named values, and its integer is what AddOwned and
 * HasItem store and match as id_decoration. The delivery code moves an owned item's purchase state
 * forward through SetDecoState when that item is shown in the box.
 */
using UnityEngine;
using DAO;
using System;

public class DecorationDAO
{

	/// <summary>
	/// Values are the decoration_item ids and are cast to int when stored or compared, so each
	/// value has to keep matching its catalogue row's id.
	/// </summary>
	public enum TYPE
	{
		TRASH_BIN						= 1,
		FAN								= 2,
		LAVA_LAMP						= 3,
		ALARM_CLOCK						= 4,
		CARPET_2						= 5,
		POSTER_1						= 6,
		CLOTH_CAN						= 7,
		POSTER_2						= 8,
		CARPET_1						= 9,
		PHOTO_FRAMES					= 10,
		MARIO_SHELVES					= 11,
		SWIPE_PUPPET					= 12,
		WHITEBOARD_CONTENT				= 13,
		FIGURE_DRAGON					= 14,
		FIGURE_RUNNER					= 15,
		FIGURE_WILLY					= 16,
		FIGURE_MAGE						= 17,
		FIGURE_PURSUER					= 18,
		FIGURE_STAXX					= 19,
		FIGURE_VEGETA					= 20,
		SHOES							= 21,
		BOOKS_2							= 22,
		BOOKS_1							= 23,
		PLANTA							= 24,
		FLOR							= 25,
		CACTUS							= 26,
		PLANTA2							= 27,
		BEANBAG							= 28,
		CARPET_BIG						= 29,
		CARPET_SMALL					= 30,
		DECAL_SKYLINE					= 31,
		DECAL_NAVES						= 32,
		DECAL_LOADING					= 33,
		DECAL_ROOM						= 34,
		DECAL_ROOM2						= 35,
		DECAL_ARBOL						= 36,
		COLGADOR                        = 37,
		SILLA_R2						= 38,
		ARMCHAIR						= 39,
		BEANBAG_R4						= 40,
		CARPET_R4						= 41,
		COFFETABLE						= 42,
		GAMESEATS						= 43,
		SILLA_R4						= 44,
		BOX								= 45,
		POSTERTIPO_2					= 46,
		POSTERTIPO_3					= 47,
		POSTERTIPO_4					= 48,
		AIRCOND							= 49,
		AIRPLANE						= 50,
		KATANA							= 51,
		MATRYOSHKA						= 52,
		MONOPOLY						= 53,
		TROFEU							= 54,
		JUMANJI							= 55,
		D_AND_D							= 56,
		TWISTER							= 57,
		EMPIRESTATE						= 58,
		BASKET_BALL						= 59,
		MONKEY							= 60,
		SCRABBLE						= 61,
		MINECRAFT						= 62,
		EIFFEL							= 63,
		TROFEO_PRO_GAMER				= 64,
		PULPO							= 65,
		FOOTBALL						= 66,
		CREEPER							= 67,
		AJEDREZ                         = 68,
		MAGIC                           = 69,
		PELUCHE_OSO                     = 70,
		CAMIO                           = 71,
		CAMERA                          = 72,
		CASCO_NOI                       = 73,
		CASCO_NOIA                      = 74,
		CERDO                           = 75,
		HELLO                           = 76,
		ESTATUA_LINK                    = 77,
		ESTATUA_CAVALL                  = 78,
		GLOBO_TERRA                     = 79,
		JARRON_3                        = 80,
		JARRON                          = 81,
		MALETA_0                        = 82,
		MALETA_1                        = 83,
		STEREO                          = 84,
		ESPASA_GOT                      = 85,
		ESPELMES                        = 86,
		HOUSELITTLE                     = 87,
		SPACESHIP                       = 88,
		TREEPURPLE                      = 89,
		AIGUAOFICINA                    = 90,
		BARCO_00                        = 91,
		BARCO_01                        = 92,
		DISCOS_VINILO                   = 93,
		ESTANTERIA_00                   = 94,
		ESTANTERIA_01                   = 95,
		FIGURA_00                       = 96,
		FIGURA_01                       = 97,
		JARDIN_ZEN                      = 98,
		PORTA_CDS                       = 99,
		SKATE_00                        = 100,
		SKATE_01                        = 101,
		SKATE_02                        = 102,
		TOCADISCOS                      = 103,
		XAPES_POSTU                     = 104,
		BILLAR                          = 105,
		COFFE                           = 106,
		EAT                             = 107,
		FUTBOLIN                        = 108,
		POSTER_4                        = 109,
		POSTER_5                        = 110,
		POSTER_6                        = 111,
		POSTER_7                        = 112,
		POSTER_8                        = 113,
		POSTER_9                        = 114,
		POSTER_10                       = 115,
		POSTER_11                       = 116,
		POSTER_12                       = 117,
		POSTER_13                       = 118,
		POSTER_14                       = 119,
		POSTER_15                       = 120,
		POSTER_BEDROOM                  = 121,
		TELESCOPI                       = 122,
		VINILO_CUINA_00                 = 123,
		VINILO_CUINA_01                 = 124,
		VINILO_CUINA_02                 = 125,
		DARDOS                          = 126,
		GYM_BANCO                       = 127,
		GYM_BARRA                       = 128,
		GYM_BOXING                      = 129,
		GYM_POSTER                      = 130,
		JUKEBOX                         = 131,
		MAQUINA_ARCADE_00               = 132,
		MAQUINA_ARCADE_01               = 133,
		PESAS                           = 134,
		PINBALL                         = 135
		
	}

    public DecorationDAO()
    {

    }

    /// <summary>
    /// Loads the whole catalogue, with no house, level or save filter.
    /// </summary>
    public static DAO.Decoration_items GetAll()
    {
        Decoration_items listItems = new Decoration_items();
        listItems.GetAll();
        return listItems;
    }

	/// <summary>
	/// True when at least one decoration_owned row links the current save to this item, whatever
	/// its purchase state; duplicate rows still give true.
	/// </summary>
	public static bool HasItem(TYPE _type)
	{
		Decoration_owneds listItemsOwned = new Decoration_owneds();
		listItemsOwned.GetBySqlStatement("select id from decoration_owned where id_savegame = {0} and id_decoration = {1}", new object[] {Engine.GetSavegame(), (int)_type, });
		return listItemsOwned.Count > 0;
	}

	/// <summary>
	/// Returns every owned row of the current save, in any purchase state.
	/// </summary>
	public static DAO.Decoration_owneds GetOwned(){

		Decoration_owneds listItemsOwned = new Decoration_owneds();
		listItemsOwned.GetBySqlStatement("select * from decoration_owned where id_savegame = {0}", new object[] {Engine.GetSavegame()});
		return listItemsOwned;
	}
	
	/// <summary>
	/// Same query as GetOwned, narrowed to rows whose purchasestate equals 4.
	/// </summary>
	public static DAO.Decoration_owneds GetOwnedPurchased(){

		Decoration_owneds listItemsOwned = new Decoration_owneds();
		listItemsOwned.GetBySqlStatement("select * from decoration_owned where id_savegame = {0} and purchasestate={1}", new object[] {Engine.GetSavegame(), 4});
		return listItemsOwned;
	}

	/// <summary>
	/// Each call saves a new Decoration_owned and nothing here looks for an existing row, so a
	/// repeated call leaves two rows for the same item, which HasItem still reports as owned.
	/// </summary>
	public  static void AddOwned(DecorationDAO.TYPE _type, StoreDAO.PuchaseState state){
		int deco = (int)_type;
		Decoration_owned deco_owned = new Decoration_owned();
		deco_owned.Id_decoration = deco;
		deco_owned.Id_savegame = Engine.GetSavegame();
		deco_owned.Purchasestate = (int)state;		//PODEMOS COMPRAR OBJETOS PARA QUE SE ENTREGUEN EN UN FUTURO
		deco_owned.Save();
	}

	/// <summary>
	/// Uses the text from the last '/' of Image_path to its end as the locale key, slash included:
	/// for 'deco/lamp' the index is 4, so the length is 9 - 4 = 5 and the key is '/lamp'.
	/// </summary>
	public static string GetItemName(DAO.Decoration_item iDeco){
		int locIni = iDeco.Image_path.LastIndexOf("/");
		return LocaleManager.getLiteral(iDeco.Image_path.Substring(locIni,iDeco.Image_path.Length - locIni));
	}

	/// <summary>
	/// Updates every row of this item in the current save, so duplicate rows move to the same state
	/// together.
	/// </summary>
	public static void SetDecoState(int id_deco, StoreDAO.PuchaseState state){
		Debug.Log("setting state deco =  "+id_deco + " "+state);
		SQL.ExecuteNonQuery("update decoration_owned set purchasestate={0} where id_savegame={1} and id_decoration={2}",new object[]{(int)state,Engine.GetSavegame(), id_deco});
	}

	/// <summary>
	/// The id is matched against id_decoration, not the row id, so every owned row of that
	/// decoration in this save is deleted.
	/// </summary>
	public static void RemoveDecoration(long id)
	{
		SQL.ExecuteNonQuery("delete from decoration_owned where id_decoration = {0} and id_savegame = {1}", new object[] {id, Engine.GetSavegame()});
	}

	/// <summary>
	/// Lists the catalogue items unlocked so far: house number up to the current house and level up
	/// to the youtuber's main level.
	/// </summary>
	public static Decoration_items GetItems() 
	{
		Decoration_items listItems = new Decoration_items();
		listItems.GetBySqlStatement("select * from decoration_item where num_house<={0} and level<={1}", new object[] {Game.instance.GetEngine().current_house, Game.instance.GetEngine().youtuber.mainLevel});
		return  listItems;
	}

	/// <summary>
	/// Exact match on both purchase location and house, unlike the upper bounds used by GetItems.
	/// </summary>
	public static Decoration_items GetAllWithLocation(int buyloc, int num_house)
	{
		Decoration_items listItems = new Decoration_items();
		listItems.GetBySqlStatement("select * from decoration_item where buy_location={0} and num_house={1};", new object[] {buyloc, num_house});

		return  listItems;
	}

	/// <summary>
	/// Picks one random catalogue item that the save does not own, priced below (current_house +
	/// 1)^2 * 30 and unlocked by house and level. With current_house 1 the cap is 4 * 30 = 120, and
	/// with house 0 it is 30. Returns null when no item passes every filter.
	/// </summary>
	public static Decoration_item GetRandomDecorationItemNotOwned(){
        Decoration_items listItems = new Decoration_items();
		listItems.GetBySqlStatement("select * from decoration_item where id not in (select id_decoration from decoration_owned where id_savegame={0}) and price < {1} and  num_house<={2} and level<={3} order by random() limit 1", new object[] {Engine.GetSavegame(),Mathf.Pow((Engine.Get().current_house+1),2)*30,Engine.Get().current_house,Engine.Get().youtuber.GetLevel()});
		if(listItems.Count > 0)
			return listItems[0];
		return null;
	}
}
