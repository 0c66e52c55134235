/*
 * In-place Fisher–Yates shuffle: from the end, each slot swaps with a random slot at or before it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class Extensions
{
	public static void Shuffle<T> (this IList<T> list)
	{
		System.Random rng = new System.Random ();
		int n = list.Count;
		while (n > 1) {
			n--;
			int k = rng.Next (n + 1);
			T value = list [k];
			list [k] = list [n];
			list [n] = value;
		}
	}
}
