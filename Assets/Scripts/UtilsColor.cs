/*
 * Converts colours between RGB and HSV. RGBToHSV takes the largest channel as v and the spread
 * over that maximum as s, and sets h by which channel is largest. HSVToRGB splits h into six
 * sectors and builds the colour from v and three derived levels.
 */
using UnityEngine;

/// <summary>
/// Colour conversion between RGB and HSV (h, s and v from 0 to 1).
/// </summary>
public static class UtilsColor
{
	public static void RGBToHSV(Color rgb, out float h, out float s, out float v)
	{
		float max = Mathf.Max(rgb.r, Mathf.Max(rgb.g, rgb.b));
		float min = Mathf.Min(rgb.r, Mathf.Min(rgb.g, rgb.b));
		float delta = max - min;

		v = max;
		s = max > 0f ? delta / max : 0f;

		if (delta <= 0f)
			h = 0f;
		else if (max == rgb.r)
			h = (rgb.g - rgb.b) / delta;
		else if (max == rgb.g)
			h = 2f + (rgb.b - rgb.r) / delta;
		else
			h = 4f + (rgb.r - rgb.g) / delta;

		// Before this step h counts sixths of the wheel. For (1, 0, 0.5), red is largest, so h =
		// (0 - 0.5) / 1 = -0.5, then -0.083, and the wrap below makes it 0.917.
		h /= 6f;
		if (h < 0f)
			h += 1f;
	}

	public static Color HSVToRGB(float h, float s, float v)
	{
		if (s <= 0f)
			return new Color(v, v, v);

		float sector = (h - Mathf.Floor(h)) * 6f;
		int i = (int)Mathf.Floor(sector);
		float f = sector - i;
		float p = v * (1f - s);
		float q = v * (1f - s * f);
		float t = v * (1f - s * (1f - f));

		switch (i)
		{
		case 0: return new Color(v, t, p);
		case 1: return new Color(q, v, p);
		case 2: return new Color(p, v, t);
		case 3: return new Color(p, q, v);
		case 4: return new Color(t, p, v);
		default: return new Color(v, p, q);
		}
	}
}
