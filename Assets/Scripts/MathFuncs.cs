/*
 * Random-number and small string helpers. The random methods share one System.Random, created on
 * first use.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using Debug = UnityEngine.Debug;

public class MathFuncs
{

	private static System.Random rand;

	public MathFuncs ()
	{
	}

	/// <summary>
	/// r runs 0 to 99, so prob 30 is true 30% of the time; 0 never is, 100 always is.
	/// </summary>
	public static bool CheckProbability (int prob)
	{
		if (rand == null)
			rand = new System.Random ();
		int r = rand.Next (0, 100);
		return (r < prob);
	}

	/// <summary>
	/// max is exclusive.
	/// </summary>
	public static int RandomRange (int min, int max)
	{
		if (rand == null)
			rand = new System.Random ();
		return rand.Next (min, max);
	}

	// Returns an float
	public static float RandomRange (float min, float max)
	{
		if (rand == null)
			rand = new System.Random ();
		return (float)rand.NextDouble () * (max - min) + min;
	}

	// Random enum
	public static T RandomEnumValue<T> ()
	{
		var v = Enum.GetValues (typeof(T));
		return (T)v.GetValue (RandomRange (0, v.Length));
	}

	// More normalized random distribution
	public static float NormalizedRandom (float min, float max, int inverse_dispersion)
	{
		// Averaging several uniform draws bunches results toward the middle; larger values narrow
		// the spread.
		if (inverse_dispersion < 1)
			inverse_dispersion = 1;
		float v = 0.0f;
		for (int i = 0; i < inverse_dispersion; i++) {
			v += RandomRange (min, max);
		}
		return v / inverse_dispersion;
	}

	public static int NormalizedRandom (int min, int max, int inverse_dispersion)
	{
		// max + 1 with truncation lets max itself come out: for 1 to 6 the float lies in [1, 7)
		// and truncates to 1 through 6.
		int result = (int)NormalizedRandom ((float)min, max + 1, inverse_dispersion);
		return result;
	}

	// Normal String Utilities

	public static string toTitleCase (string value)
	{
		if (value == null)
			return null;

		if (value.Length == 0)
			return value;

		StringBuilder result = new StringBuilder(value);
		result[0] = char.ToUpper(result[0]);
		// A letter is uppercased after whitespace and lowercased otherwise, so "hello WORLD"
		// becomes "Hello World".
		for (int i = 1; i < result.Length; ++i) {
			if (char.IsWhiteSpace(result[i - 1]))
				result[i] = char.ToUpper(result[i]);
			else
				result[i] = char.ToLower(result[i]);
		}
		return result.ToString();
	}

	/// <summary>
	/// Inits array with int and count separated by ','
	/// </summary>
	/// <returns>Initialized array of integers</returns>
	/// <param name="val">Value of every element.</param>
	/// <param name="count">Number of elements.</param>
	public static string stringArrayInit(int val, int count)
	{
		// stringArrayInit(0, 3) gives "0,0,0"; count 0 gives an empty string.
		StringBuilder sb = new StringBuilder(string.Empty);
		for(int i = 0; i < count; ++i) {
			if (i > 0)
				sb.Append(",");
			sb.Append(val);
		}

		return sb.ToString();
	}

	public static int stringArrayGet(string array, int index)
	{
		string[] nodes = array.Split(',');
		// Indexes past the end read as 0 rather than throwing.
		if (index < nodes.Length)
			return int.Parse(nodes[index]);
		return 0;
	}
	
	public static string stringArraySet(string array, int index, int val)
	{
		string[] nodes = array.Split(',');
		// Indexes past the end leave the list unchanged; it is never lengthened.
		if (index < nodes.Length)
			nodes[index] = val.ToString();
		
		return string.Join(",", nodes);;
	}
}
