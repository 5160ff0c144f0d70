using System;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Raises ControlChanged, with the control as sender, whenever the value of one of the added
	/// controls changes.
	/// </summary>
	public class ControlValueChangeTracker
	{
		public event EventHandler ControlChanged;

		public void Add(Control control)
		{
			EventHandler handler = new EventHandler(OnControlChanged);
			if (control is EntitySelector)
			{
				((EntitySelector)control).SelectedItemChanged += handler;
				((EntitySelector)control).IdTextChanged += handler;
			}
			else if (control is CheckBox)
				((CheckBox)control).CheckedChanged += handler;
			else if (control is ComboBox)
				((ComboBox)control).SelectedIndexChanged += handler;
			else if (control is DateTimePicker)
				((DateTimePicker)control).ValueChanged += handler;
			else
				control.TextChanged += handler;
		}

		private void OnControlChanged(object sender, EventArgs e)
		{
			if (ControlChanged != null)
				ControlChanged(sender, e);
		}
	}
}
