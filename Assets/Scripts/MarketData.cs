/*
 * Static tuning tables for an audience and revenue model.
 */
using System;
using UnityEngine;

[Serializable]
public class MarketData
{
	public enum MarketLanguages
	{
		English,
		Spanish,
		Chinese
	}
	/// <summary>
	/// Three entries each here and in MarketCPM, the same count as MarketLanguages.
	/// </summary>
	public static float[] PotentialAudience = new float[] { 800f, 550f, 1500f };
	public const float ViewsFactor = 0.0005f;
	public const float OrganicViewsFactor = 0.002f;
	public static float[] MarketCPM = new float[] { 1.6f, 1.4f, 1.2f };
	public static TargetPublic market_weight = new TargetPublic (0.7f, 0.7f, 0.3f, 0.55f);
	public const float SuscriptionPerViewFactor = 50.0f;

	public static TargetPublic[] cpm_weight = new TargetPublic[] {
		new TargetPublic (0.9f, 0.7f, 0.2f, 0.4f),
		new TargetPublic (0.8f, 0.6f, 0.4f, 0.5f),
		new TargetPublic (0.6f, 0.5f, 0.6f, 0.6f),
		new TargetPublic (0.4f, 0.6f, 0.8f, 0.7f),
		new TargetPublic (0.3f, 0.7f, 1.0f, 0.9f)
	};
	public static float[] reference_values = new float[] { 0.1f, 0.3f, 0.5f, 0.7f, 0.9f };

	/// <summary>
	/// Maps 0–1 to one of five segments, the size of cpm_weight and reference_values: 0.35 → 3 → 1,
	/// and 1.0 → 10 → 5, clamped to 4.
	/// </summary>
	public static int getReferenceSegment (float value)
	{
		value = Mathf.Clamp (value, 0f, 1f);
		int segment = (int)(value * 10);
		return Mathf.Clamp (segment / 2, 0, 4);
	}
}
