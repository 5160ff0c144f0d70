/*
 * Holds one scheduled period of a day type as clock times, read from a data row and kept in
 * change-notifying properties. Load fills the fields from the reader, and the reader constructor
 * then calls AcceptChanges. The derived members (TimePeriod, TotalMinutes, FlexibleEndTime,
 * GetFixedPeriod) are all computed from StartTime, EndTime and EndTimeOccursNextDay. WorkDay skips
 * periods marked Optional, sums TotalMinutes as scheduled minutes, and places each period on a
 * date with GetFixedPeriod to find delays, early exits and unworked periods. Setting WorkDayType
 * keeps WorkDayId in step with the parent's Id.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Periodo de trabajo programado de una jornada, con su tipo de horas.
	/// </summary>
	public class WorkDayPeriod : UniqueEntity
	{
		private int workDayId;
		private int workPeriodType;
		private Time startTime;
		/// <summary>
		/// Null when the period has no flexible start, in which case WorkDay takes the period start
		/// as the latest entry.
		/// </summary>
		private Time? flexibleStartTime;
		private Time endTime;
		private bool endTimeOccursNextDay;
		private bool optional;
		private string comments;
		private string periodTypeDescription;
		private int periodTypeColor;

		public WorkDayPeriod() { }

		public WorkDayPeriod(IDataReader reader)
		{
			// Load writes the fields directly, so no NotifyChanged calls fire while reading, and
			// AcceptChanges follows once every field is set.
			Load(reader);
			AcceptChanges();
		}

		public int WorkDayId { set { workDayId = value; NotifyChanged("WorkDayId"); } get { return workDayId; } }

		public int WorkPeriodType { set { workPeriodType = value; NotifyChanged("WorkPeriodType"); } get { return workPeriodType; } }

		public Time StartTime { set { startTime = value; NotifyChanged("StartTime"); } get { return startTime; } }

		public Time? FlexibleStartTime { set { flexibleStartTime = value; NotifyChanged("FlexibleStartTime"); } get { return flexibleStartTime; } }

		public Time EndTime { set { endTime = value; NotifyChanged("EndTime"); } get { return endTime; } }

		public bool EndTimeOccursNextDay { set { endTimeOccursNextDay = value; NotifyChanged("EndTimeOccursNextDay"); } get { return endTimeOccursNextDay; } }

		public bool Optional { set { optional = value; NotifyChanged("Optional"); } get { return optional; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public string PeriodTypeDescription { set { periodTypeDescription = value; NotifyChanged("PeriodTypeDescription"); } get { return periodTypeDescription; } }

		public int PeriodTypeColor { set { periodTypeColor = value; NotifyChanged("PeriodTypeColor"); } get { return periodTypeColor; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				// The 'as int?' cast turns DBNull, or any value not boxed as an int, into null, so
				// such a column reads as 0 instead of throwing. The bool columns below fall back
				// to false in the same way.
				workDayId = (reader["workDayId"] as int?) ?? 0;
				workPeriodType = (reader["workPeriodType"] as int?) ?? 0;
				// Only string values are parsed into a Time; any other value, DBNull included,
				// leaves a default Time.
				startTime = reader["startTime"] is string ? new Time((string)reader["startTime"]) : new Time();
				flexibleStartTime = reader["flexibleStartTime"] is string ? new Time((string)reader["flexibleStartTime"]) : (Time?)null;
				endTime = reader["endTime"] is string ? new Time((string)reader["endTime"]) : new Time();
				endTimeOccursNextDay = (reader["endTimeOccursNextDay"] as bool?) ?? false;
				optional = (reader["optional"] as bool?) ?? false;
				comments = reader["comments"] as string;
				periodTypeDescription = reader["PeriodTypeDescription"] as string;
				periodTypeColor = (reader["PeriodTypeColor"] as int?) ?? 0;
			}
			catch (Exception ex)
			{
				// Any failure, such as an unparsable time string, surfaces as a DataException with
				// the original error as its inner exception.
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override string GetEntityDescription() { return EntitySingularDescription + " " + TimePeriod; }

		public override string EntitySingularDescription { get { return "Periodo de Trabajo"; } }

		public override string EntityPluralDescription { get { return "Periodos de Trabajo"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		/// <summary>
		/// The period as clock times; an end on the next day adds one day to it.
		/// </summary>
		public TimePeriod TimePeriod { get { return new TimePeriod(StartTime, EndTime, EndTimeOccursNextDay ? 1 : 0); } }

		/// <summary>
		/// The cast to long drops any fraction of a minute.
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

		private WorkDayType workDayType;

		/// <summary>
		/// The day type the period belongs to; setting it also sets WorkDayId.
		/// </summary>
		public WorkDayType WorkDayType
		{
			get { return workDayType; }
			set
			{
				workDayType = value;
				// Setting null leaves WorkDayId as it was, and the comparison avoids a change
				// notification when the id already matches.
				if (value != null && WorkDayId != value.Id)
					WorkDayId = value.Id;
			}
		}

		public System.Drawing.Color Color { get { return System.Drawing.Color.FromArgb(PeriodTypeColor); } }
	}
}
