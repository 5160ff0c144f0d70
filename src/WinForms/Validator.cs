using System.Collections.Generic;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Validation service of one BindingManager: holds the checks and the ErrorProvider that shows
	/// their errors.
	/// </summary>
	public class Validator
	{
		private ErrorProvider errorProvider = new ErrorProvider();
		private List<IValidation> validations = new List<IValidation>();

		public ErrorProvider ErrorProvider
		{
			get { return errorProvider; }
		}

		public void Add(IValidation validation)
		{
			validation.ErrorProvider = errorProvider;
			validations.Add(validation);
		}

		/// <summary>
		/// Runs every check; all of them run so that every error is shown.
		/// </summary>
		public bool Validate()
		{
			bool result = true;
			foreach (IValidation validation in validations)
				result &= validation.Validate();
			return result;
		}

		/// <summary>
		/// Runs the checks of one control.
		/// </summary>
		public bool Validate(Control control)
		{
			bool result = true;
			foreach (IValidation validation in validations)
			{
				if (validation.Control == control)
					result &= validation.Validate();
			}
			return result;
		}

		/// <summary>
		/// Shows the message beside the control; null clears it.
		/// </summary>
		public void SetError(Control control, string message)
		{
			errorProvider.SetError(control, message ?? string.Empty);
		}
	}
}
