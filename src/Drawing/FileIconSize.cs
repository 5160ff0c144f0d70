namespace Sellario.Drawing
{
	/// <summary>
	/// Size of the icon taken from a file.
	/// </summary>
	public enum FileIconSize
	{
		Small,
		Large
	}
}
