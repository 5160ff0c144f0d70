/*
 * Collects one employee's WorkDay objects for the dates of a DatePeriod and totals them into a
 * WorkPeriodInfo. A day exists only after the indexer has asked for it, so GetDates and GetInfo
 * cover only dates that have been accessed. For each day, GetInfo adds programmed minutes from the
 * day type's scheduled periods and programmed incidences. It then adds real minutes from valid
 * work and incidence attendances, each keyed by a period type or incidence type taken from the
 * caches.
 */
using System;
using System.Collections.Generic;
using Sellario.Collections;

namespace Sellario.PresenceControl
{
	public sealed class WorkPeriod
	{
		private DatePeriod datePeriod;
		private WorkCalendar calendar;
		
		private NoNullKeysDictionary<Date, WorkDay> _workDays;

		private string employeeId;
		private string employeeName;

		public WorkPeriod(DatePeriod period, Employee employee) : this(period, employee.Id, employee.Name)
		{
		}
		
		public WorkPeriod(DatePeriod period, string employeeId, string employeeName)
		{
			datePeriod = period;
			this.employeeId = employeeId;
			this.employeeName = employeeName;
		}

		public string EmployeeName
		{
			get { return employeeName; }
			set { employeeName = value; }
		}
		
		public string EmployeeId
		{
			get { return employeeId; }
			set { employeeId = value; }
		}

		private NoNullKeysDictionary<Date, WorkDay> WorkDays
		{
			get
			{
				if (_workDays == null)
					_workDays = new NoNullKeysDictionary<Date, WorkDay>();

				return _workDays;
			}
		}

		/// <summary>
		/// Dates outside Period throw ArgumentException. An in-range date seen for the first time
		/// gets a new WorkDay for this employee, which is stored so later reads return the same
		/// object.
		/// </summary>
		public WorkDay this[Date date]
		{
			get
			{
				if (!Period.Contains(date))
					throw new ArgumentException("The date is out of the period range");

				WorkDay workDay;

				if (!WorkDays.TryGetValue(date, out workDay))
				{
					workDay = new WorkDay(date, employeeId, employeeName);
					WorkDays.Add(date, workDay);
				}

				return workDay;
			}
		}

		public WorkCalendar Calendar
		{
			get { return calendar; }
			set { calendar = value; }
		}

		public DatePeriod Period
		{
			get { return datePeriod; }
		}

		public Date Start
		{
			get { return datePeriod.Start; }
		}

		public Date End
		{
			get { return datePeriod.End; }
		}

		/// <summary>
		/// Returns a sorted copy of the dates created so far through the indexer, not every date in
		/// Period.
		/// </summary>
		public ICollection<Date> GetDates()
		{
			List<Date> dates = new List<Date>(WorkDays.Keys.Count);
			dates.AddRange(WorkDays.Keys);
			dates.Sort();
			return dates;
		}

		public WorkPeriodInfo GetInfo()
		{
			WorkPeriodInfo info = new WorkPeriodInfo();

			foreach (WorkDay day in WorkDays.Values)
			{
				AddProgrammedWorkPerids(day, info);
				AddProgrammedIncidences(day, info);
				AddRealWorkAttendances(day, info);
				AddRealIncidenceAttendances(day, info);
			}

			return info;
		}

		/// <summary>
		/// Adds each scheduled period's minutes, less its overlap with non-productive incidences of
		/// the day type, to that period type's Programmed total. Example: 09:00-13:00 is 240
		/// minutes; a non-productive incidence from 11:00 to 11:30 removes 30, so 210 are added.
		/// </summary>
		private void AddProgrammedWorkPerids(WorkDay day, WorkPeriodInfo info)
		{
			WorkDayType workDayType = day.WorkDayType;

			if (workDayType != null)
			{
				foreach (WorkDayPeriod period in workDayType.GetWorkPeriods())
				{
					WorkDayPeriodType type = WorkDayPeriodTypesCache.GetItem(period.WorkPeriodType);
					long minutes = period.TotalMinutes;

					minutes -= GetNotProductiveMinutes(workDayType, period.TimePeriod);

					info[type].Programmed += minutes;
				}
			}
		}

		/// <summary>
		/// Sums how many minutes each non-productive incidence of the day type overlaps the period.
		/// Incidences whose type the cache returns as null are skipped, and the cast drops any
		/// fractional minute.
		/// </summary>
		public long GetNotProductiveMinutes(WorkDayType workDayType, TimePeriod period)
		{
			long minutes = 0;

			foreach (Incidence incidence in workDayType.Incidences)
			{
				IncidenceType type = IncidenceTypesCache.GetItem(incidence.IncidenceType);

				if (type != null)
				{
					if (!type.Productive)
					{
						minutes += (long)incidence.Period.Intersect(period).Span.TotalMinutes;
					}
				}
			}

			return minutes;
		}

		/// <summary>
		/// Each programmed incidence adds its own Minutes to its type's Programmed total, with no
		/// check for overlap with scheduled periods.
		/// </summary>
		private void AddProgrammedIncidences(WorkDay day, WorkPeriodInfo info)
		{
			foreach (Incidence incidence in day.GetProgrammedIncidences())
			{
				IncidenceType type = IncidenceTypesCache.GetItem(incidence.IncidenceType);
				info[type].Programmed += incidence.Minutes;
			}
		}

		private void AddRealWorkAttendances(WorkDay day, WorkPeriodInfo info)
		{
			// dayMinutes totals all valid work attendance, while totalMinutes totals only the part
			// counted inside scheduled periods; the gap goes to an excess type below. Example:
			// attendance from 08:00 to 14:00 is 360 minutes. With one period from 09:00 to 13:00
			// and no incidences, 240 go to that period's type and 120 to the excess type.
			double dayMinutes = 0;
			double totalMinutes = 0;

			foreach (Attendance attendance in day.Attendances)
			{
				if (attendance.IsValid)
				{
					WorkAttendance workAttendance = attendance as WorkAttendance;

					if (workAttendance != null)
					{
						dayMinutes += workAttendance.Duration.TotalMinutes;

						if (day.WorkDayType != null)
						{
							foreach (WorkDayPeriod period in day.WorkDayType.GetWorkPeriods())
							{
								DateTimePeriod fixedPeriod = period.GetFixedPeriod(workAttendance.Start);
								DateTimePeriod intersection = fixedPeriod.Intersect(workAttendance.Period);

                                if (!intersection.IsEmpty)
								{
									double minutes = intersection.Minutes;

									// Minutes subtracted here are left out of totalMinutes, so
									// they also fall into the excess amount below.
									minutes -= GetNotProductiveAttendanceIncidences(day, intersection);

									WorkDayPeriodType type = WorkDayPeriodTypesCache.GetItem(period.WorkPeriodType);
									info[type].Real += minutes;

									totalMinutes += minutes;
								}
							}
						}
					}
				}
			}

			if (dayMinutes > totalMinutes)
			{
				if (day.WorkDayType != null)
				{
					WorkDayPeriodType type = WorkDayPeriodTypesCache.GetItem(day.WorkDayType.ExcessWorkPeriodType);
					info[type].Real += dayMinutes - totalMinutes;
				}
				else
				{
					// With no day type the period loop never runs, so all valid work attendance
					// goes to the period type with id 3.
					WorkDayPeriodType type = WorkDayPeriodTypesCache.GetItem(3);
					info[type].Real += dayMinutes - totalMinutes;
				}
			}
		}

		/// <summary>
		/// Sums the overlap of the day's non-productive incidence attendances with the given
		/// period, without consulting IsValid.
		/// </summary>
		private double GetNotProductiveAttendanceIncidences(WorkDay day, DateTimePeriod period)
		{
			double minutes = 0;

			foreach (Attendance attendance in day.Attendances)
			{
				IncidenceAttendance incidenceAttendance = attendance as IncidenceAttendance;

				if (incidenceAttendance != null)
				{
					IncidenceType type = IncidenceTypesCache.GetItem(incidenceAttendance.IncidenceType);

					if (!type.Productive)
					{
						minutes += incidenceAttendance.Period.Intersect(period).Minutes;
					}
				}
			}

			return minutes;
		}

		/// <summary>
		/// Each valid incidence attendance adds its full duration to its type's Real total.
		/// </summary>
		private void AddRealIncidenceAttendances(WorkDay day, WorkPeriodInfo info)
		{
			foreach (Attendance attendance in day.Attendances)
			{
				if (attendance.IsValid)
				{
					IncidenceAttendance incidenceAttendance = attendance as IncidenceAttendance;

					if (incidenceAttendance != null)
					{
						IncidenceType type = IncidenceTypesCache.GetItem(incidenceAttendance.IncidenceType);
						info[type].Real += attendance.Duration.TotalMinutes;
					}
				}
			}
		}
	}
}
