using System.Windows.Forms;

namespace Sellario.WinForms.Controls
{
	/// <summary>
	/// Separator line: a label two pixels high with a sunken border.
	/// </summary>
	public class Line : Label
	{
	}
}
