/*
 * Holds a stored copy of a scheduled incidence together with the date the copy was inserted. It is
 * loaded from a data reader row in the same way as Incidence and offers the same derived EndTime,
 * FlexibleEndTime and Period. Unlike Incidence it carries no incidence type description or color,
 * and its description is built from Comments.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Copia histórica de una incidencia programada de una jornada.
	/// </summary>
	public class IncidenceHistoric : UniqueEntity
	{
		private int workDayId;
		private int incidenceType;
		private Time? startTime;
		private Time? flexibleStartTime;
		private int minutes;
		private bool mandatory;
		private bool flexible;
		private string comments;
		private DateTime historyInsertDate;

		public IncidenceHistoric() { }

		public IncidenceHistoric(IDataReader reader)
		{
			Load(reader);
			// AcceptChanges follows Load so that a row just read starts with no pending changes.
			AcceptChanges();
		}

		public int WorkDayId { set { workDayId = value; NotifyChanged("WorkDayId"); } get { return workDayId; } }

		public int IncidenceType { set { incidenceType = value; NotifyChanged("IncidenceType"); } get { return incidenceType; } }

		public Time? StartTime { set { startTime = value; NotifyChanged("StartTime"); } get { return startTime; } }

		public Time? FlexibleStartTime { set { flexibleStartTime = value; NotifyChanged("FlexibleStartTime"); } get { return flexibleStartTime; } }

		public int Minutes { set { minutes = value; NotifyChanged("Minutes"); } get { return minutes; } }

		public bool Mandatory { set { mandatory = value; NotifyChanged("Mandatory"); } get { return mandatory; } }

		public bool Flexible { set { flexible = value; NotifyChanged("Flexible"); } get { return flexible; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public DateTime HistoryInsertDate { set { historyInsertDate = value; NotifyChanged("HistoryInsertDate"); } get { return historyInsertDate; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				workDayId = (reader["workDayId"] as int?) ?? 0;
				incidenceType = (reader["incidenceType"] as int?) ?? 0;
				// Only string values become a Time; a DBNull column leaves the start time null,
				// which makes EndTime null and Period empty.
				startTime = reader["startTime"] is string ? new Time((string)reader["startTime"]) : (Time?)null;
				flexibleStartTime = reader["flexibleStartTime"] is string ? new Time((string)reader["flexibleStartTime"]) : (Time?)null;
				minutes = (reader["minutes"] as int?) ?? 0;
				mandatory = (reader["mandatory"] as bool?) ?? false;
				flexible = (reader["flexible"] as bool?) ?? false;
				comments = reader["comments"] as string;
				// Cast directly rather than with as, so a DBNull value throws and reaches the
				// caller as a DataException.
				historyInsertDate = (DateTime)reader["HistoryInsertDate"];
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Comments may be null, in which case the description is just the singular name and a
		/// trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + Comments; }

		public override string EntitySingularDescription { get { return "Incidencia Histórica"; } }

		public override string EntityPluralDescription { get { return "Incidencias Históricas"; } }

		public override Gender Gender { get { return Gender.Femenine; } }

		/// <summary>
		/// StartTime plus Minutes; setting it sets Minutes.
		/// </summary>
		public Time? EndTime
		{
			get { return StartTime.HasValue ? StartTime.Value.AddMinutes(Minutes) : (Time?)null; }
			set
			{
				// Both times must be present; the difference is truncated to whole minutes, so a
				// span of 90.9 minutes stores 90.
				if (StartTime.HasValue && value.HasValue)
					Minutes = (int)(value.Value - StartTime.Value).TotalMinutes;
			}
		}

		public Time? FlexibleEndTime
		{
			// Shares Minutes with EndTime, so both windows have the same length.
			get { return FlexibleStartTime.HasValue ? FlexibleStartTime.Value.AddMinutes(Minutes) : (Time?)null; }
		}

		/// <summary>
		/// StartTime to EndTime; empty for an incidence with no fixed time.
		/// </summary>
		public TimePeriod Period
		{
			// EndTime.Value is safe here, since StartTime having a value guarantees that EndTime
			// has one.
			get { return StartTime.HasValue ? new TimePeriod(StartTime.Value, EndTime.Value) : new TimePeriod(); }
		}
	}
}
