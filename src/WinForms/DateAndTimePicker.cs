using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.WinForms.Controls;

namespace Sellario.WinForms
{
	/// <summary>
	/// Nullable date and time editor: a date picker that can be empty beside a time selector. With
	/// no time entered the date is at 00:00; TimeMode presets the time selector.
	/// </summary>
	public class DateAndTimePicker : UserControl
	{
		private NullableDateTimePicker datePicker = new NullableDateTimePicker();
		private TimeSelector timeSelector = new TimeSelector();
		private EditorTimeMode timeMode;

		public DateAndTimePicker()
		{
			datePicker.Format = DateTimePickerFormat.Short;
			datePicker.Dock = DockStyle.Fill;
			timeSelector.Dock = DockStyle.Right;
			Controls.Add(datePicker);
			Controls.Add(timeSelector);
			Size = new Size(128, 22);
		}

		public DateTime? Date
		{
			get
			{
				DateTime? date = (DateTime?)datePicker.Value;
				if (!date.HasValue)
					return null;
				Time? time = timeSelector.Time;
				return time.HasValue ? date.Value.Date.Add(time.Value.DateTime.TimeOfDay) : date.Value.Date;
			}
			set
			{
				datePicker.Value = value;
				timeSelector.Time = value.HasValue ? new Time(value.Value) : (Time?)null;
			}
		}

		public bool ReadOnly
		{
			get { return datePicker.ReadOnly; }
			set
			{
				datePicker.ReadOnly = value;
				timeSelector.ReadOnly = value;
			}
		}

		public EditorTimeMode TimeMode
		{
			get { return timeMode; }
			set
			{
				timeMode = value;
				timeSelector.TimeMode = value;
			}
		}
	}
}
