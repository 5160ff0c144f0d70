namespace Sellario.SystemBase
{
	/// <summary>
	/// How items are picked in the organization tree.
	/// </summary>
	public enum SelectMode
	{
		None,
		CheckBoxes
	}
}
