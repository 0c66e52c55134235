/*
 * Holds one avatar's look as a sex plus a list of DAO piece records, one per piece type. Each
 * record stores a model index (Type), a variation index and a color index into the sex-specific
 * PieceData arrays that AvatarCombination returns. An instance can be built with defaults, wrapped
 * around a loaded list, copied, or rolled at random; CreateRandom weighs race, sex and accessory
 * odds and draws clothing from the ClothDAO catalog. The editing methods cycle or set those
 * indices, and the getters turn them back into a prefab path, a texture path and a tint, falling
 * back when an index is out of range. Lookups find a record by matching Enum_type, so a type with
 * no record makes Find return null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AvatarData
{
	/*
	 * Avatar de usuario
	 * */
	
	public enum ESex
	{
		Male,
		Female
	}
	/// <summary>
	/// Cast to PieceData.Sex by numeric value throughout, so the two enums must keep the same
	/// member order.
	/// </summary>
	public ESex sex;
	
	/// <summary>
	/// Expected to hold one record per PieceData.Type, since every accessor below locates its
	/// record by Enum_type.
	/// </summary>
	public DAO.Avatar_pieces pieces;
	
	/// <summary>
	/// Creates one record per piece type with every index zero except hair, whose default model is
	/// 1, and tags each record with the current savegame. Default then copies those defaults into
	/// Type and Variation.
	/// </summary>
	public AvatarData ()
	{
		sex = ESex.Male;
		pieces = new DAO.Avatar_pieces ();
		foreach (PieceData.Type t in PieceData.PieceDataValuesHelper)
		{
			DAO.Avatar_piece p = new DAO.Avatar_piece ();
			p.Enum_type = (int)t;
			p.Default_color = 0;
			p.Color = 0;
			p.Default_type = t == PieceData.Type.hair ? 1 : 0;
			p.Default_variation = 0;
			p.Type = 0;
			p.Variation = 0;
			p.Id_savegame = Engine.GetSavegame ();
			pieces.Add (p);
		}
		
		Default ();
	}

	/// <summary>
	/// Wraps the given list without copying it, so edits made through this avatar change the
	/// caller's records; sex is cast from its stored integer without a range check.
	/// </summary>
	public AvatarData (DAO.Avatar_pieces pieces,int sex)
	{
		this.pieces = pieces;
		this.sex = (ESex)sex;
		
	}

	/// <summary>
	/// Builds a new list of field-by-field copies so the copy can be edited without touching this
	/// avatar; these copies replace the default pieces made by the parameterless constructor.
	/// </summary>
	public AvatarData GetCopy ()
	{
		AvatarData copy = new AvatarData ();
		copy.pieces = new DAO.Avatar_pieces ();
		foreach (DAO.Avatar_piece p in this.pieces)
		{
			DAO.Avatar_piece pp = new DAO.Avatar_piece ();
			pp.Color = p.Color;
			pp.Default_color = p.Default_color;
			pp.Default_type = p.Default_type;
			pp.Default_variation = p.Default_variation;
			pp.Enum_type = p.Enum_type;
			pp.Id_savegame = p.Id_savegame;
			pp.Id_youtuber = p.Id_youtuber;
			pp.Type = p.Type;
			pp.Variation = p.Variation;
			copy.pieces.Add (pp);
		}
		copy.sex = sex;
		return copy;
	}
	
	/// <summary>
	/// Picks one catalog item uniformly and applies its model, variation and color; a null or empty
	/// list leaves the piece unchanged. SetPiece first resets the variation to its default, and
	/// SetVariation then overrides it.
	/// </summary>
	public static void SetRandomPiece (AvatarData a, PieceData.Type type, List<DAO.Cloth_item> possibles)
	{
		if (possibles != null && possibles.Count > 0)
		{
			DAO.Cloth_item item = possibles [UnityEngine.Random.Range (0, possibles.Count)];
			
			a.SetPiece (type, (int)item.Model);
			a.SetVariation (type, (int)item.Variation);
			a.SetColor (type, (int)item.Color);
		}
	}
	
	enum Race
	{
		White,
		Black,
		Yellow
	}
	
	/// <summary>
	/// Rolls a random look for the given sex. Race is White when rnd is below 0.5, Black below 0.75
	/// and Yellow otherwise, giving 50/25/25 odds. A male gets a beard with a chance of 1 in 3, any
	/// avatar gets a hat 1 in 20 and glasses 1 in 15, and earrings come 1 in 22 for men and 1 in 10
	/// for women. Each piece type then gets its model, variation and color in that order, because
	/// each later choice is indexed by the earlier one.
	/// </summary>
	public static AvatarData CreateRandom (AvatarData.ESex _sex)
	{
		AvatarData a = new AvatarData ();
		a.sex = _sex;
		
		bool getsABeard = false;
		if (a.sex == ESex.Male)
		{
			if (UnityEngine.Random.Range (0, 3) == 0) 
			{
				getsABeard = true;
			}
		}
		
		Race race;
		float rnd = UnityEngine.Random.Range (0f, 1f);
		if (rnd < 0.5f)
		{
			race = Race.White;
		}
		else if (rnd < 0.75f)
		{
			race = Race.Black;
		}
		else
		{
			race = Race.Yellow;
		}
		
		// Loaded once here and filtered for each clothing type inside the loop.
		DAO.Cloth_items clothes = ClothDAO.GetAll ();
		
		ClothDAO.Dresscode dresscodeForThisAvatar;
		if (a.sex == ESex.Female)
		{
			dresscodeForThisAvatar = ClothDAO.Dresscode.Informal;
		}
		else
		{
			dresscodeForThisAvatar = ClothDAO.Dresscode.Informal;
		}
		
		bool getsAHat = UnityEngine.Random.Range (0, 20) == 0;
		bool getsGlasses = UnityEngine.Random.Range (0, 15) == 0;
		bool getsEarning = a.sex == ESex.Male ? UnityEngine.Random.Range (0, 22) == 0 : UnityEngine.Random.Range (0, 10) == 0;
		bool getsNecklace = false;

		// Necklace odds depend on dresscode and sex: none for a formal male, 1 in 10 for a formal
		// female or an informal male, and 1 in 5 for an informal female.
		if (dresscodeForThisAvatar == ClothDAO.Dresscode.Formal)
		{
			if (a.sex == ESex.Male)
			{
				getsNecklace = false;
			}
			else
			{
				getsNecklace = UnityEngine.Random.Range (0, 10) == 0;
			}
		}
		else
		{
			if (a.sex == ESex.Male)
			{
				getsNecklace = UnityEngine.Random.Range (0, 10) == 0;
			}
			else
			{
				getsNecklace = UnityEngine.Random.Range (0, 5) == 0;
			}
		}
		
		foreach (int i in PieceData.PieceDataValuesHelper)
		{
			PieceData.Type pieceType = (PieceData.Type)i;
			PieceData[] pieces = AvatarCombination.instance.GetPiecesForAvatar (pieceType, (PieceData.Sex)a.sex);
			// A type with no models for this sex keeps the defaults set by the constructor.
			if (pieces.Length == 0)
			{
				continue;
			}
			
			DAO.Avatar_piece pieceData = a.pieces.Find (o => {return o.Enum_type == (int)pieceType;});
			
			// Clothing comes only from catalog items that match this sex, type and dresscode and
			// are flagged for character creation. These types skip the index rolls below, so their
			// variation and color come from the chosen catalog item.
			if (pieceType == PieceData.Type.body || pieceType == PieceData.Type.shoes || pieceType == PieceData.Type.legs)
			{
				List<DAO.Cloth_item> setPieces = clothes.FindAll (c => {return c.Sex == (int)a.sex && c.Type == (int)pieceType && c.Dresscode == (int)dresscodeForThisAvatar && c.Is_in_character_creation == 1;});
				
				SetRandomPiece (a, pieceType, setPieces);
			}
			else
			{
				if (pieceType == PieceData.Type.eyes)
				{
					// The eye model is drawn from a race-specific list of indices; for example,
					// Black gives 0 or 2.
					int [] values = null;
					if (race == Race.White)
					{
						values = new int[]{0,2,3};
					}
					else if (race == Race.Black)
					{
						values = new int[]{0,2};
					}
					else if (race == Race.Yellow)
					{
						values = new int[]{1,3};
					}
					
					if (values!=null && values.Length>0)
					{
						pieceData.Type = (long)(values[UnityEngine.Random.Range(0, values.Length)]);
					}
				}
				else if (pieceType == PieceData.Type.piercing)
				{
					// A chosen accessory gets an index from 1 upward, and an accessory that is not
					// chosen gets index 0. With 4 models, a chosen earring gets 1, 2 or 3, because
					// the upper bound of the int Range is exclusive.
					if (getsEarning)
					{
						pieceData.Type = UnityEngine.Random.Range (1, pieces.Length);
					}
					else
					{
						pieceData.Type = 0;
					}
				}
				else if (pieceType == PieceData.Type.glasses)
				{
					if (getsGlasses)
					{
						pieceData.Type = UnityEngine.Random.Range (1, pieces.Length);
					}
					else
					{
						pieceData.Type = 0;
					}
				}
				else if (pieceType == PieceData.Type.hat)
				{
					if (getsAHat)
					{
						pieceData.Type = UnityEngine.Random.Range (1, pieces.Length);
					}
					else
					{
						pieceData.Type = 0;
					}
				}
				else if (pieceType == PieceData.Type.beard)
				{
					if (getsABeard)
					{
						pieceData.Type = UnityEngine.Random.Range (1, pieces.Length);
					}
					else
					{
						pieceData.Type = 0;
					}
				}
				else if (pieceType == PieceData.Type.neck)
				{
					if (getsNecklace)
					{
						pieceData.Type = UnityEngine.Random.Range (1, pieces.Length);
					}
					else
					{
						pieceData.Type = 0;
					}
				}
				else if (pieceType == PieceData.Type.hair)
				{
					// White and Yellow avatars never get hair models 7, 8 or 9, so with 10 models
					// their candidates are 0 to 6. Black avatars draw from every model.
					List<int> posibilities = new List<int>();
					List<int> badList = new List<int>(){7,8,9};
					
					if (race == Race.White || race==Race.Yellow)
					{
						for (int k = 0 ; k < pieces.Length ; k++)
						{
							if (!badList.Contains (k))
							{
								posibilities.Add (k);
							}
						}
						pieceData.Type = posibilities[UnityEngine.Random.Range(0,posibilities.Count)];
					}
					else
					{
						pieceData.Type = UnityEngine.Random.Range (0, pieces.Length);
					}
				}
				else
				{
					pieceData.Type = UnityEngine.Random.Range (0, pieces.Length);
				}
				
				// A model without variations skips both the variation and the color roll, so those
				// keep their earlier values.
				if (pieces[pieceData.Type].variacionsData.Count == 0)
				{
					continue;
				}
				
				// The mouth variation comes from race and sex lists instead of the full range;
				// White and Yellow share the same lists.
				if (pieceType == PieceData.Type.mouth)
				{
					int [] values = null;
					if (race == Race.White)
					{
						if (a.sex == ESex.Male)
						{
							values = new int[]{0,2,5,6};
						}
						else
						{
							values = new int[]{0,2,3,5,6};
						}
					}
					else if (race == Race.Yellow)
					{
						if (a.sex == ESex.Male)
						{
							values = new int[]{0,2,5,6};
						}
						else
						{
							values = new int[]{0,2,3,5,6};
						}
					}
					else if (race == Race.Black)
					{
						if (a.sex == ESex.Male)
						{
							values = new int[]{1,3,4};
						}
						else
						{
							values = new int[]{1,3,4};
						}
					}
					
					if (values!=null && values.Length>0)
					{
						pieceData.Variation = (long)(values[UnityEngine.Random.Range(0, values.Length)]);
					}
				}
				else
				{
					pieceData.Variation = UnityEngine.Random.Range (0, pieces[pieceData.Type].variacionsData.Count);
				}
				
				// When the chosen variation has no colors, the loop stops here and the color index
				// stays as it was.
				if (pieces[pieceData.Type].variacionsData[(int)pieceData.Variation].color.Count == 0)
				{
					continue;
				}
				
				// Skin color indices depend on race: White 7 to 10, Black 3 to 6 and Yellow 0 to
				// 3, so index 3 is shared by Black and Yellow.
				if (pieceType == PieceData.Type.skin)
				{
					int [] values = null;
					if (race == Race.White)
					{
						values = new int[]{7,8,9,10};
					}
					else if (race == Race.Black)
					{
						values = new int[]{3,4,5,6};
					}
					else if (race == Race.Yellow)
					{
						values = new int[]{0,1,2,3};
					}
					
					if (values!=null && values.Length>0)
					{
						pieceData.Color = (long)(values[UnityEngine.Random.Range(0, values.Length)]);
					}
				}
				else if (pieceType == PieceData.Type.hair)
				{
					if (race == Race.White || race==Race.Yellow)
					{
						pieceData.Color = UnityEngine.Random.Range (0, pieces[pieceData.Type].variacionsData[(int)pieceData.Variation].color.Count);
					}
					else if (race == Race.Black)
					{
						// Black hair color is limited to indices 1, 2 or 4.
						List<int> posibles = new List<int>(){1,2,4};
						pieceData.Color = posibles[UnityEngine.Random.Range (0, posibles.Count)];
					}
				}
				else
				{
					pieceData.Color = UnityEngine.Random.Range (0, pieces[pieceData.Type].variacionsData[(int)pieceData.Variation].color.Count);
				}
			}
		}
		
		// Runs after the loop so hair and beard are both final whatever order the types come in.
		// The beard takes the hair color only when the hair model index is above 0.
		if (getsABeard)
		{
			DAO.Avatar_piece pieceDataHair = a.GetPiece (PieceData.Type.hair);
			DAO.Avatar_piece pieceDataBeard = a.GetPiece (PieceData.Type.beard);
			
			if (pieceDataHair.Type>0)
			{
				pieceDataBeard.Color = pieceDataHair.Color;				
			}
		}
		
		return a;
	}
	
	/// <summary>
	/// Picks a sex with even odds and then delegates to the sex-specific overload.
	/// </summary>
	public static AvatarData CreateRandom()
	{
		ESex _sex;
		if (UnityEngine.Random.Range (0, 2) == 0)
		{
			_sex = ESex.Male;
		}
		else
		{
			_sex = ESex.Female;
		}
		
		return CreateRandom (_sex);
	}
	
	/// <summary>
	/// Resets the model and variation indices to each record's defaults; Color is left as it was.
	/// </summary>
	public void Default ()
	{
		foreach (int i in PieceData.PieceDataValuesHelper)
		{
			PieceData.Type t = (PieceData.Type)i;
			
			pieces.Find (o => {return o.Enum_type == (int)t;}).Type = pieces.Find (o => {return o.Enum_type == (int)t;}).Default_type;
			pieces.Find (o => {return o.Enum_type == (int)t;}).Variation = pieces.Find (o => {return o.Enum_type == (int)t;}).Default_variation;
		}
	}
	
	/// <summary>
	/// Replaces the pieces with those stored for the given id; the sex is unchanged.
	/// </summary>
	public void BackToOriginalPieces (int id)
	{
		pieces = AvataDataDAO.GetAvatarPieces (id);
	}
	
	/// <summary>
	/// After the flip, the indices are reset because they point into sex-specific arrays and may
	/// not fit the other sex's lists.
	/// </summary>
	public void ChangeSex ()
	{
		if (this.sex == ESex.Female)
		{
			this.sex = ESex.Male;
		}
		else
		{
			this.sex = ESex.Female;
		}
		
		this.Default ();
	}
	
	/// <summary>
	/// Advances the color index and wraps it to 0; with 3 colors, index 2 becomes 0. Nothing
	/// changes when the model or variation index is out of range for the current sex.
	/// </summary>
	public void ChangeColor (PieceData.Type t)
	{
		DAO.Avatar_piece pieceData = this.pieces.Find (o => {return o.Enum_type == (long)t;});
		PieceData [] variables = AvatarCombination.instance.GetPiecesForAvatar (t, (PieceData.Sex)this.sex);

		if (pieceData.Type >= 0 && pieceData.Type < variables.Length)
		{
			if (pieceData.Variation>=0 && pieceData.Variation<variables[pieceData.Type].variacionsData.Count)
			{
				Color [] colores	= variables[pieceData.Type].variacionsData[(int)pieceData.Variation].color.ToArray();
				DAO.Avatar_piece cambiar = this.pieces.Find (o => {return o.Enum_type == (long)t;});
				cambiar.Color++;
				if (cambiar.Color >= colores.Length)
				{
					cambiar.Color = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Advances the variation and wraps it past the model's variation count; with two variations,
	/// index 1 becomes 0. The color index is not touched.
	/// </summary>
	public void ChangeVariation (PieceData.Type t)
	{
		DAO.Avatar_piece pieceData = this.pieces.Find (o => {return o.Enum_type == (long)t;});
		PieceData [] variables = AvatarCombination.instance.GetPiecesForAvatar (t, (PieceData.Sex)this.sex);

		if (pieceData.Type >= 0 && pieceData.Type < variables.Length)
		{
			PieceData variable				= variables[pieceData.Type];
			pieceData.Variation++;
			if (pieceData.Variation >= variable.variacionsData.Count)
			{
				pieceData.Variation = 0;
			}
		}
	}
	
	/// <summary>
	/// Advances the model index and wraps it to 0 at the number of models for this sex; the
	/// variation and color indices are left as they were.
	/// </summary>
	public void ChangePiece (PieceData.Type t)
	{
		PieceData [] pieces				= AvatarCombination.instance.GetPiecesForAvatar (t, (PieceData.Sex)this.sex);
		DAO.Avatar_piece pieceData		= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		
		pieceData.Type++;
		pieceData.Variation = pieceData.Variation;
		if (pieceData.Type >= pieces.Length)
		{
			pieceData.Type = 0;
		}
	}
	
	/// <summary>
	/// Returns the live record, so changes to it alter this avatar; returns null when no record has
	/// that type.
	/// </summary>
	public DAO.Avatar_piece GetPiece (PieceData.Type t)
	{
		DAO.Avatar_piece pieceData		= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		return pieceData;
	}
	
	/// <summary>
	/// Setting a model also resets the variation to the record's default.
	/// </summary>
	public void SetPiece (PieceData.Type t, int model)
	{
		DAO.Avatar_piece pieceData		= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		pieceData.Type					= model;
		pieceData.Variation				= pieceData.Default_variation;		
	}
	
	public void SetVariation (PieceData.Type t, int variation)
	{
		DAO.Avatar_piece pieceData		= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		pieceData.Variation				= variation;		
	}
	
	public void SetColor (PieceData.Type t, int color)
	{
		DAO.Avatar_piece pieceData		= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		pieceData.Color					= color;
	}
	
	/// <summary>
	/// Returns the model's prefab path and writes the variation's texture path into texture. The
	/// texture keeps the caller's value when the model has no variations or the variation index is
	/// invalid. The method returns an empty string when there are no models, no record, or the
	/// model index is out of range.
	/// </summary>
	public string GetGenericPartAndTexture (ref string texture, PieceData.Type t)
	{
		string enganche					= string.Empty;		
		PieceData [] options			= AvatarCombination.instance.GetPiecesForAvatar (t, (PieceData.Sex)this.sex);
		
		if (options.Length == 0)
		{
			return string.Empty;
		}
		
		DAO.Avatar_piece pieceData 			= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		if (pieceData == null)
		{
			return string.Empty;
		}		
		
		if (pieceData.Type >= 0 && pieceData.Type < options.Length)
		{
			enganche						= options[pieceData.Type].prefabPath;
			if (options[pieceData.Type].variacionsData.Count > 0)
			{
				if (pieceData.Variation >= 0 && pieceData.Variation < options[pieceData.Type].variacionsData.Count)
				{
					texture					= options[pieceData.Type].variacionsData[(int)pieceData.Variation].texture_path;
				}
			}
		}
		return enganche;
	}	
	
	/// <summary>
	/// Returns the tint at the record's color index, or white when the record is missing or any
	/// index is out of range.
	/// </summary>
	public Color GetCurrentColor (PieceData.Type t)
	{
		Color c = Color.white;
		
		DAO.Avatar_piece pieceData 			= this.pieces.Find (o => {return o.Enum_type == (long)t;});
		PieceData[] options					= AvatarCombination.instance.GetPiecesForAvatar (t, (PieceData.Sex)this.sex);
		if (pieceData != null && pieceData.Type >= 0 && pieceData.Type < options.Length)
		{
			if ((pieceData.Variation >= 0 && pieceData.Variation < options[pieceData.Type].variacionsData.Count))
			{
				Color [] colors			= options[pieceData.Type].variacionsData[(int)pieceData.Variation].color.ToArray();
				if (pieceData.Color >= 0 && pieceData.Color < colors.Length)
				{
					c = colors[pieceData.Color];
				}
			}
		}
		return c;
	}
	
	public string GetAvatarPath ()
	{
		return "Animator/SKELETON";
	}
}
