using System.Collections.ObjectModel;
using System.Drawing;

namespace Sellario.WinForms
{
	/// <summary>
	/// Body of the calendar below the header; Calendar swaps it according to its ViewType.
	/// </summary>
	public abstract class CalendarView : BaseControl
	{
		public abstract DatePeriod Period { get; }
		public abstract ReadOnlyCollection<CalendarDay> SelectedDays { get; }

		public abstract void Reset();
		public abstract void OnDayChanged(Date day);
		public abstract void OnDateChanged();
		public abstract void OnPeriodChanged();
		public abstract CalendarDay GetDayAt(Point location);
		public abstract object GetDayViewAt(Point location);
	}
}
