// Stand-in for the HSBColor utility: a colour as hue, saturation, brightness and alpha (each 0..1), converted to and from RGB.
using System;
using UnityEngine;

[Serializable]
public struct HSBColor
{
	public float h;
	public float s;
	public float b;
	public float a;

	public HSBColor(float h, float s, float b, float a)
	{
		this.h = h;
		this.s = s;
		this.b = b;
		this.a = a;
	}

	public HSBColor(float h, float s, float b) : this(h, s, b, 1f)
	{
	}

	public static HSBColor FromColor(Color color)
	{
		float max = Math.Max(color.r, Math.Max(color.g, color.b));
		float min = Math.Min(color.r, Math.Min(color.g, color.b));
		float delta = max - min;
		float hue = 0f;
		if (delta > 0f)
		{
			if (max == color.r)
			{
				hue = (color.g - color.b) / delta;
			}
			else if (max == color.g)
			{
				hue = 2f + (color.b - color.r) / delta;
			}
			else
			{
				hue = 4f + (color.r - color.g) / delta;
			}
			hue /= 6f;
			if (hue < 0f)
			{
				hue += 1f;
			}
		}
		return new HSBColor(hue, max > 0f ? delta / max : 0f, max, color.a);
	}

	public static Color ToColor(HSBColor hsb)
	{
		float brightness = hsb.b;
		if (hsb.s <= 0f)
		{
			return new Color(brightness, brightness, brightness, hsb.a);
		}
		float sector = (hsb.h - (float)Math.Floor(hsb.h)) * 6f;
		int i = (int)Math.Floor(sector);
		float f = sector - i;
		float p = brightness * (1f - hsb.s);
		float q = brightness * (1f - hsb.s * f);
		float t = brightness * (1f - hsb.s * (1f - f));
		switch (i)
		{
			case 0: return new Color(brightness, t, p, hsb.a);
			case 1: return new Color(q, brightness, p, hsb.a);
			case 2: return new Color(p, brightness, t, hsb.a);
			case 3: return new Color(p, q, brightness, hsb.a);
			case 4: return new Color(t, p, brightness, hsb.a);
			default: return new Color(brightness, p, q, hsb.a);
		}
	}
}
