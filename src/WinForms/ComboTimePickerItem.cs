/*
 * A combo box entry for one time on a given date, with seconds zeroed and shown through
 * ToShortTimeString.
 */
using System;

namespace Sellario.WinForms
{
	internal class ComboTimePickerItem
	{
		private DateTime value;

		public DateTime Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public ComboTimePickerItem(DateTime date, int hour, int minute)
		{
			value = new DateTime(date.Year, date.Month, date.Day, hour, minute, 0);
		}

		public override string ToString()
		{
			return value.ToShortTimeString();
		}
	}
}
