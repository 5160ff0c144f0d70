/*
 * Converts a color to hue, saturation and light, scales only the light, and turns the result back
 * into RGB with the same alpha. FromHsl builds two bounds, p and q, from light and saturation, and
 * ToByte uses them to place each channel on the hue circle.
 */
using System;
using System.Drawing;

namespace Sellario.Drawing
{
	public static class ColorUtil
	{
		/// <summary>
		/// Returns the color with its light (HSL) multiplied by factor, e.g. 1.3 is 30% lighter;
		/// the light stays within 0..1 and alpha is kept.
		/// </summary>
		public static Color ModifyBrightness(Color color, double factor)
		{
			HueSaturationLight hsl = new HueSaturationLight();
			// GetHue returns degrees from 0 to 360; dividing by 360 gives the 0..1 range in which
			// the ±1/3 channel offsets below are measured.
			hsl.H = color.GetHue() / 360.0;
			hsl.S = color.GetSaturation();
			hsl.L = color.GetBrightness() * factor;
			return FromHsl(color.A, hsl);
		}

		private static Color FromHsl(int alpha, HueSaturationLight hsl)
		{
			if (hsl.S == 0)
			{
				// With no saturation all three channels equal the light, e.g. L 0.5 gives
				// Math.Round(127.5) = 128.
				int gray = (int)Math.Round(hsl.L * 255);
				return Color.FromArgb(alpha, gray, gray, gray);
			}
			// Example: L 0.25 and S 0.5 give q = 0.375 and p = 0.125.
			double q = hsl.L < 0.5 ? hsl.L * (1 + hsl.S) : hsl.L + hsl.S - hsl.L * hsl.S;
			double p = 2 * hsl.L - q;
			return Color.FromArgb(alpha,
				ToByte(p, q, hsl.H + 1.0 / 3), ToByte(p, q, hsl.H), ToByte(p, q, hsl.H - 1.0 / 3));
		}

		private static int ToByte(double p, double q, double t)
		{
			// Wraps t back into 0..1, e.g. -1/3 becomes 2/3.
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			double value;
			// Pure red (H 0): the red channel gets t = 1/3, which yields q; green gets t = 0,
			// which yields p; blue gets t = 2/3, which also yields p.
			if (t < 1.0 / 6) value = p + (q - p) * 6 * t;
			else if (t < 0.5) value = q;
			else if (t < 2.0 / 3) value = p + (q - p) * (2.0 / 3 - t) * 6;
			else value = p;
			return (int)Math.Round(value * 255);
		}
	}
}
