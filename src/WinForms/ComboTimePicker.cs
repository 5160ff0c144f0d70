using System;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Drop-down list of the times of a day in half-hour steps; it may have no time selected.
	/// </summary>
	public class ComboTimePicker : ComboBox
	{
		public ComboTimePicker()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			for (int hour = 0; hour < 24; hour++)
			{
				Items.Add(new ComboTimePickerItem(DateTime.Today, hour, 0));
				Items.Add(new ComboTimePickerItem(DateTime.Today, hour, 30));
			}
		}

		public DateTime? NullableValue
		{
			get
			{
				ComboTimePickerItem item = SelectedItem as ComboTimePickerItem;
				return item == null ? (DateTime?)null : item.Value;
			}
			set
			{
				SelectedIndex = -1;
				if (!value.HasValue)
					return;
				foreach (ComboTimePickerItem item in Items)
				{
					if (item.Value.TimeOfDay == value.Value.TimeOfDay)
						SelectedItem = item;
				}
			}
		}

		public DateTime Value
		{
			get { return NullableValue ?? DateTime.MinValue; }
			set { NullableValue = value; }
		}
	}
}
