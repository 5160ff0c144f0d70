/*
 * Prints, for each employee in a list, a table of programmed versus worked hours and their money
 * value per work-day period type over one date range. EconomicRpt walks the employee list; for
 * every detail it creates a fresh EconomicSubRpt and gives it a Table built from the employee's
 * work period info. The sub-report prints one row per table row, adds each row into running totals
 * held in fields, and prints those totals, their differences and a percentage in its group footer.
 * Hours are kept as decimal hours in the table and multiplied by 60 before each call to
 * WorkCalendarUtil.GetHoursFormated. When the main report ends, the last sub-report created is
 * disposed.
 */
using System;
using System.Collections.Generic;
using Sellario.Data;
using DataDynamics.ActiveReports;
using Sellario.Reports;
using static Sellario.DatabaseApp.Global;

namespace Sellario.PresenceControl.WinFormViews.Reports
{
	/// <summary>
	/// Expects DataSource to be a Table with the columns built by
	/// EconomicRpt.GetEmployeesEconomicData; the parent assigns it right after attaching the
	/// instance.
	/// </summary>
	public class EconomicSubRpt : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// Position of the next row in DataSource.Rows; only Detail_Format advances it.
		/// </summary>
		private int rowCounter;
		private Table dataSource;
		/// <summary>
		/// Running totals in decimal hours and money, summed row by row in Detail_Format and read
		/// in GroupFooter1_Format, so they are complete only once every detail has been formatted
		/// before the footer.
		/// </summary>
		private double totalProgrammedHours;
		private double totalProgrammedHoursValue;
		private double totalWorkedHours;
		private double totalWorkedHoursValue;
		private DataDynamics.ActiveReports.GroupHeader GroupHeader1;
		private DataDynamics.ActiveReports.Label Label2;
		private DataDynamics.ActiveReports.Line Line;
		private DataDynamics.ActiveReports.Label Label1;
		private DataDynamics.ActiveReports.Label Label;
		private DataDynamics.ActiveReports.Label Label3;
		private DataDynamics.ActiveReports.Label Label4;
		private DataDynamics.ActiveReports.Label Label5;
		private DataDynamics.ActiveReports.Label Label6;
		private DataDynamics.ActiveReports.Label Label7;
		private DataDynamics.ActiveReports.Label Label8;
		private DataDynamics.ActiveReports.Label Label9;
		private DataDynamics.ActiveReports.Label Label11;
		private DataDynamics.ActiveReports.Line Line2;
		private DataDynamics.ActiveReports.Line Line3;
		private DataDynamics.ActiveReports.Line Line4;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.TextBox txtType;
		private DataDynamics.ActiveReports.TextBox txtProgrammedHoursValue;
		private DataDynamics.ActiveReports.TextBox txtProgrammedHours;
		private DataDynamics.ActiveReports.TextBox txtWorkedHoursValue;
		private DataDynamics.ActiveReports.TextBox txtWorkedHours;
		private DataDynamics.ActiveReports.TextBox txtDifferenceHoursValue;
		private DataDynamics.ActiveReports.TextBox txtDifferenceHours;
		private DataDynamics.ActiveReports.TextBox txtDifferenceHoursPercent;
		private DataDynamics.ActiveReports.GroupFooter GroupFooter1;
		private DataDynamics.ActiveReports.Line Line1;
		private DataDynamics.ActiveReports.TextBox TextBox;
		private DataDynamics.ActiveReports.TextBox txtTotalProgrammedHours;
		private DataDynamics.ActiveReports.TextBox txtTotalProgrammedHoursValue;
		private DataDynamics.ActiveReports.TextBox txtTotalWorkedHours;
		private DataDynamics.ActiveReports.TextBox txtTotalWorkedHoursValue;
		private DataDynamics.ActiveReports.TextBox txtTotalDifferenceHoursPercent;
		private DataDynamics.ActiveReports.TextBox txtTotalDifferenceHours;
		private DataDynamics.ActiveReports.TextBox txtTotalDifferenceHoursValue;

		public EconomicSubRpt()
		{
			InitializeReport();
			Detail.Format += new System.EventHandler(Detail_Format);
			this.GroupFooter1.Format += new System.EventHandler(this.GroupFooter1_Format);

		}

		private void GroupFooter1_Format(object sender, System.EventArgs eArgs)
		{
			// Totals are stored in hours, so they are turned into minutes first: 7.5 hours becomes
			// 450 before formatting.
			txtTotalProgrammedHours.Text = WorkCalendarUtil.GetHoursFormated(totalProgrammedHours * 60, false);
			txtTotalProgrammedHoursValue.Text = totalProgrammedHoursValue.ToString("c");
			txtTotalWorkedHours.Text = WorkCalendarUtil.GetHoursFormated(totalWorkedHours * 60, false);
			txtTotalWorkedHoursValue.Text = totalWorkedHoursValue.ToString("c");
			// Worked minus programmed, so the result is negative when fewer hours were worked:
			// programmed 8 and worked 6.5 gives -1.5 hours, formatted from -90.
			double totalDifferenceHours = totalWorkedHours - totalProgrammedHours;
			double totalDifferenceHoursValue = totalWorkedHoursValue - totalProgrammedHoursValue;
			txtTotalDifferenceHours.Text = WorkCalendarUtil.GetHoursFormated(totalDifferenceHours * 60, false);
			txtTotalDifferenceHoursValue.Text = totalDifferenceHoursValue.ToString("c");
			// The footer percentage is computed from the summed hours, not averaged from the
			// per-row percentages.
			txtTotalDifferenceHoursPercent.Text = Numeric.Percent(totalProgrammedHours, totalWorkedHours).ToString("f") + " %";
		}

		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			// Avoids indexing an empty table; with no rows nothing is printed and the totals stay
			// at zero.
			if (dataSource.Rows.Count > 0)
			{
				Row row = DataSource.Rows[rowCounter];
				// Reads with as, so a non-string value shows as null text rather than throwing.
				txtType.Text = row["type"] as string;
				// The direct (double) casts unbox, so each of these cells must hold a boxed
				// double; the table built in EconomicRpt stores doubles for every numeric column.
				double programmedHours = (double)row["programmedHours"];
				double programmedHoursValue = (double)row["programmedHoursValue"];
				txtProgrammedHours.Text = WorkCalendarUtil.GetHoursFormated(programmedHours * 60, false);
				txtProgrammedHoursValue.Text = programmedHoursValue.ToString("c");
				double realHours = (double)row["realHours"];
				double realHoursValue = (double)row["realHoursValue"];
				txtWorkedHours.Text = WorkCalendarUtil.GetHoursFormated(realHours * 60, false);
				txtWorkedHoursValue.Text = realHoursValue.ToString("c");
				// The difference is read from the row, where it was already computed as real minus
				// programmed, rather than recomputed here.
				double differenceHours = (double)row["differenceHours"];
				txtDifferenceHours.Text = WorkCalendarUtil.GetHoursFormated(differenceHours * 60, false);
				txtDifferenceHoursValue.Text = ((double)row["differenceHoursValue"]).ToString("c");
				txtDifferenceHoursPercent.Text = Numeric.Percent(programmedHours, realHours).ToString("f") + " %";
				rowCounter++;

				// Accumulated after the row is shown; these sums are what GroupFooter1_Format
				// prints.
				totalProgrammedHours += programmedHours;
				totalProgrammedHoursValue += programmedHoursValue;
				totalWorkedHours += realHours;
				totalWorkedHoursValue += realHoursValue;
			}
		}

		public Table DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
				// base.DataSource tells the engine how many detail records to produce; the values
				// themselves are read through the typed field.
				base.DataSource = value;
			}
		}

        #region ActiveReport Designer generated code

        public void InitializeReport()
        {
            // Controls are bound by their index in each section of the embedded layout, so the
            // order in the .rpx has to match these assignments.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.EconomicSubRpt.rpx");
			this.GroupHeader1 = ((DataDynamics.ActiveReports.GroupHeader)(this.Sections["GroupHeader1"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.GroupFooter1 = ((DataDynamics.ActiveReports.GroupFooter)(this.Sections["GroupFooter1"]));
			this.Label2 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[0]));
			this.Line = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[1]));
			this.Label1 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[2]));
			this.Label = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[3]));
			this.Label3 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[4]));
			this.Label4 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[5]));
			this.Label5 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[6]));
			this.Label6 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[7]));
			this.Label7 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[8]));
			this.Label8 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[9]));
			this.Label9 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[10]));
			this.Label11 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[11]));
			this.Line2 = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[12]));
			this.Line3 = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[13]));
			this.Line4 = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[14]));
			this.txtType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.txtProgrammedHoursValue = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
			this.txtProgrammedHours = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
			this.txtWorkedHoursValue = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
			this.txtWorkedHours = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
			this.txtDifferenceHoursValue = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
			this.txtDifferenceHours = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[6]));
			this.txtDifferenceHoursPercent = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[7]));
			this.Line1 = ((DataDynamics.ActiveReports.Line)(this.GroupFooter1.Controls[0]));
			this.TextBox = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[1]));
			this.txtTotalProgrammedHours = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[2]));
			this.txtTotalProgrammedHoursValue = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[3]));
			this.txtTotalWorkedHours = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[4]));
			this.txtTotalWorkedHoursValue = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[5]));
			this.txtTotalDifferenceHoursPercent = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[6]));
			this.txtTotalDifferenceHours = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[7]));
			this.txtTotalDifferenceHoursValue = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[8]));
		}

        #endregion
	}

	/// <summary>
	/// Main economic report: one detail per employee, each carrying its own EconomicSubRpt, with a
	/// header that shows the logo or customer code, the creation date and the date range.
	/// </summary>
	public class EconomicRpt : DataDynamics.ActiveReports.ActiveReport
	{
		private int rowCounter;
		private IList<Employee> dataSource;
		private System.DateTime start;
		private System.DateTime end;
		/// <summary>
		/// Built once from start and end and used for every employee's work period lookup.
		/// </summary>
		private DatePeriod period;
		private DataDynamics.ActiveReports.ReportHeader ReportHeader;
		private DataDynamics.ActiveReports.Picture puctureCompanay;
		private DataDynamics.ActiveReports.Label Label5;
		private DataDynamics.ActiveReports.TextBox txtCreationDate;
		private DataDynamics.ActiveReports.TextBox txtReportPeriod;
		private DataDynamics.ActiveReports.TextBox txtCompanyName;
		private DataDynamics.ActiveReports.PageHeader PageHeader;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.TextBox txtEmployeeName;
		/// <summary>
		/// Holds the most recently created sub-report; each detail replaces it, and
		/// EnterLateLong_ReportEnd disposes whatever it holds when the report ends.
		/// </summary>
		private ActiveReport subReport;
		private DataDynamics.ActiveReports.PageFooter PageFooter;
		private DataDynamics.ActiveReports.TextBox txtPageCount;
		private DataDynamics.ActiveReports.TextBox txtPageNOfM;
		private DataDynamics.ActiveReports.Label Label;
		private DataDynamics.ActiveReports.SubReport incidencesSubReport;
		private DataDynamics.ActiveReports.ReportFooter ReportFooter;

		public EconomicRpt(IList<Employee> employees, DateTime start, DateTime end)
		{
			InitializeReport();
			this.Detail.Format += new System.EventHandler(this.Detail_Format);
			this.ReportEnd += new System.EventHandler(this.EnterLateLong_ReportEnd);
			this.ReportHeader.Format += new System.EventHandler(this.ReportHeader_Format);
			ReportsUtil.SetA4Margins(this);
			this.start = start;
			this.end = end;
			// The period is set before DataSource so it is ready when details start formatting.
			this.period = new DatePeriod(this.start, this.end);
			DataSource = employees;
		}

		public IList<Employee> DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
				base.DataSource = value;
			}
		}

		private void ReportHeader_Format(object sender, System.EventArgs eArgs)
		{
			if (Config.Appearance.CompanyLogo != null)
			{
				txtCompanyName.Visible = false;
				this.puctureCompanay.Image = Config.Appearance.CompanyLogo;
			}
			else
			{
				txtCompanyName.Text = Config.LicenseConfig.CustomerCode;
			}
			txtCreationDate.Text = "Creado el " + DateTime.Now.ToShortDateString();
			// Shows the range as "De {start} a {end}" using the short date format.
			txtReportPeriod.Text = string.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());
		}

		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			// Same empty-list guard as the sub-report: with no employees nothing is indexed.
			if (DataSource.Count > 0)
			{
				Employee currentEmployee = DataSource[rowCounter];
				txtEmployeeName.Text = currentEmployee.Name;
				// A new sub-report per employee gives each one its own row counter and totals
				// starting at zero; reusing one instance would carry on from the previous
				// employee's index and sums.
				subReport = new EconomicSubRpt();
				incidencesSubReport.Report = subReport;
				((EconomicSubRpt)incidencesSubReport.Report).DataSource = GetEmployeesEconomicData(currentEmployee);
				rowCounter++;
			}
		}

		/// <summary>
		/// Builds one row per period type key in the employee's WorkHours, with values in the
		/// column order given here. Programmed and real minutes are divided by 60, and each hour
		/// figure is multiplied by the cost from HourCostCache for that employee and type. For
		/// example, programmed 480 and real 450 with a cost of 12.5 give 8.0 hours and 100, 7.5
		/// hours and 93.75, and -0.5 hours and -6.25.
		/// </summary>
		private Table GetEmployeesEconomicData(Employee employee)
		{
			Table table = new Table(new string[] { "type", "programmedHours", "programmedHoursValue", "realHours", "realHoursValue", "differenceHours", "differenceHoursValue" });
			WorkPeriod employeePeriod = WorkPeriodManager.GetEmployeePeriod(employee, period, true);
			WorkPeriodInfo wpInfo = employeePeriod.GetInfo();
			foreach (WorkDayPeriodType pt in wpInfo.WorkHours.Keys)
			{
				// The cost is fetched per employee and period type id, and the decimal is
				// converted to double for the products below.
				decimal costPerMinute = HourCostCache.GetCost(employee, pt.Id);
				WorkItemInfo info = wpInfo[pt];
				double programmedHoursInHours = info.Programmed / 60d;
				double realHoursInHours = info.Real / 60d;
				double differenceHoursInHours = realHoursInHours - programmedHoursInHours;
				table.AddNewRow(new object[]{
					pt.Description, 
					programmedHoursInHours, 
					programmedHoursInHours * (double)costPerMinute, 
					realHoursInHours, 
					realHoursInHours * (double)costPerMinute, 
					differenceHoursInHours, 
					differenceHoursInHours * (double)costPerMinute
				});
			}
			// An employee with no work hour types gives an empty table, so the sub-report prints
			// no rows and zero totals.
			return table;
		}

		/// <summary>
		/// Disposes the sub-report's Document before the report itself, then clears the field so a
		/// repeated call does nothing.
		/// </summary>
		private void EnterLateLong_ReportEnd(object sender, System.EventArgs eArgs)
		{
			if (subReport != null)
			{
				subReport.Document.Dispose();
				subReport.Dispose();
				subReport = null;
			}
		}

        #region ActiveReport Designer generated code

        public void InitializeReport()
        {
            // Binding by index again: Detail.Controls[1] must be the SubReport control that
            // Detail_Format fills.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.EconomicRpt.rpx");
			this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
			this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[0]));
			this.Label5 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[1]));
			this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[2]));
			this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
			this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[4]));
			this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.incidencesSubReport = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[1]));
			this.txtPageCount = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			this.txtPageNOfM = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[1]));
			this.Label = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[2]));
		}

        #endregion
	}
}
