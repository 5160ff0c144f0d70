/*
 * Static helpers shared by WinForms forms: cursor and focus changes, building label and control
 * pairs in code, detecting a designer host process, and mapping a control's concrete type to the
 * property to bind and to an emptiness test. The two type-mapping methods walk an if/else chain
 * where the first matching type wins and an unlisted type throws ArgumentException.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Sellario.WinForms
{
	public static class ControlUtil
	{
        /// <summary>
        /// Cached result of the process-name check; null until DesignMode is first read.
        /// </summary>
        private static bool? _designMode;

		public static void SetBussy(Control control, bool value)
		{
			control.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
		}

		/// <summary>
		/// Moves focus to the next control (forward true) or the previous one in the parent's tab
		/// order; the control must have a parent.
		/// </summary>
		public static void FocusNextControl(Control control, bool forward)
		{
			control.Parent.GetNextControl(control, forward).Focus();
		}

		/// <summary>
		/// Adds a caption at (x, y) and its control labelWidth to the right of it, for forms laid
		/// out in code.
		/// </summary>
		public static void AddField(Control parent, string text, Control control, int x, int y, int width, int labelWidth)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.BackColor = System.Drawing.Color.Transparent;
			// The label sits 3 pixels lower so its text lines up with the control's text; e.g.
			// x=10, y=20, labelWidth=80 puts the label at (10,23) and the control at (90,20).
			label.Location = new System.Drawing.Point(x, y + 3);
			control.Location = new System.Drawing.Point(x + labelWidth, y);
			control.Width = width;
			parent.Controls.Add(label);
			parent.Controls.Add(control);
		}

        public static bool DesignMode
        {
            get
            {
                // The process name is read once per process; later calls return the cached answer.
                if (!_designMode.HasValue)
                {
                    // Lowercasing makes the match case-insensitive; the result is true only for
                    // the two listed designer host process names.
                    switch (Process.GetCurrentProcess().ProcessName.ToLower())
                    {
                        case "vcsexpress":
                        case "devenv":
                            _designMode = true;
                            break;
                        default:
                            _designMode = false;
                            break;
                    }
                }

                return _designMode.Value;
            }
        }

        public static string GetDefaultBindingProperty(Control control)
        {
            if (control is TextBox)
            {
                return "Text";
            }
            else if (control is RichTextBox)
            {
                return "Text";
            }
            else if (control is TimePicker)
            {
                return "Date";
            }
            else if (control is ComboBox)
            {
                return "SelectedValue";
            }
            else if (control is CheckBox)
            {
                return "Checked";
            }
            else if (control is ComboTimePicker)
            {
                return "Value";
            }
            else if (control is NullableDateTimePicker)
            {
                return "BindableValue";
            }
            else if (control is DateTimePicker)
            {
                return "Value";
            }
            else if (control is EntitySelector)
            {
                return "Id";
            }
            else
            {
                throw new ArgumentException("Control type not supported");
            }
        }

        public static bool ValueIsNullOrEmpty(Control control)
        {
            // Any control implementing IInputControl is answered by its HasValue before its
            // concrete type is looked at.
            if (control is IInputControl)
            {
                return ((IInputControl)control).HasValue == false;
            }
            else if (control is TextBox)
            {
                return String.IsNullOrEmpty(((TextBox)control).Text);
            }
            else if (control is RichTextBox)
            {
                return String.IsNullOrEmpty(((RichTextBox)control).Text);
            }
            else if (control is RichTextBoxExtended)
            {
                return String.IsNullOrEmpty(((RichTextBoxExtended)control).Rtf);
            }
            else if (control is TimePicker)
            {
                return ((TimePicker)control).HasValue == false;
            }
            else if (control is ComboBox)
            {
                ComboBox comboBox = (ComboBox)control;
                // Empty only when both SelectedValue and SelectedItem are null; either one being
                // set counts as a value.
                return comboBox.SelectedValue == null && comboBox.SelectedItem == null;
            }
            else if (control is CheckBox)
            {
                // Unchecked is a real answer here; only the Indeterminate state means no value.
                return ((CheckBox)control).CheckState == CheckState.Indeterminate;
            }
            else if (control is ComboTimePicker)
            {
                DateTime? dateTime = ((ComboTimePicker)control).NullableValue;
                return dateTime.HasValue == false;
            }
            else if (control is NullableDateTimePicker)
            {
                return ((NullableDateTimePicker)control).Value == null;
            }
            else if (control is DateTimePicker)
            {
                DateTimePicker dateTimePicker = control as DateTimePicker;
                // DateTime.MinValue serves as the no-date marker for a plain DateTimePicker.
                return dateTimePicker.Value == DateTime.MinValue;
            }
            else if (control is DateAndTimePicker)
            {
                DateAndTimePicker dateAndTimePicker = control as DateAndTimePicker;
                return !dateAndTimePicker.Date.HasValue;
            }
            else
            {
                throw new ArgumentException("Control type not supported");
            }
        }
	}
}
