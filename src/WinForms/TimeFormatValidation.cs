using System.Windows.Forms;
using Sellario.WinForms.Controls;

namespace Sellario.WinForms
{
	/// <summary>
	/// Fails when a time selector holds text that is not a valid time; an empty one passes.
	/// </summary>
	public class TimeFormatValidation : IValidation
	{
		private Control control;
		private ErrorProvider errorProvider;

		public ErrorProvider ErrorProvider
		{
			get { return errorProvider; }
			set { errorProvider = value; }
		}

		public Control Control
		{
			get { return control; }
			set { control = value; }
		}

		public TimeFormatValidation(TimeSelector control)
		{
			this.control = control;
		}

		public bool Validate()
		{
			TimeSelector selector = (TimeSelector)control;
			bool success = selector.Text.Replace(":", string.Empty).Trim().Length == 0 || selector.Time.HasValue;
			if (errorProvider != null)
			{
				string error = success ? null : "Hora no válida";
				errorProvider.SetError(control, error);
			}
			return success;
		}
	}
}
