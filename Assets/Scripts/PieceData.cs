using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One selectable model of an avatar part (AvatarCombination lists them per part and sex): the
/// prefab to load and its texture variations, each with the colours it can be tinted with.
/// Avatar_piece rows point into these lists by index (Type = model, Variation, Color).
/// </summary>
[System.Serializable]
public class PieceData
{
	/// <summary>
	/// The avatar parts; stored as avatar_piece.enum_type and cloth_item.type.
	/// </summary>
	public enum Type
	{
		skin,
		body,
		hair,
		eyebrows,
		eyes,
		mouth,
		beard,
		torso,
		legs,
		shoes,
		hat,
		glasses,
		neck,
		piercing
	}

	/// <summary>
	/// Same order as AvatarData.ESex, which is cast to it.
	/// </summary>
	public enum Sex
	{
		Male,
		Female
	}

	/// <summary>
	/// Every part, in enum order, for walking all of an avatar's pieces.
	/// </summary>
	public static readonly Type[] PieceDataValuesHelper = (Type[])System.Enum.GetValues(typeof(Type));

	[System.Serializable]
	public class Variacion
	{
		public string texture_path;
		public List<Color> color = new List<Color>();
	}

	public Type type;
	public Sex sex;
	public string prefabPath;
	public List<Variacion> variacionsData = new List<Variacion>();
}
