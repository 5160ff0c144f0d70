/*
 * Prints one detail block per employee work period, each with a nested subreport that lists that
 * employee's incidences. The constructor loads the layout, wires the format and end handlers,
 * applies A4 margins and binds the list of periods. During rendering, Detail_Format walks the list
 * with rowCounter, creates a fresh WorkIncidencesSubRpt1 for each period and feeds it a table
 * built by GetSubReportDataSource. ReportHeader_Format fills in the company identity, the creation
 * date and the covered range, and the ReportEnd handler disposes the subreport still held when
 * rendering finishes.
 */
namespace Sellario.PresenceControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.DataSources;
    using Sellario;
    using Sellario.Reports;
    using Data = Sellario.Data;
    using Sellario.DatabaseApp;

    public class WorkIncidencesRpt : ActiveReport
    {
        /// <summary>
        /// The same list is assigned to DataSource; it is kept typed so Detail_Format can index it
        /// with rowCounter.
        /// </summary>
        private List<WorkPeriod> workPeriods;
        private DateTime start;
        private DateTime end;
        /// <summary>
        /// Subreport created for the most recent detail row; it is replaced on every row and
        /// released in the ReportEnd handler.
        /// </summary>
        private WorkIncidencesSubRpt1 subReport;
        private int rowCounter;
        #region ActiveReport Designer generated fields
        private ReportHeader ReportHeader;
        private Label txtReportTitle;
        private TextBox txtCreationDate;
        private TextBox txtReportPeriod;
        private TextBox txtCompanyName;
        private Picture puctureCompanay;
        private PageHeader PageHeader;
        private Detail Detail;
        private TextBox txtEmployeeName;
        private SubReport enterLateSubReport;
        private Line Line;
        private PageFooter PageFooter;
        private TextBox txtPageCount;
        private Label lblOf;
        private TextBox txtPageNOfM;
        private ReportFooter ReportFooter;
        #endregion

        public WorkIncidencesRpt(List<WorkPeriod> workPeriods, DateTimePeriod period)
        {
            // Must run first, because the handlers below attach to sections that only exist once
            // the layout is loaded.
            InitializeReport();
            this.Detail.Format += new EventHandler(Detail_Format);
            this.ReportEnd += new EventHandler(WorkedPeriodsRpt_ReportEnd);
            this.ReportHeader.Format += new EventHandler(ReportHeader_Format);
            ReportsUtil.SetA4Margins(this);

            this.workPeriods = workPeriods;
            this.DataSource = workPeriods;
            start = period.Start;
            end = period.End;
        }

        void ReportHeader_Format(object sender, EventArgs e)
        {
            // A configured logo replaces the company name text; without one, the license customer
            // code is printed in its place.
            if (Global.Config.Appearance.CompanyLogo != null)
            {
                this.txtCompanyName.Visible = false;
                this.puctureCompanay.Image = Global.Config.Appearance.CompanyLogo;
            }
            else
            {
                this.txtCompanyName.Text = Global.Config.LicenseConfig.CustomerCode;
            }
            // The date is taken when the header is formatted, not when the report object is built.
            this.txtCreationDate.Text = "Creado el " + DateTime.Now.ToShortDateString();
            this.txtReportPeriod.Text = string.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());           
        }

        private void Detail_Format(object sender, EventArgs e)
        {
            // Each Format call assigns a new subreport instance to the SubReport control, so rows
            // never share one report's state; the period at rowCounter must match the row the
            // engine is formatting.
            if (workPeriods.Count > 0)
            {
                this.txtEmployeeName.Text = workPeriods[rowCounter].EmployeeName;
                subReport = new WorkIncidencesSubRpt1();
                enterLateSubReport.Report = subReport;
                subReport.DataSource = GetSubReportDataSource(workPeriods[rowCounter]);
                rowCounter++;
            }
        }

        private Data.Table GetSubReportDataSource(WorkPeriod workPeriod)
        {
            // The columns are description, date and period, with one row per incidence; a period
            // with no qualifying attendances yields a table that has columns but no rows.
            Data.Table table = new Data.Table(new string[] { "description", "date", "period" });
            foreach (Date date in workPeriod.GetDates())
            {
                WorkDay workDay = workPeriod[date];
                foreach (Attendance attendance in workDay.Attendances)
                {
                    var workAttendance = attendance as WorkAttendance;
                    // Only valid work attendances contribute, and other attendance kinds or
                    // invalid ones are skipped. For example, two dates holding one valid work
                    // attendance with three incidences and one invalid attendance give three rows.
                    if (workAttendance != null && attendance.IsValid)
                    {
                        foreach (IncidenceAttendance incidenceAttendance in workAttendance.IncidenceAttendances)
                        {
                            table.AddNewRow(new object[] {
                                incidenceAttendance.Description, incidenceAttendance.Date, incidenceAttendance.Period
                            });
                        }
                    }
                }
            }
            return table;
        }

        private void WorkedPeriodsRpt_ReportEnd(object sender, EventArgs e)
        {
            if (subReport != null)
            {
                // The rendered document is disposed before the report itself, and the field is
                // then cleared so a second ReportEnd does nothing.
                subReport.Document.Dispose();
                subReport.Dispose();
                subReport = null;
            }
        }

        public void InitializeReport()
        {
            // Controls are bound by their position within each section, so the control order in
            // the .rpx must match these indexes.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.WorkIncidencesRpt.rpx");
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
    }
}
