// Scene data of the house's furniture for everyday life: the closet with its mirror (dressing),
// the bookshelf with its book (courses and study), the armchair (sitting) and the things the
// mother cleans. House() calls this after its own furniture.
using UnityEngine;

public static partial class Scenes
{
	static void HouseLife()
	{
		Furniture<TClothCloset>("closet", new Vector3(-3f, 0f, -1f)).gameObject.AddComponent<MirrorEffect>();
		// The book the character takes from the shelf, and its cover, which the hand holds apart.
		TShelvesBooks shelves = Furniture<TShelvesBooks>("bookshelf", new Vector3(3f, 0f, -1f));
		shelves.book = Point(shelves.gameObject, "book");
		Point(shelves.book.gameObject, "book_l");
		// The armchair makes its own sitting point.
		Furniture<TMovieSeat>("armchair", new Vector3(0f, 0f, 3f));
		Furniture<TCleanable>("shelf", new Vector3(-2f, 0f, 3f));
		Furniture<TCleanable>("table", new Vector3(2f, 0f, 3f));
	}
}
