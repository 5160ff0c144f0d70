namespace Sellario.WinForms
{
	/// <summary>
	/// Time an editor gives a date: the one entered, the first instant of the day or the last one.
	/// </summary>
	public enum EditorTimeMode
	{
		NotFixed,
		Min,
		Max
	}
}
