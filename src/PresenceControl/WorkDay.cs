using System;
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// One employee's day: the day type the calendar gives it, the attendances paired from the
	/// movements and the justified absences that reach it. WorkPeriodManager fills it.
	/// </summary>
	public sealed class WorkDay
	{
		private Date date;
		private string employeeId;
		private string employeeName;
		private WorkDayType workDayType;
		private List<Attendance> attendances = new List<Attendance>();
		private List<Justification> justifications = new List<Justification>();

		public WorkDay(Date date, string employeeId, string employeeName)
		{
			this.date = date;
			this.employeeId = employeeId;
			this.employeeName = employeeName;
		}

		public Date Date { get { return date; } }

		public string EmployeeId { get { return employeeId; } }

		public string EmployeeName { get { return employeeName; } }

		/// <summary>
		/// Null when the calendar programs nothing for the day.
		/// </summary>
		public WorkDayType WorkDayType
		{
			get { return workDayType; }
			set { workDayType = value; }
		}

		/// <summary>
		/// Work and incidence attendances, in time order.
		/// </summary>
		public List<Attendance> Attendances { get { return attendances; } }

		public List<Justification> Justifications { get { return justifications; } }

		/// <summary>
		/// Attendances with a missing enter or exit movement.
		/// </summary>
		public List<Attendance> InvalidAttendances
		{
			get { return attendances.FindAll(delegate(Attendance a) { return !a.IsValid; }); }
		}

		/// <summary>
		/// Scheduled minutes: the length of the day type's work periods that are not optional.
		/// </summary>
		public long WorkMinutes
		{
			get
			{
				long minutes = 0;

				foreach (WorkDayPeriod period in GetScheduledPeriods())
					minutes += period.TotalMinutes;

				return minutes;
			}
		}

		/// <summary>
		/// Minutes of the valid work attendances.
		/// </summary>
		public double WorkedMinutes
		{
			get
			{
				double minutes = 0;

				foreach (Attendance attendance in attendances)
				{
					if (attendance.IsValid && attendance is WorkAttendance)
						minutes += attendance.Duration.TotalMinutes;
				}

				return minutes;
			}
		}

		/// <summary>
		/// Scheduled minutes that justified absences cover.
		/// </summary>
		public double JustificationMinutes
		{
			get
			{
				double minutes = 0;

				foreach (WorkDayPeriod period in GetScheduledPeriods())
				{
					DateTimePeriod scheduled = period.GetFixedPeriod(date.GetDateTime());

					foreach (Justification justification in justifications)
						minutes += scheduled.Intersect(justification.Period).Minutes;
				}

				return minutes;
			}
		}

		/// <summary>
		/// The incidences the day type programs (breaks and the like).
		/// </summary>
		public IEnumerable<Incidence> GetProgrammedIncidences()
		{
			return workDayType != null ? (IEnumerable<Incidence>)workDayType.Incidences.GetDefaultView() : new Incidence[0];
		}

		/// <summary>
		/// The work periods of the day type that are not optional.
		/// </summary>
		public List<WorkDayPeriod> GetScheduledPeriods()
		{
			List<WorkDayPeriod> periods = new List<WorkDayPeriod>();

			if (workDayType != null)
			{
				foreach (WorkDayPeriod period in workDayType.GetWorkPeriods())
				{
					if (!period.Optional)
						periods.Add(period);
				}
			}

			return periods;
		}

		/// <summary>
		/// For each scheduled period: NotWorked when no valid work attendance overlaps it; otherwise,
		/// unless the day type is flexible, a Delay when the first overlapping attendance starts after
		/// the period start (or after its flexible start) and an ExitEarly when the last one ends before
		/// the period end (moved by as much as a flexible entry was late). An incidence covered by a
		/// justified absence carries it, or is left out when ignoreIfJustified.
		/// </summary>
		public List<PunctualityIncidence> GetIncidences(bool ignoreIfJustified)
		{
			List<PunctualityIncidence> result = new List<PunctualityIncidence>();

			foreach (WorkDayPeriod period in GetScheduledPeriods())
			{
				DateTimePeriod scheduled = period.GetFixedPeriod(date.GetDateTime());
				List<Attendance> worked = attendances.FindAll(delegate(Attendance a)
				{
					return a.IsValid && a is WorkAttendance && !scheduled.Intersect(a.Period).IsEmpty;
				});

				if (worked.Count == 0)
				{
					AddIncidence(result, ignoreIfJustified, PunctualityIncidenceType.NotWorked, scheduled.Start, scheduled.End, period);
				}
				else if (!workDayType.IsFlexible)
				{
					DateTime enter = worked[0].Start;
					DateTime exit = worked[worked.Count - 1].End;
					DateTime enterLimit = period.FlexibleStartTime.HasValue
						? DateUtil.SetTime(scheduled.Start, period.FlexibleStartTime.Value) : scheduled.Start;
					DateTime exitLimit = enter > scheduled.Start
						? scheduled.End.Add((enter < enterLimit ? enter : enterLimit) - scheduled.Start) : scheduled.End;

					if (enter > enterLimit)
						AddIncidence(result, ignoreIfJustified, PunctualityIncidenceType.Delay, enterLimit, enter, period);

					if (exit < exitLimit)
						AddIncidence(result, ignoreIfJustified, PunctualityIncidenceType.ExitEarly, exitLimit, exit, period);
				}
			}

			return result;
		}

		private void AddIncidence(List<PunctualityIncidence> result, bool ignoreIfJustified, PunctualityIncidenceType type,
			DateTime expected, DateTime movement, WorkDayPeriod period)
		{
			DateTimePeriod span = expected < movement ? new DateTimePeriod(expected, movement) : new DateTimePeriod(movement, expected);
			Justification justification = justifications.Find(delegate(Justification j) { return j.Period.Intersects(span); });

			if (justification != null && ignoreIfJustified)
				return;

			PunctualityIncidence incidence = new PunctualityIncidence();
			incidence.Type = type;
			incidence.Minutes = (int)span.Minutes;
			incidence.ExpectedTime = expected;
			incidence.MovementTime = movement;
			incidence.Justification = justification;
			incidence.WorkDayPeriod = period;
			incidence.WorkedDay = this;
			result.Add(incidence);
		}
	}
}
