/*
 * Keeps a history row for a day type's work period. It has the same scheduled values as
 * WorkDayPeriod plus the HistoryInsertDate of the copy, but no link to a parent day type object
 * and no period type description or color. WorkDayPeriodsHistoricAdapter builds these from rows
 * through the reader constructor and stores them back through the same properties. Its derived
 * members compute the period from StartTime, EndTime and EndTimeOccursNextDay exactly as
 * WorkDayPeriod does.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Copia histórica de un periodo de trabajo de una jornada.
	/// </summary>
	public class WorkDayPeriodHistoric : UniqueEntity
	{
		private int workDayId;
		private int workPeriodType;
		private Time startTime;
		private Time? flexibleStartTime;
		private Time endTime;
		private bool endTimeOccursNextDay;
		private bool optional;
		private string comments;
		private DateTime historyInsertDate;

		public WorkDayPeriodHistoric() { }

		public WorkDayPeriodHistoric(IDataReader reader)
		{
			// Load sets the fields directly without notifications, and AcceptChanges then runs on
			// the loaded item.
			Load(reader);
			AcceptChanges();
		}

		/// <summary>
		/// Each setter stores the value and then raises NotifyChanged with the property's own name.
		/// </summary>
		public int WorkDayId { set { workDayId = value; NotifyChanged("WorkDayId"); } get { return workDayId; } }

		public int WorkPeriodType { set { workPeriodType = value; NotifyChanged("WorkPeriodType"); } get { return workPeriodType; } }

		public Time StartTime { set { startTime = value; NotifyChanged("StartTime"); } get { return startTime; } }

		public Time? FlexibleStartTime { set { flexibleStartTime = value; NotifyChanged("FlexibleStartTime"); } get { return flexibleStartTime; } }

		public Time EndTime { set { endTime = value; NotifyChanged("EndTime"); } get { return endTime; } }

		public bool EndTimeOccursNextDay { set { endTimeOccursNextDay = value; NotifyChanged("EndTimeOccursNextDay"); } get { return endTimeOccursNextDay; } }

		public bool Optional { set { optional = value; NotifyChanged("Optional"); } get { return optional; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public DateTime HistoryInsertDate { set { historyInsertDate = value; NotifyChanged("HistoryInsertDate"); } get { return historyInsertDate; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				workDayId = (reader["workDayId"] as int?) ?? 0;
				workPeriodType = (reader["workPeriodType"] as int?) ?? 0;
				// Non-string values, DBNull included, give a default Time rather than an error,
				// while flexibleStartTime becomes null instead.
				startTime = reader["startTime"] is string ? new Time((string)reader["startTime"]) : new Time();
				flexibleStartTime = reader["flexibleStartTime"] is string ? new Time((string)reader["flexibleStartTime"]) : (Time?)null;
				endTime = reader["endTime"] is string ? new Time((string)reader["endTime"]) : new Time();
				endTimeOccursNextDay = (reader["endTimeOccursNextDay"] as bool?) ?? false;
				optional = (reader["optional"] as bool?) ?? false;
				comments = reader["comments"] as string;
				// Unlike the other columns, HistoryInsertDate has no fallback: a DBNull or
				// non-DateTime value makes the cast throw, and the catch turns that into a
				// DataException.
				historyInsertDate = (DateTime)reader["HistoryInsertDate"];
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override string GetEntityDescription() { return EntitySingularDescription + " " + TimePeriod; }

		public override string EntitySingularDescription { get { return "Periodo Histórico"; } }

		public override string EntityPluralDescription { get { return "Periodos Históricos"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		/// <summary>
		/// The period as clock times; an end on the next day adds one day to it.
		/// </summary>
		public TimePeriod TimePeriod { get { return new TimePeriod(StartTime, EndTime, EndTimeOccursNextDay ? 1 : 0); } }

		/// <summary>
		/// Whole minutes only; FlexibleEndTime below reuses this value cast to int.
		/// </summary>
		public long TotalMinutes { get { return (long)TimePeriod.Span.TotalMinutes; } }

		/// <summary>
		/// The latest end: the flexible start plus the length of the period.
		/// </summary>
		public Time? FlexibleEndTime
		{
			get { return FlexibleStartTime.HasValue ? FlexibleStartTime.Value.AddMinutes((int)TotalMinutes) : (Time?)null; }
		}

		/// <summary>
		/// The period placed on the date of day.
		/// </summary>
		public DateTimePeriod GetFixedPeriod(DateTime day)
		{
			return TimePeriod.GetDateTimePeriod(day);
		}

		public override string ToString() { return TimePeriod.ToShortTimePeriodString(); }
	}
}
