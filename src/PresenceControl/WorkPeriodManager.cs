using System;
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// The attendance calculation behind the reports: builds an employee's WorkPeriod from its
	/// calendar, its movements and its justified absences.
	/// </summary>
	public static class WorkPeriodManager
	{
		public static WorkPeriod GetEmployeePeriod(string employeeId, DatePeriod period, bool fillAllDays)
		{
			Employee employee = EmployeesDb.LoadById(employeeId);

			if (employee != null)
				return GetEmployeePeriod(employee, period, fillAllDays);

			return Fill(new WorkPeriod(period, employeeId, null), null, fillAllDays);
		}

		/// <summary>
		/// With fillAllDays every date of the period gets its WorkDay; otherwise only the dates with a
		/// day type, an attendance or a justified absence.
		/// </summary>
		public static WorkPeriod GetEmployeePeriod(Employee employee, DatePeriod period, bool fillAllDays)
		{
			return Fill(new WorkPeriod(period, employee), employee.CalendarId, fillAllDays);
		}

		private static WorkPeriod Fill(WorkPeriod workPeriod, string calendarId, bool fillAllDays)
		{
			DatePeriod period = workPeriod.Period;
			WorkCalendar calendar = string.IsNullOrEmpty(calendarId) ? null : WorkCalendarsDb.LoadById(calendarId);

			if (calendar != null)
			{
				WorkCalendarsDb.FillDays(calendar, period);
				WorkCalendarsDb.FillLayers(calendar, false, period);
				workPeriod.Calendar = calendar;

				Dictionary<int, WorkDayType> dayTypes = new Dictionary<int, WorkDayType>();

				foreach (KeyValuePair<Date, WorkCalendarDay> pair in calendar.GetDays(period))
				{
					if (pair.Value.IsEmptyDay)
						continue;

					WorkDayType dayType;

					if (!dayTypes.TryGetValue(pair.Value.WorkDayId, out dayType))
					{
						dayType = WorkDayTypesDb.LoadById(pair.Value.WorkDayId, false);
						dayTypes.Add(pair.Value.WorkDayId, dayType);
					}

					workPeriod[pair.Key].WorkDayType = dayType;
				}
			}

			// A day's last exit can fall after midnight, so the movements of the day after the period
			// are read too.
			DateTimePeriod movementsPeriod = new DateTimePeriod(period.StartDateTime, period.EndDateTime.AddDays(1));

			foreach (Attendance attendance in GetAttendances(MovementsDb.GetMovements(workPeriod.EmployeeId, movementsPeriod)))
			{
				if (period.Contains(attendance.Date))
					workPeriod[attendance.Date].Attendances.Add(attendance);
			}

			foreach (Justification justification in JustificationsDb.Load("employee", workPeriod.EmployeeId,
				"startDateMax", period.EndDateTime, "endDateMin", period.StartDateTime))
			{
				foreach (Date date in period)
				{
					if (justification.Period.Intersects(DateUtil.GetDayDateTimePeriod(date)))
						workPeriod[date].Justifications.Add(justification);
				}
			}

			if (fillAllDays)
			{
				foreach (Date date in period)
				{
					WorkDay workDay = workPeriod[date];
				}
			}

			return workPeriod;
		}

		/// <summary>
		/// Pairs the movements (in time order) into attendances: an enter movement with the next exit
		/// within 24 hours, an incidence start with the next movement when it ends the same incidence.
		/// A movement left without its pair makes an invalid attendance. Each valid incidence
		/// attendance is also listed in the work attendance that holds it.
		/// </summary>
		public static List<Attendance> GetAttendances(MovementsCollection movements)
		{
			List<Attendance> result = new List<Attendance>();
			bool[] used = new bool[movements.Count];

			for (int i = 0; i < movements.Count; i++)
			{
				if (used[i])
					continue;

				Movement movement = movements[i];
				Movement enter = null;
				Movement exit = movement;

				if (movement.MovementType == MovementType.TimeStart)
				{
					enter = movement;
					exit = null;

					int next = movement.IsIncidence
						? movements.GetNextIncidence(i, movement.IncidenceType.Value) : movements.GetNextMovement(i);

					if (next != -1 && !used[next] && movements[next].MovementType != MovementType.TimeStart)
					{
						exit = movements[next];
						used[next] = true;
					}
				}

				if (movement.IsIncidence)
					result.Add(new IncidenceAttendance(enter, exit));
				else
					result.Add(new WorkAttendance(enter, exit));
			}

			foreach (Attendance attendance in result)
			{
				IncidenceAttendance incidence = attendance as IncidenceAttendance;

				if (incidence == null || !incidence.IsValid)
					continue;

				WorkAttendance holder = result.Find(delegate(Attendance a)
				{
					return a is WorkAttendance && a.IsValid && a.Period.Contains(incidence.Period);
				}) as WorkAttendance;

				if (holder != null)
					holder.IncidenceAttendances.Add(incidence);
			}

			return result;
		}

		/// <summary>
		/// The punctuality incidences of the employees in the period, of the given types and longer
		/// than minMinutes, grouped by day (days without any are left out).
		/// </summary>
		public static PeriodPunctualityIncidences GetAttendanceIncidences(List<Employee> employees, DatePeriod period,
			int minMinutes, PunctualityIncidenceType[] types, bool ignoreIfJustified)
		{
			List<WorkPeriod> workPeriods = new List<WorkPeriod>();

			foreach (Employee employee in employees)
				workPeriods.Add(GetEmployeePeriod(employee, period, true));

			PeriodPunctualityIncidences result = new PeriodPunctualityIncidences();

			foreach (Date date in period)
			{
				DayPunctualityIncidences day = new DayPunctualityIncidences(date);

				foreach (WorkPeriod workPeriod in workPeriods)
				{
					foreach (PunctualityIncidence incidence in workPeriod[date].GetIncidences(ignoreIfJustified))
					{
						if (incidence.Minutes > minMinutes && Array.IndexOf(types, incidence.Type) != -1)
							day.Add(incidence);
					}
				}

				if (day.Count > 0)
					result.Add(day);
			}

			return result;
		}

		/// <summary>
		/// Who is in at the given moment: an enter without a later exit, against the work period,
		/// the incidence and the justified absence that the calendar and the absences give for it.
		/// </summary>
		public static List<EmployeePresence> GetPresences(List<Employee> employees, DateTime date)
		{
			List<EmployeePresence> result = new List<EmployeePresence>();
			Date day = new Date(date);

			foreach (Employee employee in employees)
			{
				WorkDay workDay = GetEmployeePeriod(employee, new DatePeriod(day, day), true)[day];
				EmployeePresence presence = new EmployeePresence();
				presence.EmployeeName = employee.Name;
				presence.IsPresent = workDay.Attendances.Exists(delegate(Attendance a)
				{
					return a is WorkAttendance && a.EnterMovement != null && a.Start <= date && (a.ExitMovement == null || a.End >= date);
				});

				foreach (WorkDayPeriod period in workDay.GetScheduledPeriods())
				{
					if (period.GetFixedPeriod(date).Contains(date))
					{
						presence.ProgrammedPresence = true;
						presence.WorkHoursType = period.PeriodTypeDescription;
					}
				}

				foreach (Incidence incidence in workDay.GetProgrammedIncidences())
				{
					if (incidence.StartTime.HasValue && incidence.Period.GetDateTimePeriod(date).Contains(date))
						presence.IncidenceDescription = incidence.IncidenceTypeDescription;
				}

				Justification justification = workDay.Justifications.Find(delegate(Justification j) { return j.Period.Contains(date); });
				presence.Justification = justification != null;
				presence.JustificationType = justification != null ? justification.TypeDescription : null;
				result.Add(presence);
			}

			return result;
		}
	}
}
