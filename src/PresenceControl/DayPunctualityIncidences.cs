using System.Collections.Generic;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// The punctuality incidences of one day.
	/// </summary>
	public sealed class DayPunctualityIncidences : List<PunctualityIncidence>
	{
		private Date date;

		public DayPunctualityIncidences(Date date)
		{
			this.date = date;
		}

		public Date Date { get { return date; } }
	}

	/// <summary>
	/// The punctuality incidences of a period, one entry per day that has any.
	/// </summary>
	public sealed class PeriodPunctualityIncidences : List<DayPunctualityIncidences>
	{
	}
}
