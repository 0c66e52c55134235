using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Catalogue of avatar pieces (by type and sex: prefab, texture variations and their colours) and
/// cache of the prefabs and textures they use, preloaded before characters are dressed.
/// </summary>
public class AvatarCombination : MonoBehaviour
{
	[System.Serializable]
	public class PieceList
	{
		public PieceData.Type type;
		public PieceData.Sex sex;
		public PieceData[] pieces;
	}

	public static AvatarCombination instance = null;

	public PieceList[] combinations = new PieceList[0];

	/// <summary>
	/// Resources already loaded, by their path in Resources.
	/// </summary>
	public Dictionary<string, Object> cachedData = new Dictionary<string, Object>();

	// resources loaded per frame during the preload
	private const int loadsPerFrame = 20;

	void Awake()
	{
		instance = this;
	}

	public PieceData[] GetPiecesForAvatar(PieceData.Type type, PieceData.Sex sex)
	{
		foreach (PieceList list in combinations)
		{
			if (list.type == type && list.sex == sex)
				return list.pieces;
		}
		return new PieceData[0];
	}

	/// <summary>
	/// Colours of a piece's variation; null if the piece or the variation does not exist.
	/// </summary>
	public Color[] GetColors(PieceData.Type type, AvatarData.ESex sex, int piece, int variation)
	{
		PieceData[] pieces = GetPiecesForAvatar(type, (PieceData.Sex)sex);
		if (piece < 0 || piece >= pieces.Length || variation < 0 || variation >= pieces[piece].variacionsData.Count)
			return null;
		return pieces[piece].variacionsData[variation].color.ToArray();
	}

	public void PreloadData(System.Action callback)
	{
		StartCoroutine(cPreLoadData(callback));
	}

	/// <summary>
	/// Loads into cachedData the prefab and the textures of each piece of the catalogue.
	/// </summary>
	public IEnumerator cPreLoadData(System.Action callback = null)
	{
		int loads = 0;
		foreach (PieceList list in combinations)
		{
			foreach (PieceData piece in list.pieces)
			{
				if (Cache(piece.prefabPath, typeof(Object)))
					loads++;
				for (int i = 0; i < piece.variacionsData.Count; i++)
				{
					if (Cache(piece.variacionsData[i].texture_path, typeof(Texture)))
						loads++;
				}
				if (loads >= loadsPerFrame)
				{
					loads = 0;
					yield return null;
				}
			}
		}
		if (callback != null)
			callback();
	}

	private bool Cache(string path, System.Type type)
	{
		if (string.IsNullOrEmpty(path) || cachedData.ContainsKey(path))
			return false;
		cachedData.Add(path, Resources.Load(path, type));
		return true;
	}
}
