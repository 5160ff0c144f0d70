/*
 * Opens each presence-control report in a new ReportViewer. Every public method subscribes the
 * same two handlers to the viewer's BefirePrint and BefireExport events, and each handler asserts
 * the Print right through AppSecurity. Each method also sets the application icon, builds one
 * report object and shows it. Some reports receive data loaded here through MovementsDb or
 * WorkPeriodManager. Others receive only the employee list and the period bounds.
 */
using System;
using System.Collections.Generic;

using Sellario.Data;
using Sellario.Reports;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public static class ReportsManager
	{
		public static void ShowAttendancesReport(List<Employee> employees, DateTimePeriod period)
		{
			// The third argument is false here and true in ShowAttendancesByEmployeeReport; that
			// is the only difference in how the two methods load movements.
			MovementsCollection movements = MovementsDb.GetMovements(employees, period, false);

			ReportViewer viewer = new ReportViewer();
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			
			AttendancesReport report = new AttendancesReport(movements, period);
			// The start-movement line is shown only when exactly one employee is reported.
			report.ShowLineInStartMovement = (employees.Count == 1);
                     
			viewer.Report = report;
			viewer.Show();
		}
		
		public static void ShowAttendancesByEmployeeReport(List<Employee> employees, DateTimePeriod period)
		{
			MovementsCollection movements = MovementsDb.GetMovements(employees, period, true);

			ReportViewer viewer = new ReportViewer();
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			viewer.Report = new AttendancesReportByEmployee(movements, period);
			viewer.Show();
		}
		
		static void viewer_BefireExport(object sender, EventArgs e)
		{
			// Export is checked against the same Print right as printing.
			AppSecurity.AssertRights(BuiltInRight.Print, typeof(ReportParameters));
		}

		static void viewer_BefirePrint(object sender, EventArgs e)
		{
			AppSecurity.AssertRights(BuiltInRight.Print, typeof(ReportParameters));
		}

		public static void ShowPresenceReport(List<Employee> employees, DateTime date)
		{
			// Presences are taken for a single date, not for a period.
			var presences = WorkPeriodManager.GetPresences(employees, date);

			ReportViewer viewer = new ReportViewer();
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			viewer.Report = new PresenceReport(presences, "Informe de Presencia");
			viewer.Show();
		}

		public static void ShowEmployeeDetailedReport(List<Employee> employees, DateTimePeriod period)
		{
			ReportViewer viewer = new ReportViewer();
			DatePeriod datePeriod = new DatePeriod(period);
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			// Only the employees and the period's start and end are passed; no data is loaded
			// here.
			viewer.Report = new IncidencesByEmployee(employees, period.Start, period.End);
			viewer.Show();
		}
		
		public static void ShowIncidencesDetailedReport(List<Employee> employees, 
			DateTimePeriod period, params PunctualityIncidenceType[] types)
		{
			// The types argument is passed through as given, so a call with no types passes an
			// empty array.
			DatePeriod datePeriod = new DatePeriod(period);

			PeriodPunctualityIncidences incidences = WorkPeriodManager.GetAttendanceIncidences(
				employees, datePeriod, 0, types, false);

			ReportViewer viewer = new ReportViewer();
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			viewer.Report = new IncidencesDetailedReport(incidences, "Informe de Puntualidad", period);
			viewer.Show();
		}

		public static void ShowJustificationsReport(List<Employee> employees, DateTimePeriod period)
		{
			ReportViewer viewer = new ReportViewer();
			DatePeriod datePeriod = new DatePeriod(period);

			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			// As with the detailed employee report, this report gets only the employees and the
			// raw period bounds.
			viewer.Report = new WinFormViews.Reports.JustificationsRpt(employees, period.Start, period.End);
			viewer.Show();
		}

		public static void ShowEconomicReport(List<Employee> employees, DateTimePeriod period)
		{
			ReportViewer viewer = new ReportViewer();
			DatePeriod datePeriod = new DatePeriod(period);

			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			viewer.Report = new WinFormViews.Reports.EconomicRpt(employees, period.Start, period.End);
			viewer.Show();
		}
		
		public static void ShowWorkedHoursReport(List<Employee> employees, DateTimePeriod period)
		{
			DatePeriod datePeriod = new DatePeriod(period);
			ReportViewer viewer = new ReportViewer();
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			
			// One WorkPeriod per employee, in list order, each loaded with the third argument set
			// to true.
			List<WorkPeriod> periods = new List<WorkPeriod>(employees.Count);
			foreach (Employee employee in employees)
				periods.Add(WorkPeriodManager.GetEmployeePeriod(employee, datePeriod, true));
			
			viewer.Report = new WorkedPeriodsRpt(periods, period);
			viewer.Show();
		}

		public static void ShowIncidencesReport(List<Employee> employees, DateTimePeriod period)
		{
			DatePeriod datePeriod = new DatePeriod(period);
			ReportViewer viewer = new ReportViewer();
			viewer.BefirePrint += viewer_BefirePrint;
			viewer.BefireExport += viewer_BefireExport;
			viewer.Icon = Global.Icon;
			
			// Built the same way as in ShowWorkedHoursReport; only the report type differs.
			List<WorkPeriod> periods = new List<WorkPeriod>(employees.Count);
			foreach (Employee employee in employees)
				periods.Add(WorkPeriodManager.GetEmployeePeriod(employee, datePeriod, true));
			
			viewer.Report = new WorkIncidencesRpt(periods, period);
			viewer.Show();
		}
	}
}
