/*
 * Keeps one application-wide theme renderer, which is built with the Aqua theme on first read
 * unless a caller has already assigned one.
 */
using Sellario.Drawing;
using Sellario.Drawing.Themes;
using Sellario.DatabaseApp;

namespace Sellario.DatabaseApp
{
	/// <summary>
	/// Application theme.
	/// </summary>
	public sealed class AppTheme
	{
		private static ThemeRenderer _renderer;

		/// <summary>
		/// Theme renderer.
		/// </summary>
		public static ThemeRenderer Renderer 
		{
			get
			{
				if(_renderer == null) {
					_renderer = new ThemeRenderer(Theme.Aqua);
				}
				return _renderer;
			}
			set
			{
				// Assigning null makes the next read build a fresh Aqua renderer.
				_renderer = value;
			} 
		}
	}
}
