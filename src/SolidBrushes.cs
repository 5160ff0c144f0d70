using System.Collections.Generic;
using System.Drawing;

namespace Sellario
{
	/// <summary>
	/// Shared solid brushes, one per color. The brushes are kept for the process and must not be
	/// disposed by callers.
	/// </summary>
	public static class SolidBrushes
	{
		private static Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

		public static SolidBrush GetBrush(Color color)
		{
			lock (brushes)
			{
				SolidBrush brush;
				if (!brushes.TryGetValue(color, out brush))
				{
					brush = new SolidBrush(color);
					brushes.Add(color, brush);
				}
				return brush;
			}
		}
	}
}
