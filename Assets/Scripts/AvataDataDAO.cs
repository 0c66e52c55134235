/*
 * Stores, loads and reads the avatar pieces of youtubers for the current save game. A piece stores
 * indexes: Type chooses a catalog entry from AvatarCombination for its slot and sex, Variation
 * chooses a variation of that entry, and Color chooses a color of that variation. The lookup
 * methods turn those indexes into prefab paths, texture paths and colors, with defaults when an
 * index is out of range. Pieces are written one by one through Save, or in bulk through generated
 * SQL.
 */
using DAO;
using System.Text;
using UnityEngine;

public class AvataDataDAO  {

	/// <summary>
	/// A null avatar writes nothing; otherwise each piece is tagged with the current save and the
	/// given youtuber, then saved on its own.
	/// </summary>
	public static void SaveAvatar(AvatarData avatar, int id_youtuber)
	{
		if(avatar == null)
			return;
        foreach (Avatar_piece p in avatar.pieces)
        {
            p.Id_savegame = Engine.GetSavegame();
            p.Id_youtuber = id_youtuber;

            p.Save();
        }

	}
    public static Avatar_pieces GetAvatarPieces(int id)
    {
        Avatar_pieces ps = new Avatar_pieces();
        ps.GetBySqlStatement("select * from avatar_piece where id_savegame = {0} and id_youtuber={1}", Engine.GetSavegame(), id);
        return ps;
    }

    /// <summary>
    /// Pieces take their youtuber and save ids from the given record and are not saved here.
    /// </summary>
    public static Avatar_pieces CreateRandom(Youtuber data)
    {
        AvatarData d = AvatarData.CreateRandom(((AvatarData.ESex)(int)(data.Sex)));
        Avatar_pieces ps = d.pieces;
        foreach (Avatar_piece p in ps)
        {
            p.Id_youtuber = data.Id;
            p.Id_savegame = data.Id_savegame;

        }
        return ps;
    }

    /// <summary>
    /// Returns the prefab path of the piece in slot t, or an empty string when the catalog is
    /// empty, the slot has no piece or its index is out of range.
    /// </summary>
    public static string GetGenericPartAndTexture(ref string texture, PieceData.Type t, Avatar_pieces pieces, PieceData.Sex s) {
		string out_string = string.Empty;
        PieceData[] datas = AvatarCombination.instance.GetPiecesForAvatar(t, s);
        if (datas.Length == 0)
            return string.Empty;
        Avatar_piece sexP = pieces.Find(o => { return (int)o.Enum_type == (int)t; });
        if (sexP == null)
            return string.Empty;
        if (sexP.Type >= 0 && sexP.Type < datas.Length)
        {
            out_string = datas[sexP.Type].prefabPath;
            // texture is overwritten only when the variation index is valid; otherwise the
            // caller's value is left as it was.
            if (datas[sexP.Type].variacionsData.Count > 0 && sexP.Variation >= 0 && sexP.Variation < datas[sexP.Type].variacionsData.Count)
                texture = datas[sexP.Type].variacionsData[((int)sexP.Variation)].texture_path;
        }

        return out_string;
    }

    public static Color GetCurrentColor(Avatar_pieces data, PieceData.Sex sex, PieceData.Type t) {

        Color c = Color.white;
        Avatar_piece p = data.Find(o => { return (int)o.Enum_type == (int)t; });
        PieceData[] datas = AvatarCombination.instance.GetPiecesForAvatar(t, sex);
        // Falls back to white unless the piece, its catalog entry, its variation and its color
        // index are all in range.
        if (p != null && p.Type >= 0 && p.Type < datas.Length &&  p.Variation >= 0 && p.Variation < datas[p.Type].variacionsData.Count)
        {
            Color[] colors = datas[p.Type].variacionsData[(int)p.Variation].color.ToArray();
            if (p.Color >= 0 && p.Color < colors.Length)
            {
                c = colors[p.Color];
            }
        }
        return c;
    }
    public static string GetAnimatorControllerPath()
    {
        return "Animator/Bip Controller";
    }
    public static string GetAvatarPath()
    {
        return "Animator/SKELETON";
    }
    
    public static DAO.Avatar_pieces InsertMultipleAvatarPieces(DAO.Avatar_pieces data)
    {
        int conteo = 0;
        StringBuilder  builder = new StringBuilder();
        bool first = true;
        DAO.Avatar_pieces resul = new DAO.Avatar_pieces();
        foreach (DAO.Avatar_piece p in data)
        {
            // Statements are run in batches of 400 rows; e.g. 950 pieces run as batches of 400,
            // 400 and 150.
            if (conteo == 400)
            {
                resul.GetBySqlStatement(builder.ToString());
                builder = new StringBuilder();
                conteo = 0;
                resul = new DAO.Avatar_pieces();
                first = true;
            }                
            if (first)
            {
                // Each batch is one INSERT whose rows come from a chain of SELECT ... UNION ALL
                // SELECT lines.
                builder.Append("INSERT INTO avatar_piece ([color],[default_color],[default_type],[default_variation],[enum_type],[id_savegame],[id_youtuber],[type],[variation]) ");
                builder.AppendFormat("SELECT {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8} " , p.Color, p.Default_color, p.Default_type, p.Default_variation, p.Enum_type,p.Id_savegame, p.Id_youtuber, p.Type,p.Variation);
                first = false;
            }
            else
                builder.AppendFormat("UNION ALL SELECT {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8} ", p.Color, p.Default_color, p.Default_type, p.Default_variation, p.Enum_type,p.Id_savegame, p.Id_youtuber, p.Type,p.Variation);
            conteo++;

            
        }
        resul.GetBySqlStatement(builder.ToString());
        // The caller gets back the collection it passed in.
        return data;
    }
}
