using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Día de un calendario con su jornada. Un día periódico se repite (a diario, semanal, mensual o anualmente, con ciclos de días activos y de descanso) hasta EndDate; un día con DayToMakeEmpty deja vacía esa fecha.
	/// </summary>
	public class WorkCalendarDay : UniqueEntity
	{
		private string caledarId;
		private DateTime date;
		private DateTime? endDate;
		private int workDayId;
		private int? periodicMode;
		private int? alternatingActiveDays;
		private int? alternatingPauseDays;
		private string dayToMakeEmpty;

		public WorkCalendarDay() { }

		public WorkCalendarDay(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public string CaledarId { set { caledarId = value; NotifyChanged("CaledarId"); } get { return caledarId; } }

		public DateTime Date { set { date = value; NotifyChanged("Date"); } get { return date; } }

		public DateTime? EndDate { set { endDate = value; NotifyChanged("EndDate"); } get { return endDate; } }

		public int WorkDayId { set { workDayId = value; NotifyChanged("WorkDayId"); } get { return workDayId; } }

		public int? PeriodicMode { set { periodicMode = value; NotifyChanged("PeriodicMode"); } get { return periodicMode; } }

		public int? AlternatingActiveDays { set { alternatingActiveDays = value; NotifyChanged("AlternatingActiveDays"); } get { return alternatingActiveDays; } }

		public int? AlternatingPauseDays { set { alternatingPauseDays = value; NotifyChanged("AlternatingPauseDays"); } get { return alternatingPauseDays; } }

		public string DayToMakeEmpty { set { dayToMakeEmpty = value; NotifyChanged("DayToMakeEmpty"); } get { return dayToMakeEmpty; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				caledarId = reader["caledarId"] as string;
				date = (DateTime)reader["date"];
				endDate = reader["endDate"] as DateTime?;
				workDayId = (reader["workDayId"] as int?) ?? 0;
				periodicMode = reader["periodicMode"] as int?;
				alternatingActiveDays = reader["alternatingActiveDays"] as int?;
				alternatingPauseDays = reader["alternatingPauseDays"] as int?;
				dayToMakeEmpty = reader["dayToMakeEmpty"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override string GetEntityDescription() { return EntitySingularDescription + " " + Date.ToShortDateString(); }

		public override string EntitySingularDescription { get { return "Día de Calendario"; } }

		public override string EntityPluralDescription { get { return "Días de Calendario"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		private WorkCalendarDay periodicDay;
		private WorkDayType workDayType;

		/// <summary>
		/// The periodic day this day is an occurrence of, or null.
		/// </summary>
		public WorkCalendarDay PeriodicDay
		{
			get { return periodicDay; }
			set { periodicDay = value; }
		}

		public bool IsPeriodic { get { return PeriodicMode.HasValue; } }

		public bool IsAlternatingDay { get { return (AlternatingActiveDays ?? 0) > 0 && (AlternatingPauseDays ?? 0) > 0; } }

		public bool IsEmptyDay { get { return !string.IsNullOrEmpty(DayToMakeEmpty); } }

		/// <summary>
		/// From Date to EndDate; with no EndDate the period has no end (DateTime.MaxValue).
		/// </summary>
		public DateTimePeriod Period { get { return new DateTimePeriod(Date, EndDate ?? DateTime.MaxValue); } }

		/// <summary>
		/// The day type of WorkDayId, loaded with its periods and incidences on first use.
		/// </summary>
		public WorkDayType WorkDayType
		{
			get
			{
				if (workDayType == null || workDayType.Id != WorkDayId)
					workDayType = WorkDayTypesDb.LoadById(WorkDayId, false);
				return workDayType;
			}
			set
			{
				workDayType = value;
				if (value != null)
					WorkDayId = value.Id;
			}
		}
	}
}
