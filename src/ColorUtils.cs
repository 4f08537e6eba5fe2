/*
 * Converts an HSV colour to RGB channels by splitting the hue circle into six sectors.
 */
using System;

public class ColorUtils
{
	/// <summary>
	/// h in degrees, s and v from 0 to 1; the channels come out from 0 to 255.
	/// </summary>
	public static void HsvToRgb(float h, float s, float v, out int r, out int g, out int b)
	{
		float chroma = v * s;
		// Wraps h into 0 to 360, negative values included, then divides by 60. For example, h =
		// -30 becomes 330 and sector 5.5, which falls to the default case.
		float sector = (((h % 360f) + 360f) % 360f) / 60f;
		float second = chroma * (1f - Math.Abs(sector % 2f - 1f));
		float[] rgb;
		
		switch ((int)sector)
		{
			case 0:
				rgb = new float[] { chroma, second, 0f };
				break;
			case 1:
				rgb = new float[] { second, chroma, 0f };
				break;
			case 2:
				rgb = new float[] { 0f, chroma, second };
				break;
			case 3:
				rgb = new float[] { 0f, second, chroma };
				break;
			case 4:
				rgb = new float[] { second, 0f, chroma };
				break;
			default:
				rgb = new float[] { chroma, 0f, second };
				break;
		}
		
		// For h = 120, s = 1 and v = 1: chroma is 1, the sector is 2, second is 0 and v - chroma
		// is 0, which gives (0, 255, 0).
		float lightness = v - chroma;
		r = (int)Math.Round((rgb[0] + lightness) * 255f);
		g = (int)Math.Round((rgb[1] + lightness) * 255f);
		b = (int)Math.Round((rgb[2] + lightness) * 255f);
	}
}
