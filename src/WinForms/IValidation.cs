using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// A check on one control that shows its error through the ErrorProvider when one is set.
	/// </summary>
	public interface IValidation
	{
		Control Control { get; set; }
		ErrorProvider ErrorProvider { get; set; }
		bool Validate();
	}
}
