namespace Sellario.WinForms
{
	/// <summary>
	/// Kind of body the Calendar shows below its header.
	/// </summary>
	public enum CalendarViewType
	{
		CustomTimeline,
		WeekTimeline,
		MonthTimeline,
		Month,
		MonthSmall,
		Year
	}

	/// <summary>
	/// Layout of a MonthCalendarView: the full month, the small month or a month inside the year.
	/// </summary>
	public enum MonthCalendarViewMode
	{
		Month,
		Small,
		Year
	}
}
