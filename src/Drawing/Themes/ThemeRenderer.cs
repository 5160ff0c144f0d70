using System.Drawing;
using System.Drawing.Drawing2D;

namespace Sellario.Drawing.Themes
{
	/// <summary>
	/// Gives the gradients used to paint headers in a theme's style.
	/// </summary>
	public class ThemeRenderer
	{
		private Theme theme;

		public ThemeRenderer(Theme theme)
		{
			this.theme = theme;
		}

		public Theme Theme
		{
			get { return theme; }
		}

		/// <summary>
		/// Aqua header: a light upper half, the color itself in the lower half, lighter again at
		/// the bottom edge. For a vertical LinearGradientBrush's InterpolationColors.
		/// </summary>
		public ColorBlend GetHeaderBlend(Color color)
		{
			ColorBlend blend = new ColorBlend(4);
			blend.Colors = new Color[] {
				ColorUtil.ModifyBrightness(color, 1.4),
				ColorUtil.ModifyBrightness(color, 1.15),
				color,
				ColorUtil.ModifyBrightness(color, 1.2) };
			blend.Positions = new float[] { 0f, 0.5f, 0.5f, 1f };
			return blend;
		}
	}
}
