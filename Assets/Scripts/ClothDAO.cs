/*
 * Runs queries over the cloth_item and cloth_owned tables and returns the rows as DAO collections,
 * filtered by piece type, sex, colour, dresscode, shop location or ownership. Ownership queries
 * and writes are scoped to the current savegame, taken from the engine. Two lazily built static
 * caches sit alongside the queries: the full item list from GetAll, and the dresscode sprites used
 * by GetDresscodeSprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DAO;

public static class ClothDAO
{
    public enum Dresscode
    {
        Nada = 0,
        Formal = 1,
        Informal = 2,
        Disfraz = 3,
        Deporte = 4
    }
    public enum DresscodeColor
    {
        Nada = 0,
        Blanco = 1,
        Negro = 2,
        Rojo = 3,
        Verde = 4,
        Chef = 5,
        Rockstar = 6,
        Karate_blanco = 7,
        Karate_rojo = 8,
        Karate_negro = 9,
        Karate_blanco_negro = 10,
        Karate_amarillo = 11,
        Gotico_1 = 12,
        Gotico_2 = 13,
        Gotico_3 = 14,
        Superhero_antman = 15,
        Superhero_greenlantern = 16,
        Superhero_spiderman = 17,
        Superhero_maravilla = 18,
        Superhero_increible = 19,
        Superhero_cuadros = 20,
        Trooper_1 = 21,
        Trooper_2 = 22,
        Trooper_3 = 23,
    }

    /// <summary>
    /// Filled by the first GetAll call; while it is non-null, GetAll returns it without querying
    /// again.
    /// </summary>
    public static Cloth_items clothItems;
	
	/// <summary>
	/// Builds the sprite key "dresscodes_" plus the lowercased colour name, or the dresscode name
	/// when the colour is Nada. For example, (Formal, Nada) gives "dresscodes_formal", while
	/// (Formal, Rojo) gives "dresscodes_rojo", so the dresscode is ignored whenever a colour is
	/// set.
	/// </summary>
	public static Sprite GetDresscodeSprite(Dresscode dresscode, DresscodeColor dresscolor)
    {
		// The range checks rely on enum order: Chef and every later colour, and any dresscode
		// above Deporte, return null without logging.
		if (dresscode > Dresscode.Deporte) 
			return null;
		if (dresscolor > DresscodeColor.Verde) 
			return null;

        // Loads every sprite in the folder on the first call and keys it by its lowercased name;
        // two sprites whose names differ only in case would make Dictionary.Add throw.
        if (dressCodeSprites == null)
        {
            dressCodeSprites = new Dictionary<string, Sprite>();
            Sprite[] dressCodeSpritesArray = Resources.LoadAll<Sprite>("Store/Cloth/dresscodes");
            for (int a = 0; a < dressCodeSpritesArray.Length; a++)
                dressCodeSprites.Add(dressCodeSpritesArray[a].name.ToLower(),dressCodeSpritesArray[a]);
            Resources.UnloadUnusedAssets();
        }

		string name = string.Empty;
        if (dresscolor == 0) name = dresscode.ToString().ToLower();
        else name = dresscolor.ToString().ToLower();
        
        // An unknown key logs an error and returns null, so callers must handle a missing sprite.
        if (dressCodeSprites.ContainsKey("dresscodes_" + name)) return dressCodeSprites["dresscodes_" + name];
       	UnityEngine.Debug.LogError("genere sprite not found: dresscodes_"+name);
		return null;
	}

    private static Dictionary<string, Sprite> dressCodeSprites;

    // EXTRACT FROM DATABASE
    public static Cloth_items GetAll() {
        if (clothItems == null)
        {
            clothItems = new Cloth_items();
            clothItems.GetBySqlStatement("select * from cloth_item;");
        }
        return clothItems;
    }

    /// <summary>
    /// color=0 keeps only the uncoloured base variants; GetClothOnlyColor below returns the
    /// complementary set.
    /// </summary>
    public static Cloth_items GetClothNoColor(PieceData.Type type, bool is_in_character_creation, int sex)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} and is_in_character_creation={1} and sex={2} and color=0;",
            (int)type,
            is_in_character_creation ? 1 : 0,
            sex);
        return ret;
    }

    public static Cloth_items GetClothNoColor(PieceData.Type type, int sex)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} and sex={1} and color=0;",
            (int)type, sex);
        return ret;
    }


    /// <summary>
    /// Returns items of the given type and sex that are either owned in the given savegame or have
    /// price 0, so free items always count as purchased.
    /// </summary>
    public static Cloth_items GetClothPurchased(PieceData.Type type, bool is_in_character_creation, int sex, int id_savegame)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} and (id in (select id_cloth from cloth_owned where id_savegame={3}) or price=0) and sex={2};",
            (int)type,
            is_in_character_creation ? 1 : 0,
            sex,
            id_savegame);
        return ret;
    }

    /// <summary>
    /// Matches the piece exactly on type, model, variation, sex and colour, and returns the first
    /// row or null.
    /// </summary>
    public static Cloth_item GetClothByPiece(Avatar_piece piece, int sex)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} and model={1} and variation={2} and sex={3} and color={4};",
            piece.Enum_type,
            piece.Type,
            piece.Variation,
            sex,
            piece.Color);
        return ret.Count > 0 ? ret[0] : null;
    }

    public static Cloth_items GetClothOnlyColor(PieceData.Type type, bool is_in_character_creation, int sex)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} and is_in_character_creation={1} and sex={2} and color!=0;",
            (int)type,
            is_in_character_creation ? 1 : 0,
            sex);
        return ret;
    }

    public static Cloth_items GetCloth(PieceData.Type type, bool is_in_character_creation)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} and is_in_character_creation={1};",
            (int)type,
            is_in_character_creation ? 1 : 0);
        return ret;
    }

    public static Cloth_items GetCloth(PieceData.Type type)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0};",
            (int)type);
        return ret;
    }


    /// <summary>
    /// Returns null when neither filter is positive; each filter is added only when its value is
    /// nonzero. For example, dresscode=2 and dresscode_color=0 give "type={0} and dresscode={1} and
    /// sex={3}".
    /// </summary>
    public static Cloth_items GetCloth(PieceData.Type type, int dresscode, int dresscode_color, int sex)
    {
        if (dresscode <= 0 && dresscode_color <= 0) return null;
        string dressL = string.Empty;
        string dressColorL = string.Empty;
        if (dresscode != 0) dressL = " and dresscode={1} ";
        if (dresscode_color != 0) dressColorL = " and dresscode_color={2} ";
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where type={0} " + dressL + " " + dressColorL + " and sex={3};",
            (int)type, dresscode, dresscode_color, sex);
        return ret;
    }

    public static Cloth_owneds GetOwned()
    {
        Cloth_owneds ret = new Cloth_owneds();
        ret.GetBySqlStatement("select * from cloth_owned where id_savegame={0}",
            Game.instance.GetEngine().savegameData.Id);
        return ret;
    }

    /// <summary>
    /// Inserts an ownership row for the current savegame without checking whether the item is
    /// already owned.
    /// </summary>
    public static void AddPurchaseCloth(int id_cloth)
    {
        Cloth_owned cloth_owned = new Cloth_owned();
        cloth_owned.Id_cloth = id_cloth;
        cloth_owned.Id_savegame = Engine.GetSavegame();
        cloth_owned.Save();
    }

    public static Cloth_items GetAllWithLocation(int buyloc, int sex) {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where buy_location={0} and sex={1};", buyloc, sex);
        return ret;
    }

    /// <summary>
    /// Runs one query per avatar piece and skips pieces with no matching item, so the array can be
    /// shorter than the piece list.
    /// </summary>
    public static Cloth_item[] GetClothEquipped(YoutuberController youtuber)
    {
        List<Cloth_item> clothEquippedArray = new List<Cloth_item>();
        Avatar_pieces pieces = youtuber.avatar.pieces;
        for(int i=0;i<pieces.Count;i++){
            Cloth_item cloth = ClothDAO.GetClothByPiece(pieces[i], (int)youtuber.data.Sex);
            if (cloth != null) clothEquippedArray.Add(cloth);
        }

        return clothEquippedArray.ToArray();
    }

    /// <summary>
    /// Deletes every ownership row for this item in the current savegame.
    /// </summary>
    public static void RemoveCloth(long id)
    {
        SQL.ExecuteNonQuery("delete from cloth_owned where id_cloth = {0} and id_savegame = {1}",
            id,
            Engine.GetSavegame());
    }

    /// <summary>
    /// The price cap grows with the square of the house index: house 0 gives 30, and house 2 gives
    /// (2+1)²·30 = 270. Items must also fit the current house and the youtuber's level; one random
    /// match is returned, or null if none qualifies.
    /// </summary>
    public static Cloth_item GetRandomClothItemNotOwned(long sex)
    {
        Cloth_items ret = new Cloth_items();
        ret.GetBySqlStatement("select * from cloth_item where id not in (select id_cloth from cloth_owned where id_savegame={0}) and price < {1} and sex={2} and num_house<={3} and level<={4} order by random() limit 1",
            Engine.GetSavegame(),
            Mathf.Pow((Engine.Get().current_house + 1), 2) * 30,
            sex,
            Engine.Get().current_house,
            Engine.Get().youtuber.GetLevel());
        return ret.Count > 0? ret[0] : null;
    }
}
