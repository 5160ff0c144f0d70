/*
 * Builds an ActiveReports report that shows, for each work period in a list, the employee's name
 * followed by a subreport of dates, periods and period-type descriptions. The constructor loads
 * the layout, attaches the event handlers, sets A4 margins and binds the list as the data source.
 * ReportHeader_Format fills in the logo or the customer code, the creation date and the date
 * range. Detail_Format runs for each detail row: it creates a new subreport, fills it from
 * GetSubReportDataSource for the record at rowCounter, and advances the counter. ReportEnd
 * disposes the last subreport created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using static Sellario.DatabaseApp.Global;
using Sellario.Reports;
using Sellario.Data;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Reporte de periodos trabajados por empleado, agrupados por tipo de periodo.
    /// </summary>
    public class WorkedPeriodsRpt : ActiveReport
    {
        /// <summary>
        /// Holds only the subreport created most recently, so that one is the only instance
        /// disposed at ReportEnd.
        /// </summary>
        WorkedPeriodsSubRpt subReport;
        /// <summary>
        /// Index into workPeriods of the record being formatted. It relies on Detail.Format firing
        /// once per data-source row, in the same order as the rows, so that it stays in step with
        /// the row the detail section is printing.
        /// </summary>
        int rowCounter;
        /// <summary>
        /// The same list bound as DataSource, kept so Detail_Format can index it directly.
        /// </summary>
        List<WorkPeriod> workPeriods;
        /// <summary>
        /// The start and end come from the requested period and are used only for the header text.
        /// </summary>
        DateTime start;
        DateTime end;

        DataDynamics.ActiveReports.ReportHeader ReportHeader;
        DataDynamics.ActiveReports.Label txtReportTitle;
        DataDynamics.ActiveReports.TextBox txtCreationDate;
        DataDynamics.ActiveReports.TextBox txtReportPeriod;
        DataDynamics.ActiveReports.TextBox txtCompanyName;
        DataDynamics.ActiveReports.Picture puctureCompanay;
        DataDynamics.ActiveReports.PageHeader PageHeader;
        DataDynamics.ActiveReports.Detail Detail;
        DataDynamics.ActiveReports.TextBox txtEmployeeName;
        DataDynamics.ActiveReports.SubReport enterLateSubReport;
        DataDynamics.ActiveReports.Line Line;
        DataDynamics.ActiveReports.PageFooter PageFooter;
        DataDynamics.ActiveReports.TextBox txtPageCount;
        DataDynamics.ActiveReports.Label lblOf;
        DataDynamics.ActiveReports.TextBox txtPageNOfM;
        DataDynamics.ActiveReports.ReportFooter ReportFooter;

        /// <summary>
        /// Crea el reporte
        /// </summary>
        /// <param name="workPeriods"></param>
        /// <param name="period"></param>
        public WorkedPeriodsRpt(List<WorkPeriod> workPeriods, DateTimePeriod period)
        {
            // This must run first, because it assigns ReportHeader and Detail from the loaded
            // layout; attaching the handlers before that would dereference null sections.
            InitializeReport();

            this.Detail.Format += new EventHandler(Detail_Format);
            this.ReportEnd += new EventHandler(WorkedPeriodsRpt_ReportEnd);
            this.ReportHeader.Format += new EventHandler(ReportHeader_Format);

            ReportsUtil.SetA4Margins(this);

            // Se asigna el datasource
            this.workPeriods = workPeriods;
            // Each WorkPeriod in the list becomes one detail row.
            this.DataSource = workPeriods;
            this.start = period.Start;
            this.end = period.End;
        }

        #region Métodos privados

        private void ReportHeader_Format(object sender, EventArgs e)
        {
            // When a logo is configured, the picture replaces the company name box. Otherwise the
            // customer code is shown as text and the picture is left empty.
            if (Config.Appearance.CompanyLogo != null)
            {
                this.txtCompanyName.Visible = false;
                this.puctureCompanay.Image = Config.Appearance.CompanyLogo;
            }
            else
            {
                this.txtCompanyName.Text = Config.LicenseConfig.CustomerCode;
            }
            // Uses the local date at the moment the header is formatted, not a date taken from the
            // reported period.
            this.txtCreationDate.Text = "Creado el " + DateTime.Now.ToShortDateString();
            this.txtReportPeriod.Text = String.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());
        }

        private void Detail_Format(object sender, EventArgs e)
        {
            // With an empty list nothing is set, so no subreport is created or disposed.
            if (workPeriods.Count > 0)
            {
                // Each row gets a new subreport instance. The previous one is replaced in the
                // field without being disposed here.
                subReport = new WorkedPeriodsSubRpt();
                this.txtEmployeeName.Text = workPeriods[rowCounter].EmployeeName;
                this.enterLateSubReport.Report = subReport;

                subReport.DataSource = GetSubReportDataSource(workPeriods[rowCounter]);
                // The counter is incremented after use, so the next Format event reads the next
                // record.
                rowCounter++;
            }
        }

        /// <summary>
        /// Flattens one work period into a three-column table. For each date from GetDates, the
        /// day's attendances grouped by period type each add a row of date, period and type
        /// description. For example, two dates with two groups and one group give three rows, and a
        /// date with no groups adds nothing.
        /// </summary>
        private Table GetSubReportDataSource(WorkPeriod workPeriod)
        {
            Table table;
            // The column order matches the argument order of AddNewRow below.
            table = new Table(new string[] { "date", "period", "periodTypeDescription" });
            foreach (Date date in workPeriod.GetDates())
            {
                WorkDay workDay = workPeriod[date];
                IList<AttendanceByHourType> atsByPeriod = AttendancePeriodsManager.GetAttendancesByPeriodType(workDay);
                foreach (AttendanceByHourType item in atsByPeriod)
                {
                    // Resolves the period-type key to its description through the cache.
                    string periodType = WorkDayPeriodTypesCache.GetItem(item.WorkPeriodType).Description;
                    table.AddNewRow(date, item.Period, periodType);
                }
            }
            return table;
        }

        /// <summary>
        /// Disposes the subreport's document before the subreport itself.
        /// </summary>
        private void WorkedPeriodsRpt_ReportEnd(object sender, EventArgs e)
        {
            if (subReport != null)
            {
                subReport.Document.Dispose();
                subReport.Dispose();
                // Clearing the field prevents a second disposal if the handler runs again.
                subReport = null;
            }
        }

        #endregion

        #region Código generado por el diseñador
        /// <summary>
        /// Loads the layout from the named embedded resource, then picks up sections by name and
        /// controls by position. Reordering controls in the layout would make these casts pick the
        /// wrong control or fail.
        /// </summary>
        public void InitializeReport()
        {
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.WorkedPeriodsRpt.rpx");
            this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
            this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
            this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
            this.txtReportTitle = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[0]));
            this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[1]));
            this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[2]));
            this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
            this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[4]));
            this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.enterLateSubReport = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[1]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[2]));
            this.txtPageCount = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
            this.lblOf = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[1]));
            this.txtPageNOfM = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[2]));
        }

        #endregion
    }
}
