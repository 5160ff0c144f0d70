/*
 * Hosts a short-format DateTimePicker as a DataGridView cell editor. The grid sets the row index
 * and its own reference; values pass as short date strings, and each value change marks the
 * current cell dirty so the grid commits the edit.
 */
using System;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Date picker that edits a DataGridViewCalendarCell inside the grid.
	/// </summary>
	public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private bool valueChanged;
		private int rowIndex;

		public CalendarEditingControl()
		{
			Format = DateTimePickerFormat.Short;
		}

		public object EditingControlFormattedValue
		{
			// Uses the current culture's short date pattern, the same one the setter parses.
			get { return Value.ToShortDateString(); }
			set
			{
				// Non-string values are ignored; text that DateTime.Parse can't read throws
				// FormatException.
				if (value is string)
					Value = DateTime.Parse((string)value);
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			CalendarForeColor = dataGridViewCellStyle.ForeColor;
			CalendarMonthBackground = dataGridViewCellStyle.BackColor;
		}

		public int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		/// <summary>
		/// The picker keeps the keys it uses to move within the date.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// Masking with KeyCode drops modifiers, so Shift+Left is also kept by the picker.
			switch (key & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Down:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageDown:
				case Keys.PageUp:
					return true;
				default:
					// Any other key stays with the picker only when the grid does not want it.
					return !dataGridViewWantsInputKey;
			}
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		public bool RepositionEditingControlOnValueChange
		{
			// False: a new date never changes the cell's size or position.
			get { return false; }
		}

		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		/// <summary>
		/// Tells the grid that the cell holds a new value.
		/// </summary>
		protected override void OnValueChanged(EventArgs eventargs)
		{
			valueChanged = true;
			// Null until the grid attaches the control; then only the flag is set.
			if (dataGridView != null)
				dataGridView.NotifyCurrentCellDirty(true);
			base.OnValueChanged(eventargs);
		}
	}
}
