/*
 * Static lookup tables of per-house values. Each array has six entries, the same count as the
 * names enum. FreeGamesSpace and FreeConsolesSpace index gamesSpace and consolesSpace with the
 * engine's current_house, so a new house means extending every array, or those lookups go out of
 * range.
 */
using UnityEngine;

public class HouseData {

	public static int[] alquiler = new int[] { 0, 80, 320, 950, 2500, 6000 };
	public static int[] paga = new int[] { 50, 50, 0, 0, 0, 0 };
	public static float[] mudanza = new float[] { 0, 100, 500, 2000, 10000, 0};
	public static int[] internet = new int[] { 1, 4, 8, 16, 32, 64 };
	public static int[] puestos = new int[] { 1, 1, 2, 3, 4, 5 };
	public static bool[] study = new bool[] { true, false, false, false, false, false };
	public static int[] levelReq = new int[] { 0, 0, 0, 10, 25, 30 };
	public static int[] moneyReq = new int[] { 1, 160, 0, 0, 0, 20000 };
	/// <summary>
	/// The number of consoles a house holds. Mobile platforms and PC are not counted against it.
	/// </summary>
	public static int[] consolesSpace = new int[] {2, 4, 6, 10, 20, 25};
	/// <summary>
	/// Counts rows in any purchase state except NotOwned.
	/// </summary>
	public static int[] gamesSpace = new int[]  {15, 30, 50, 75, 120, 200};
	public static int[] guests = new int[] {2,3,5,8,10,15};
	public static string[] food = new string[]  {"_food_free","_food_pay","_food_pay","_food_pay","_food_pay","_food_pay"};
	public static bool[] courses = new bool[]   { false,    true,      true,         true,        true,       true };
	public static bool[] xaxa    = new bool[]   { false,    true,      true,         true,        true,       true };
	public static bool[] homemate= new bool[]   { false,    true,      true,         true,        true,       true };
    public enum names {
		Padres,
		Piso,
		Loft,
		Apartamento,
		Mansion,
		Estacion
	};


}
