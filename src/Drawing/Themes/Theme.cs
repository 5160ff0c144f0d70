namespace Sellario.Drawing.Themes
{
	/// <summary>
	/// Painting styles that ThemeRenderer knows.
	/// </summary>
	public enum Theme
	{
		Aqua
	}
}
