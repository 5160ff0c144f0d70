using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// A node of a tree shown in a grid: one row of the grid.
	/// </summary>
	public class TreeGridNode : DataGridViewRow
	{
	}

	/// <summary>
	/// Cell of a TreeGridColumn.
	/// </summary>
	public class TreeGridCell : DataGridViewTextBoxCell
	{
	}
}
