/*
 * Builds one shared data set and runs each report class over it: a day type with one morning
 * period, an employee calendar holding the fixed Monday, an incidence type, a justification type,
 * two employees with their punches and one justification. Tests check the result by searching the
 * text of the exported document, mostly an Excel export, and in two cases PDF or RTF. Employees()
 * builds the data under a lock and caches it, so every test that calls it reuses the same two
 * employees. The menu test goes through the report menu and parameter forms into viewers instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Rtf;
using DataDynamics.ActiveReports.Export.Xls;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;
using Sellario.PresenceControl.Report;
using Sellario.Reports;
using Sellario.WinForms;
using Sellario.PresenceControl.WinFormViews.Reports;
using Xunit;

namespace PresenceControl.Tests
{
	/// <summary>
	/// Each report run through the program's report classes on two employees saved in data.db, read
	/// back from the document it exports. Both work Mondays 09:00-14:00 (Monday 8 January 2024):
	/// Ana 09:10-13:50 with a 20-minute "Recado" in between and 12 an hour, Bruno 09:00-09:30 and
	/// then justified.
	/// </summary>
	public class ReportsTests
	{
		static readonly DateTime Day = new DateTime(2024, 1, 8);
		/// <summary>
		/// From midnight to the last second of the same day.
		/// </summary>
		static readonly DateTimePeriod Period = new DateTimePeriod(Day, Day.AddDays(1).AddSeconds(-1));
		static readonly object setupLock = new object();
		/// <summary>
		/// Null until the first call to Employees() builds the data.
		/// </summary>
		static List<Employee> employees;

		static List<Employee> Employees()
		{
			lock (setupLock)
			{
				if (employees != null)
					return employees;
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
				WorkCalendar calendar = WorkCalendarsDb.NewItem();
				calendar.IsEmployeeCalendar = true;
				WorkCalendarDay monday = WorkCalendarDaysDb.NewItem();
				monday.Date = Day;
				monday.PeriodicMode = 2;
				monday.WorkDayId = dayType.Id;
				monday.CaledarId = calendar.Id;
				calendar.Days.Add(monday);
				WorkCalendarsDb.Update(calendar);
				IncidenceType errand = IncidenceTypesDb.NewItem();
				// A fixed id, because the punches below refer to the incidence type by this
				// number.
				errand.Id = 1717;
				errand.Description = "Recado";
				IncidenceTypesDb.Update(errand);
				JustificationType doctor = JustificationTypesDb.NewItem();
				doctor.Description = "Médico";
				JustificationTypesDb.Update(doctor);

				// Four punches. The two tagged with the incidence type at 11:00 and 11:20 bound
				// the 20-minute errand.
				Employee ana = SaveEmployee(1701, "Ana Informe", calendar.Id, 12m);
				Punch(ana, 9, 10, 1, null);
				Punch(ana, 11, 0, 1, 1717);
				Punch(ana, 11, 20, 2, 1717);
				Punch(ana, 13, 50, 2, null);
				Employee bruno = SaveEmployee(1702, "Bruno Informe", calendar.Id, 0m);
				Punch(bruno, 9, 0, 1, null);
				Punch(bruno, 9, 30, 2, null);
				Justification justification = JustificationsDb.NewItem();
				justification.Employee = bruno.Id;
				justification.JustificationType = doctor.Id;
				justification.StartDate = Day.AddHours(9).AddMinutes(30);
				// Covers 9:30 to 14:00, the rest of the scheduled period after the second
				// employee's last punch.
				justification.EndDate = Day.AddHours(14);
				JustificationsDb.Update(justification);
				employees = new List<Employee> { ana, bruno };
				return employees;
			}
		}

		/// <summary>
		/// Uses the local id given by the caller, so the same two ids are saved whenever the data
		/// is built.
		/// </summary>
		static Employee SaveEmployee(int idLocal, string name, string calendarId, decimal costPerHour)
		{
			Employee employee = EmployeesDb.NewItem();
			employee.CostPerHour = costPerHour;
			employee.IdLocal = idLocal;
			employee.Name = name;
			employee.CalendarId = calendarId;
			EmployeesDb.Update(employee);
			return employee;
		}

		static void Punch(Employee employee, int hour, int minute, int movementType, int? incidenceType)
		{
			Movement movement = MovementsDb.NewItem();
			movement.EmployeeId = employee.Id;
			// Always on the fixed day, at the given hour and minute.
			movement.InsertDate = Day.AddHours(hour).AddMinutes(minute);
			movement.MovementType = movementType;
			movement.IncidenceType = incidenceType;
			movement.CaptureMethod = 1;
			MovementsDb.Update(movement);
		}

		/// <summary>Runs the report and returns the text of its Excel export.</summary>
		static string Run(ActiveReport report)
		{
			// A fresh temporary file per run. The report is disposed once its document has been
			// exported.
			string file = Path.GetTempFileName();
			using (report)
			{
				report.Run(true);
				new XlsExport().Export(report.Document, file);
			}
			// The whole export is read back as text, so assertions only check that a string
			// appears somewhere in it.
			return File.ReadAllText(file);
		}

		[Fact]
		public void MovementsReportListsEachPunch()
		{
			string text = Run(new AttendancesReport(MovementsDb.GetMovements(Employees(), Period, false), Period));
			Assert.Contains("Informe de Movimientos", text);
			Assert.Contains("Ana Informe", text);
			Assert.Contains("Bruno Informe", text);
			Assert.Contains("09:10", text);
			Assert.Contains("13:50", text);
			Assert.Contains("Huella", text);
		}

		// The name heads the first punch of each employee only.
		[Fact]
		public void MovementsByEmployeeReportNamesEachEmployeeOnce()
		{
			string text = Run(new AttendancesReportByEmployee(MovementsDb.GetMovements(Employees(), Period, true), Period));
			// Each name must occur exactly once, heading only that employee's first punch.
			Assert.Equal(1, Occurrences(text, "Ana Informe"));
			Assert.Equal(1, Occurrences(text, "Bruno Informe"));
			Assert.Contains("09:30", text);
		}

		[Fact]
		public void PresenceReportShowsWhoIsIn()
		{
			// At 10:00 the first employee has been in since 9:10, and the second has been out
			// since 9:30 under the justification.
			List<EmployeePresence> presences = WorkPeriodManager.GetPresences(Employees(), Day.AddHours(10));
			string text = Run(new PresenceReport(presences, "Informe de Presencia"));
			Assert.Contains("Informe de Presencia", text);
			Assert.True(text.IndexOf("Presente") < text.IndexOf("Ausente"));
			Assert.Contains("Médico", text);
		}

		[Fact]
		public void JustificationsReportListsTheJustifiedAbsences()
		{
			string text = Run(new JustificationsRpt(Employees(), Period.Start, Period.End));
			Assert.Contains("Bruno Informe", text);
			Assert.Contains("Médico", text);
			// The justification's end, formatted with the current culture's names for day and
			// month.
			Assert.Contains(Day.AddHours(14).ToString("dddd, d-MMMM-yyyy HH:mm"), text);
		}

		// Ana's 20-minute errand inside her attendance, with its total in hours.
		[Fact]
		public void IncidencesReportSumsTheIncidenceTime()
		{
			List<WorkPeriod> periods = new List<WorkPeriod>();
			foreach (Employee employee in Employees())
				periods.Add(WorkPeriodManager.GetEmployeePeriod(employee, new DatePeriod(Period), true));
			string text = Run(new WorkIncidencesRpt(periods, Period));
			Assert.Contains("Recado", text);
			Assert.Contains("11:00", text);
			// 20 minutes, and the same time in hours (20/60, shown as 0.33), both formatted with
			// the current culture.
			Assert.Contains((20.0).ToString("f"), text);
			Assert.Contains((20 / 60.0).ToString("f"), text);
		}

		static WorkPeriod EmployeePeriod(Employee employee)
		{
			return WorkPeriodManager.GetEmployeePeriod(employee, new DatePeriod(Period), true);
		}

		// Scheduled and worked hours as the attendance calculation gives them, and the counts.
		[Fact]
		public void EmployeeDetailedReportSumsHoursAndIncidences()
		{
			string text = Run(new IncidencesByEmployee(Employees(), Period.Start, Period.End));
			WorkDay ana = EmployeePeriod(Employees()[0])[new Date(Day)];
			Assert.Contains(WorkCalendarUtil.GetHoursFormated(ana.WorkMinutes, true), text);
			Assert.Contains(WorkCalendarUtil.GetHoursFormated(ana.WorkedMinutes, true), text);
			Assert.Contains("Retrasos (por turnos):", text);
			Assert.Contains("Bruno Informe", text);
		}

		// Bruno's justified early exit comes first; Ana's rows after it carry no justification.
		[Fact]
		public void PunctualityReportListsIncidencesWithTheirOwnJustification()
		{
			// The order is reversed so that the second employee's rows come first in the report.
			List<Employee> employees = new List<Employee> { Employees()[1], Employees()[0] };
			PeriodPunctualityIncidences incidences = WorkPeriodManager.GetAttendanceIncidences(employees, new DatePeriod(Period), 0,
				new[] { PunctualityIncidenceType.Delay, PunctualityIncidenceType.ExitEarly, PunctualityIncidenceType.NotWorked }, false);
			string text = Run(new IncidencesDetailedReport(incidences, "Informe de Puntualidad", Period));
			Assert.Contains("Informe de Puntualidad", text);
			Assert.Contains("Ana Informe", text);
			Assert.Equal(1, Occurrences(text, "Médico"));
			// 290 minutes: 10 late at 9:10, 10 early at 13:50, and 270 not worked from 9:30 to
			// 14:00.
			Assert.Contains(WorkCalendarUtil.GetHoursFormated(10 + 10 + 270, false), text);
		}

		// Ana's five scheduled normal hours at 12 an hour.
		[Fact]
		public void EconomicReportValuesTheHoursAtTheirCost()
		{
			string text = Run(new EconomicRpt(Employees(), Period.Start, Period.End));
			Assert.Contains("Hora normal", text);
			Assert.Contains("05:00", text);
			// Five hours at 12 an hour gives 60, formatted as currency in the current culture.
			Assert.Contains((60.0).ToString("c"), text);
		}

		[Fact]
		public void WorkedHoursReportTotalsEachHourType()
		{
			List<WorkPeriod> periods = new List<WorkPeriod> { EmployeePeriod(Employees()[0]), EmployeePeriod(Employees()[1]) };
			string text = Run(new WorkedPeriodsRpt(periods, Period));
			Assert.Contains("Informe de Horas Trabajadas", text);
			Assert.Contains("Total Hora normal:", text);
			Assert.Contains("09:00 - 09:30", text);
			Assert.Contains("Bruno Informe", text);
		}

		// Every report type the menu offers is generated from its parameters and shown in a viewer,
		// by a user who may browse them.
		[Fact]
		public void EveryReportTypeIsGeneratedFromItsParametersIntoAViewer()
		{
			List<Employee> employees = Employees();
			// Logged in again because this test's viewers are opened by a user who may browse
			// every report type.
			AppSecurity.Login("Admin", Global.Config.Security.AdminPassword);
			using (ReportsMenu menu = new ReportsMenu())
			{
				ListView list = (ListView)menu.Controls.Find("listView", true)[0];
				// The menu offers one item per value of ReportType.
				Assert.Equal(Enum.GetValues(typeof(ReportType)).Length, list.Items.Count);
				foreach (ListViewItem item in list.Items)
					using (ReportParameters parameters = new ReportParameters((ReportType)item.Tag, employees))
					{
						// Shown so that the form's controls exist before the date pickers are set
						// and the generate button is clicked.
						parameters.Show();
						((DateAndTimePicker)parameters.Controls.Find("dateTimeStart", true)[0]).Date = Period.Start;
						((DateAndTimePicker)parameters.Controls.Find("dateTimeEnd", true)[0]).Date = Period.End;
						((Button)parameters.Controls.Find("buttonGenerateReport", true)[0]).PerformClick();
					}
			}
			// Lets the viewers opened by the clicks be processed before they are counted.
			Application.DoEvents();
			List<ReportViewer> viewers = new List<ReportViewer>();
			foreach (Form form in Application.OpenForms)
				if (form is ReportViewer)
					viewers.Add((ReportViewer)form);
			Assert.Equal(Enum.GetValues(typeof(ReportType)).Length, viewers.Count);
			foreach (ReportViewer viewer in viewers)
			{
				string file = Path.GetTempFileName();
				new XlsExport().Export(viewer.Report.Document, file);
				Assert.Contains("Informe", File.ReadAllText(file));
				viewer.Close();
			}
		}

		[Fact]
		public void CalendarReportPrintsTheCalendarOnOnePage()
		{
			DataTests.UseLocalDatabase();
			string file = Path.GetTempFileName();
			// An empty 605 by 600 picture is enough to check the page layout.
			using (Bitmap picture = new Bitmap(605, 600))
			using (CalendarRpt report = new CalendarRpt(picture))
			{
				report.Run(true);
				new PdfExport().Export(report.Document, file);
			}
			string pdf = File.ReadAllText(file);
			// "/Count 1 " in the PDF page tree means exactly one page. "/Subtype /Image" shows the
			// picture was embedded.
			Assert.Contains("/Count 1 ", pdf);
			Assert.Contains("/Subtype /Image", pdf);
		}

		[Fact]
		public void ReportOnNoEmployeesRunsEmpty()
		{
			DataTests.UseLocalDatabase();
			string file = Path.GetTempFileName();
			using (JustificationsRpt report = new JustificationsRpt(new List<Employee>(), Day, Day))
			{
				report.Run(true);
				new RtfExport().Export(report.Document, file);
			}
			Assert.Contains("Informe de Asistencias Justificadas", File.ReadAllText(file));
			// An empty employee list also gives an empty movement list.
			Assert.Empty(MovementsDb.GetMovements(new List<Employee>(), Period, false));
		}

		/// <summary>
		/// Splitting on the value gives one more piece than the matches, e.g. "a-b-c" split on "-"
		/// gives three pieces, so two matches. Overlapping matches are not counted.
		/// </summary>
		static int Occurrences(string text, string value)
		{
			return text.Split(new[] { value }, StringSplitOptions.None).Length - 1;
		}
	}
}
