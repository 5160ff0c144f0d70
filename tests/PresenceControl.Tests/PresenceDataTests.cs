/*
 * Tests presence calculations in two layers. The first tests build unsaved WorkDay and
 * WorkCalendar objects in memory and check worked minutes, punctuality incidences, justifications
 * and how calendars resolve a day type for each date. The later tests save employees, movements,
 * curricula, justifications, calendars and costs to the local database through the Db adapters.
 * They then read the data back directly, through WorkPeriodManager or through HourCostCache. Calls
 * that use the database expect DataTests.UseLocalDatabase to have run first. SaveEmployee and
 * EmployeeWithCalendar call it themselves, but SaveMovement and SaveCategory rely on an earlier
 * call.
 */
using System;
using System.Collections.Generic;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;
using Xunit;

namespace PresenceControl.Tests
{
	public class PresenceDataTests
	{
		/// <summary>
		/// Monday 8 January 2024 is the date of every punch. Because it is a Monday, the weekly
		/// Monday day of EmployeeWithCalendar applies to it.
		/// </summary>
		static readonly DateTime Day = new DateTime(2024, 1, 8);

		/// <summary>
		/// Builds an unsaved movement for employee "1.7" at Day plus the given time. In these tests
		/// type 1 opens an attendance and type 2 closes it. A non-null incidenceType turns the
		/// punch into the start or end of an incidence.
		/// </summary>
		static Movement Punch(int hour, int minute, int movementType, int? incidenceType = null)
		{
			Movement movement = new Movement();
			movement.EmployeeId = "1.7";
			movement.InsertDate = Day.AddHours(hour).AddMinutes(minute);
			movement.MovementType = movementType;
			movement.IncidenceType = incidenceType;
			return movement;
		}

		/// <summary>
		/// Builds a day scheduled 09:00-14:00, which is 300 minutes, using day type 1 with one
		/// period of hour type 1. Its attendances come from WorkPeriodManager.GetAttendances
		/// pairing the given movements. Nothing is saved.
		/// </summary>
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
			// Scheduled 300 minutes (14:00 - 09:00). Worked 09:10 to 13:50 is 280 minutes. The
			// 11:00-11:20 incidence sits inside that work attendance without reducing its 280
			// minutes. The delay is 09:10 - 09:00 = 10 minutes, and the early exit is 14:00 -
			// 13:50 = 10 minutes.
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
			// The 08:00 exit has no entry before it. The 09:00 entry is followed by an incidence
			// rather than an exit. The 09:30 incidence is never closed. That gives three invalid
			// attendances and no valid work, so 0 minutes are worked.
			WorkDay workDay = Day0900To1400(Punch(8, 0, 2), Punch(9, 0, 1), Punch(9, 30, 1, 5));

			Assert.Equal(3, workDay.InvalidAttendances.Count);
			Assert.Equal(0, workDay.WorkedMinutes);

			// With no movements at all, the whole scheduled day of 300 minutes is one NotWorked
			// incidence.
			PunctualityIncidence notWorked = Assert.Single(Day0900To1400().GetIncidences(false));
			Assert.Equal(PunctualityIncidenceType.NotWorked, notWorked.Type);
			Assert.Equal(300, notWorked.Minutes);
		}

		// A justified absence is attached to the incidence it covers, or drops it when asked to.
		[Fact]
		public void JustifiedIncidenceIsKeptOrIgnored()
		{
			// Entering at 10:00 gives a 60-minute delay. The 08:00-10:00 justification covers it,
			// yet only 60 minutes count, because 08:00-09:00 lies outside the 09:00-14:00
			// schedule.
			WorkDay workDay = Day0900To1400(Punch(10, 0, 1), Punch(14, 0, 2));
			Justification justification = new Justification();
			justification.StartDate = Day.AddHours(8);
			justification.EndDate = Day.AddHours(10);
			workDay.Justifications.Add(justification);

			Assert.Same(justification, Assert.Single(workDay.GetIncidences(false)).Justification);
			Assert.Empty(workDay.GetIncidences(true));
			Assert.Equal(60, workDay.JustificationMinutes);
		}

		/// <summary>
		/// A null periodicMode makes a one-off day. These tests use 2 as weekly, 3 as monthly and 4
		/// as yearly.
		/// </summary>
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

			// Over 3-31 January, each date resolves as follows. The 3rd comes only from the layer.
			// The 8th takes the calendar's own weekly day over the layer's day. The 15th takes the
			// single day over the weekly one. The 22nd is weekly again. The 1st lies outside the
			// period, and Thursday the 4th has no day anywhere.
			Dictionary<Date, WorkCalendarDay> days = calendar.GetDays(new DatePeriod(new Date(3, 1, 2024), new Date(31, 1, 2024)));

			Assert.Equal(3, days[new Date(3, 1, 2024)].WorkDayId);
			Assert.Equal(1, days[new Date(8, 1, 2024)].WorkDayId);
			Assert.Equal(2, days[new Date(15, 1, 2024)].WorkDayId);
			Assert.Equal(1, days[new Date(22, 1, 2024)].WorkDayId);
			Assert.True(days[new Date(22, 1, 2024)].IsPeriodic);
			Assert.False(days.ContainsKey(new Date(1, 1, 2024)));
			Assert.False(days.ContainsKey(new Date(4, 1, 2024)));

			// A monthly day on the 1st seen from the 3rd starts a month on; a yearly 29 February falls on the 28th
			// in other years and on the 29th again in leap years.
			WorkCalendar periodic = new WorkCalendar();
			periodic.Days.Add(CalendarDay(new DateTime(2024, 1, 1), 4, 3));
			periodic.Days.Add(CalendarDay(new DateTime(2024, 2, 29), 5, 4));
			// The period starts on 3 January 2025, so the monthly day's first date is 1 February
			// 2025. The yearly 29 February moves to the 28th in 2025 and returns to the 29th in
			// 2028.
			Dictionary<Date, WorkCalendarDay> later = periodic.GetDays(new DatePeriod(new Date(3, 1, 2025), new Date(31, 12, 2028)));
			Assert.False(later.ContainsKey(new Date(1, 1, 2025)));
			Assert.Equal(4, later[new Date(1, 2, 2025)].WorkDayId);
			Assert.Equal(5, later[new Date(28, 2, 2025)].WorkDayId);
			Assert.Equal(5, later[new Date(29, 2, 2028)].WorkDayId);
		}

		/// <summary>
		/// Opens the local database and saves a new employee. Each test uses its own idLocal (901
		/// to 909), and the employee's id is expected to be IdServer + "." + idLocal.
		/// </summary>
		static Employee SaveEmployee(int idLocal, string name, string calendarId = null)
		{
			DataTests.UseLocalDatabase();
			Employee employee = EmployeesDb.NewItem();
			employee.IdLocal = idLocal;
			employee.Name = name;
			employee.CalendarId = calendarId;
			EmployeesDb.Update(employee);
			return employee;
		}

		/// <summary>
		/// Saves a plain movement with no incidence or capture method. The caller must already have
		/// opened the local database, which SaveEmployee does.
		/// </summary>
		static Movement SaveMovement(Employee employee, DateTime date, int movementType)
		{
			Movement movement = MovementsDb.NewItem();
			movement.EmployeeId = employee.Id;
			movement.InsertDate = date;
			movement.MovementType = movementType;
			MovementsDb.Update(movement);
			return movement;
		}

		// Saved through its adapter, found by "<IdServer>.<IdLocal>" and by a search tag, then deleted with its movements.
		[Fact]
		public void EmployeeIsSavedFoundAndDeletedWithItsMovements()
		{
			Employee employee = SaveEmployee(901, "Ana Soler");
			SaveMovement(employee, Day.AddHours(9), 1);

			Employee read = EmployeesDb.LoadById(Global.Config.IdServer + ".901");
			Assert.Equal("Ana Soler", read.Name);
			Assert.Equal(901, read.IdLocal);
			// The trailing % is a pattern matching names that begin "Ana Sol". Assert.Single also
			// requires that no other saved employee matches.
			Assert.Single(EmployeesDb.Load("name", "Ana Sol%"));

			EmployeesDb.Delete(read);
			Assert.Null(EmployeesDb.LoadById(employee.Id));
			// Deleting the employee must also delete its movement saved above.
			Assert.Empty(MovementsDb.Load("employeeId", employee.Id));
		}

		// Movements of two employees for a period come back in insertDate order, the ones outside it left out.
		[Fact]
		public void MovementsOfEmployeesAreReadForAPeriodInTimeOrder()
		{
			Employee first = SaveEmployee(902, "Berta");
			Employee second = SaveEmployee(903, "Carlos");
			// The four movements are saved out of time order. The one two days later lies outside
			// the requested day.
			SaveMovement(first, Day.AddHours(14), 2);
			SaveMovement(second, Day.AddHours(8), 1);
			SaveMovement(first, Day.AddHours(9), 1);
			SaveMovement(second, Day.AddDays(2), 1);

			MovementsCollection movements = MovementsDb.GetMovements(new List<Employee> { first, second },
				new DateTimePeriod(Day, Day.AddDays(1)), false);

			// Results come back ordered by insertDate, mixing both employees: Carlos at 08:00,
			// then Berta at 09:00 and 14:00.
			Assert.Equal(new[] { Day.AddHours(8), Day.AddHours(9), Day.AddHours(14) }, movements.ConvertAll(m => m.InsertDate));
			Assert.Equal("Carlos", movements[0].EmployeeName);
		}

		[Fact]
		public void CurriculumIsSavedWithItsDocument()
		{
			DataTests.UseLocalDatabase();
			Curriculumn curriculum = CurriculumnsDb.NewItem();
			curriculum.Name = "Diego";
			CurriculumnDocument document = CurriculumnDocumentsDb.NewItem();
			// NewItem already gives the curriculum its Id, so the document can point at it before
			// anything is saved.
			document.Curriculumn = curriculum.Id;
			document.Path = "cv.pdf";
			curriculum.Documents.Add(document);
			// Saving the curriculum also saves the document held in its Documents list.
			CurriculumnsDb.Update(curriculum);

			Assert.Equal("Diego", CurriculumnsDb.LoadById(curriculum.Id).Name);
			Assert.Equal("cv.pdf", Assert.Single(CurriculumnDocumentsDb.Load("curriculumn", curriculum.Id)).Path);
		}

		[Fact]
		public void JustificationIsSavedWithItsTypeAndDocument()
		{
			Employee employee = SaveEmployee(904, "Elena");
			JustificationType type = JustificationTypesDb.NewItem();
			type.Description = "Médico";
			JustificationTypesDb.Update(type);

			Justification justification = JustificationsDb.NewItem();
			justification.Employee = employee.Id;
			justification.JustificationType = type.Id;
			justification.StartDate = Day.AddHours(9);
			justification.EndDate = Day.AddHours(11);
			// Its own id, so DataTests' count of the JustificationDocuments ids is left alone.
			JustificationDocument document = new JustificationDocument();
			document.IdLocal = 904;
			document.Path = "parte.pdf";
			justification.Documents.Add(document);
			JustificationsDb.Update(justification);

			// The loaded justification comes back with the type's description and the employee's
			// name filled in from their own records.
			Justification read = Assert.Single(JustificationsDb.Load("employee", employee.Id, "EmployeeActive", true));
			Assert.Equal("Médico", read.TypeDescription);
			Assert.Equal("Elena", read.EmployeeName);
			Assert.Equal("parte.pdf", Assert.Single(new JustificationDocumentsAdapter().Load("justification", read.Id)).Path);
		}

		/// <summary>
		/// A 09:00-14:00 day type on Mondays of the employee's own calendar, over a generic calendar
		/// (its layer) that programs Wednesday 10 January with the seeded "Festivo" (2).
		/// </summary>
		static Employee EmployeeWithCalendar(int idLocal, string name)
		{
			DataTests.UseLocalDatabase();
			WorkDayType dayType = WorkDayTypesDb.NewItem();
			dayType.Description = "Mañana";
			dayType.ExcessWorkPeriodType = 2;
			WorkDayPeriod period = WorkDayPeriodsDb.NewItem();
			period.StartTime = new Time(9, 0);
			period.EndTime = new Time(14, 0);
			period.WorkPeriodType = 1;
			dayType.WorkPeriods.Add(period);
			WorkDayTypesDb.Update(dayType);

			WorkCalendar generic = WorkCalendarsDb.NewItem();
			WorkCalendarDay wednesday = WorkCalendarDaysDb.NewItem();
			wednesday.Date = new DateTime(2024, 1, 10);
			// Wednesday 10 January is a one-off day of type 2.
			wednesday.WorkDayId = 2;
			// The calendar's NewItem id is available before Update, so each day and the layer can
			// be linked to their calendar ahead of the save.
			wednesday.CaledarId = generic.Id;
			generic.Days.Add(wednesday);
			WorkCalendarsDb.Update(generic);

			WorkCalendar calendar = WorkCalendarsDb.NewItem();
			calendar.IsEmployeeCalendar = true;
			WorkCalendarDay monday = WorkCalendarDaysDb.NewItem();
			monday.Date = new DateTime(2024, 1, 1);
			// Weekly from Monday 1 January, so every Monday resolves to the "Mañana" type.
			monday.PeriodicMode = 2;
			monday.WorkDayId = dayType.Id;
			monday.CaledarId = calendar.Id;
			calendar.Days.Add(monday);
			WorkCalendarLayer layer = WorkCalendarLayersDb.NewItem();
			layer.CaledarId = calendar.Id;
			// The layer places the generic calendar under the employee's own calendar, so the
			// employee's calendar also resolves the 10th.
			layer.LayerCalendarId = generic.Id;
			calendar.Layers.Add(layer);
			WorkCalendarsDb.Update(calendar);
			return SaveEmployee(idLocal, name, calendar.Id);
		}

		// The calendar on data.db gives each date its day type, and the punches give the worked minutes and incidences.
		[Fact]
		public void EmployeePeriodComesFromCalendarAndMovements()
		{
			Employee employee = EmployeeWithCalendar(905, "Fermín");
			SaveMovement(employee, Day.AddHours(9).AddMinutes(10), 1);
			SaveMovement(employee, Day.AddHours(13).AddMinutes(50), 2);

			// 8 to 15 January inclusive gives 8 dates. Monday the 15th gets "Mañana" from the
			// weekly day, Wednesday the 10th gets type 2 from the layer, and Tuesday the 9th
			// resolves to no day type.
			WorkPeriod period = WorkPeriodManager.GetEmployeePeriod(employee.Id, new DatePeriod(new Date(8, 1, 2024), new Date(15, 1, 2024)), true);

			Assert.Equal(8, period.GetDates().Count);
			Assert.Equal("Mañana", period[new Date(15, 1, 2024)].WorkDayType.Description);
			Assert.Equal(2, period[new Date(10, 1, 2024)].WorkDayType.Id);
			Assert.Null(period[new Date(9, 1, 2024)].WorkDayType);

			WorkDay monday = period[new Date(8, 1, 2024)];
			// These are the same 09:10 and 13:50 punches as the in-memory test, now read from the
			// database. They give the same 280 minutes and the same delay and early exit.
			Assert.Equal(280, monday.WorkedMinutes);
			Assert.Equal(new[] { PunctualityIncidenceType.Delay, PunctualityIncidenceType.ExitEarly },
				monday.GetIncidences(false).ConvertAll(i => i.Type).ToArray());
			// Monday the 15th has no punches, so it is one NotWorked incidence.
			Assert.Equal(PunctualityIncidenceType.NotWorked, Assert.Single(period[new Date(15, 1, 2024)].GetIncidences(false)).Type);
		}

		[Fact]
		public void PresencesMarkWhoIsIn()
		{
			Employee present = EmployeeWithCalendar(906, "Gema");
			Employee absent = EmployeeWithCalendar(907, "Hugo");
			SaveMovement(present, Day.AddHours(9), 1);

			// At 10:00, Gema has an open entry from 09:00. Hugo has no punch, yet 10:00 falls
			// inside his Monday 09:00-14:00 period of hour type 1. The presences are read in the
			// order the employees were given.
			List<EmployeePresence> presences = WorkPeriodManager.GetPresences(new List<Employee> { present, absent }, Day.AddHours(10));

			Assert.True(presences[0].IsPresent);
			Assert.False(presences[1].IsPresent);
			Assert.True(presences[1].ProgrammedPresence);
			Assert.Equal("Hora normal", presences[1].WorkHoursType);
		}

		/// <summary>
		/// A professional category saved with the given costs for hour types 1, 2, ...
		/// </summary>
		internal static ProfessionalCategory SaveCategory(params decimal[] costs)
		{
			// Cost i is stored for hour type i + 1. For example, (12, 18) gives hour type 1 a cost
			// of 12 and hour type 2 a cost of 18. The caller must have opened the database.
			ProfessionalCategory category = ProfessionalCategoriesDb.NewItem();
			for (int i = 0; i < costs.Length; i++)
			{
				ProfessionalCategoryCost cost = ProfessionalCategoryCostsDb.NewItem();
				cost.ProfessionalCategory = category.Id;
				cost.WorkPeriodType = i + 1;
				cost.Cost = costs[i];
				category.Costs.Add(cost);
			}
			ProfessionalCategoriesDb.Update(category);
			return category;
		}

		// The employee's own cost for an hour type wins over the category's, which wins over its cost per hour.
		[Fact]
		public void HourCostPrefersTheEmployeesOwnCost()
		{
			DataTests.UseLocalDatabase();
			ProfessionalCategory category = SaveCategory(12m, 18m);

			Employee employee = EmployeesDb.NewItem();
			employee.IdLocal = 908;
			employee.ProfessionalCategory = category.Id;
			employee.UseCustomCosts = true;
			employee.CostPerHour = 9m;
			EmployeeWorkPeriodCost own = EmployeeWorkPeriodCostsDb.NewItem();
			own.Employee = employee.Id;
			own.WorkPeriodType = 1;
			own.Cost = 15m;
			employee.WorkPeriodCosts.Add(own);
			EmployeesDb.Update(employee);

			// Hour type 1 has the employee's own cost, 15. Hour type 2 has no own cost, so the
			// category's 18 is used. Hour type 3 has neither, so the cost falls back to
			// CostPerHour, 9.
			Assert.Equal(15m, HourCostCache.GetCost(employee, 1));
			Assert.Equal(18m, HourCostCache.GetCost(employee, 2));
			Assert.Equal(9m, HourCostCache.GetCost(employee, 3));

			// With no cost of its own or of a category, the excess hour type costs the cost per extra hour.
			Employee plain = EmployeesDb.NewItem();
			plain.IdLocal = 909;
			plain.CostPerHour = 10m;
			plain.CostPerExtraHour = 15m;
			EmployeesDb.Update(plain);
			// Without custom costs or a category, hour type 1 costs CostPerHour, 10.
			Assert.Equal(10m, HourCostCache.GetCost(plain, 1));
			Assert.Equal(15m, HourCostCache.GetCost(plain, 2));
		}

		// A work period saved, edited and saved again still belongs to its work day on data.db.
		[Fact]
		public void EditedWorkPeriodKeepsItsWorkDay()
		{
			DataTests.UseLocalDatabase();
			WorkDayType dayType = PresenceUiTests.SaveDayType();
			WorkDayPeriod period = dayType.WorkPeriods[0];

			// Only the end time changes. Saving the day type again must update this period in
			// place.
			period.EndTime = new Time(19, 0);
			WorkDayTypesDb.Update(dayType);

			// Assert.Single checks that saving again left exactly one period, rather than a copy
			// alongside the original.
			WorkDayPeriod read = Assert.Single(WorkDayTypesDb.LoadById(dayType.Id, false).WorkPeriods);
			Assert.Equal(new Time(19, 0), read.EndTime);
		}

		// Reports over no employee read nothing instead of building "IN ()".
		[Fact]
		public void MovementsOfNoEmployeesAreEmpty()
		{
			DateTimePeriod period = new DateTimePeriod(Day, Day.AddDays(1));
			// Only the empty employee list matters here. The period is an arbitrary valid day.
			Assert.Empty(MovementsDb.GetMovements(new List<Employee>(), period, false));
		}
	}
}
