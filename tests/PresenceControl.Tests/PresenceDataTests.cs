using System;
using System.Collections.Generic;
using Sellario;
using Sellario.PresenceControl;
using Xunit;

namespace PresenceControl.Tests
{
	public class PresenceDataTests
	{
		static readonly DateTime Day = new DateTime(2024, 1, 8);

		static Movement Punch(int hour, int minute, int movementType, int? incidenceType = null)
		{
			Movement movement = new Movement();
			movement.EmployeeId = "1.7";
			movement.InsertDate = Day.AddHours(hour).AddMinutes(minute);
			movement.MovementType = movementType;
			movement.IncidenceType = incidenceType;
			return movement;
		}

		static WorkDay Day0900To1400(params Movement[] movements)
		{
			WorkDayType dayType = new WorkDayType();
			dayType.Id = 1;
			WorkDayPeriod period = new WorkDayPeriod();
			period.StartTime = new Time(9, 0);
			period.EndTime = new Time(14, 0);
			period.WorkPeriodType = 1;
			dayType.WorkPeriods.Add(period);

			WorkDay workDay = new WorkDay(new Date(Day), "1.7", "Ana");
			workDay.WorkDayType = dayType;
			workDay.Attendances.AddRange(WorkPeriodManager.GetAttendances(new MovementsCollection(movements)));
			return workDay;
		}

		// A 09:00-14:00 day punched at 09:10 and 13:50, with a 20-minute incidence in between.
		[Fact]
		public void AttendanceCalculationOverAWorkDay()
		{
			WorkDay workDay = Day0900To1400(Punch(9, 10, 1), Punch(11, 0, 1, 5), Punch(11, 20, 2, 5), Punch(13, 50, 2));

			Assert.Equal(300, workDay.WorkMinutes);
			Assert.Equal(280, workDay.WorkedMinutes);
			Assert.Empty(workDay.InvalidAttendances);

			List<PunctualityIncidence> incidences = workDay.GetIncidences(false);
			Assert.Equal(2, incidences.Count);
			Assert.Equal(PunctualityIncidenceType.Delay, incidences[0].Type);
			Assert.Equal(10, incidences[0].Minutes);
			Assert.Equal(PunctualityIncidenceType.ExitEarly, incidences[1].Type);
			Assert.Equal(10, incidences[1].Minutes);

			WorkAttendance work = (WorkAttendance)workDay.Attendances.Find(a => a is WorkAttendance);
			IncidenceAttendance incidence = Assert.Single(work.IncidenceAttendances);
			Assert.Equal(20, incidence.Duration.TotalMinutes);
			Assert.Equal(5, incidence.IncidenceType);
		}

		// Unpaired punches, an incidence left open as the last movement and a day never worked.
		[Fact]
		public void UnpairedMovementsAreInvalidAttendances()
		{
			WorkDay workDay = Day0900To1400(Punch(8, 0, 2), Punch(9, 0, 1), Punch(9, 30, 1, 5));

			Assert.Equal(3, workDay.InvalidAttendances.Count);
			Assert.Equal(0, workDay.WorkedMinutes);

			PunctualityIncidence notWorked = Assert.Single(Day0900To1400().GetIncidences(false));
			Assert.Equal(PunctualityIncidenceType.NotWorked, notWorked.Type);
			Assert.Equal(300, notWorked.Minutes);
		}

		// A justified absence is attached to the incidence it covers, or drops it when asked to.
		[Fact]
		public void JustifiedIncidenceIsKeptOrIgnored()
		{
			WorkDay workDay = Day0900To1400(Punch(10, 0, 1), Punch(14, 0, 2));
			Justification justification = new Justification();
			justification.StartDate = Day.AddHours(8);
			justification.EndDate = Day.AddHours(10);
			workDay.Justifications.Add(justification);

			Assert.Same(justification, Assert.Single(workDay.GetIncidences(false)).Justification);
			Assert.Empty(workDay.GetIncidences(true));
			Assert.Equal(60, workDay.JustificationMinutes);
		}

		static WorkCalendarDay CalendarDay(DateTime date, int workDayId, int? periodicMode = null)
		{
			WorkCalendarDay day = new WorkCalendarDay();
			day.Date = date;
			day.WorkDayId = workDayId;
			day.PeriodicMode = periodicMode;
			return day;
		}

		// A weekly day from Monday 1 January, a single day over it on the 15th and a layer's day on the 3rd.
		[Fact]
		public void CalendarResolvesTheDayTypeOfEachDate()
		{
			WorkCalendar generic = new WorkCalendar();
			generic.Days.Add(CalendarDay(new DateTime(2024, 1, 3), 3));
			generic.Days.Add(CalendarDay(new DateTime(2024, 1, 8), 3));

			WorkCalendar calendar = new WorkCalendar();
			calendar.Days.Add(CalendarDay(new DateTime(2024, 1, 1), 1, 2));
			calendar.Days.Add(CalendarDay(new DateTime(2024, 1, 15), 2));
			WorkCalendarLayer layer = new WorkCalendarLayer();
			layer.LayerCalendar = generic;
			calendar.Layers.Add(layer);

			Dictionary<Date, WorkCalendarDay> days = calendar.GetDays(new DatePeriod(new Date(3, 1, 2024), new Date(31, 1, 2024)));

			Assert.Equal(3, days[new Date(3, 1, 2024)].WorkDayId);
			Assert.Equal(1, days[new Date(8, 1, 2024)].WorkDayId);
			Assert.Equal(2, days[new Date(15, 1, 2024)].WorkDayId);
			Assert.Equal(1, days[new Date(22, 1, 2024)].WorkDayId);
			Assert.True(days[new Date(22, 1, 2024)].IsPeriodic);
			Assert.False(days.ContainsKey(new Date(1, 1, 2024)));
			Assert.False(days.ContainsKey(new Date(4, 1, 2024)));
		}

		// Reports over no employee read nothing instead of building "IN ()".
		[Fact]
		public void MovementsOfNoEmployeesAreEmpty()
		{
			DateTimePeriod period = new DateTimePeriod(Day, Day.AddDays(1));
			Assert.Empty(MovementsDb.GetMovements(new List<Employee>(), period, false));
		}
	}
}
