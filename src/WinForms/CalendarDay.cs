using System.Collections.Generic;
using System.Drawing;

namespace Sellario.WinForms
{
	/// <summary>
	/// Data of one day cell: colour, text, icon, selection, tag and its timed items. A change to
	/// what is shown tells the calendar, so its view picks up this day.
	/// </summary>
	public sealed class CalendarDay
	{
		private Date date;
		private Calendar calendar;
		private bool isSelected;
		private Image image;
		private string description;
		private Color backColor = Color.Empty;
		private object tag;
		private List<CalendarDayItem> items = new List<CalendarDayItem>();

		public CalendarDay(Date date, Calendar calendar)
		{
			this.date = date;
			this.calendar = calendar;
		}

		public Date Date
		{
			get { return date; }
		}

		public bool IsSelected
		{
			get { return isSelected; }
			set { isSelected = value; }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; OnChanged(); }
		}

		public string Description
		{
			get { return description; }
			set { description = value; OnChanged(); }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; OnChanged(); }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public IEnumerable<CalendarDayItem> Items
		{
			get { return items; }
		}

		public void AddItem(CalendarDayItem item)
		{
			item.CalendarDay = this;
			items.Add(item);
			OnChanged();
		}

		private void OnChanged()
		{
			if (calendar != null)
				calendar.OnDayChanged(this);
		}
	}
}
