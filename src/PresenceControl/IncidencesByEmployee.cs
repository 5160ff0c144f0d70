/*
 * Builds a printable report with one detail block per employee, showing the employee's name and a
 * subreport of summed attendance figures for the start–end period. The constructor loads the
 * layout, hooks the section events and binds the employee list. The report engine then raises
 * Detail.Format per record, and Detail_Format walks the same list with its own rowCounter, which
 * relies on each record being formatted once and in order. Each detail pass replaces the shared
 * subReport field, and ReportEnd disposes whichever subreport is held there at the end.
 */
using System;
using System.Collections.Generic;
using DataDynamics.ActiveReports.Document;
using System.ComponentModel;
using Sellario.DatabaseApp;
using System.Drawing;
using Microsoft.Win32;
using Sellario.Reports;
using static Sellario.DatabaseApp.Global;
using DataDynamics.ActiveReports;
using Sellario.SystemBase;

namespace Sellario.PresenceControl
{
    public class IncidencesByEmployee : ActiveReport
    {
        /// <summary>
        /// Index into dataSource of the employee whose detail section is formatted next;
        /// Detail_Format advances it by one per call.
        /// </summary>
        int rowCounter = 0;
        IList<Employee> dataSource;
        /// <summary>
        /// Most recently created subreport, kept so the ReportEnd handler can dispose it.
        /// </summary>
        ActiveReport subReport;
        DateTime start, end;
        /// <summary>
        /// Built once from start and end in the constructor and passed to WorkPeriodManager for
        /// every employee.
        /// </summary>
        DatePeriod period;
        public IncidencesByEmployee(IList<Employee> users, DateTime start, DateTime end)
            : base()
        {            
            // Must run first: it loads the layout and assigns the section fields that the
            // following lines attach handlers to; before this call Detail and ReportHeader are
            // null.
            InitializeReport();

            this.Detail.Format += new EventHandler(this.Detail_Format);

            this.ReportEnd += new EventHandler(this.EnterLateLong_ReportEnd);
            this.ReportHeader.Format += new EventHandler(this.ReportHeader_Format);

            Sellario.Reports.ReportsUtil.SetA4Margins(this);

            this.start = start;
            this.end = end;
            this.period = new DatePeriod(this.start, this.end);

            // Goes through the DataSource property below, so the typed list read by Detail_Format
            // and the engine's base data source receive the same list.
            this.DataSource = users;            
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
                // The base property feeds records to the engine, which raises Detail.Format per
                // record; the field keeps the typed list that Detail_Format indexes with
                // rowCounter.
                base.DataSource = value;              
            }
        }

        private void ReportHeader_Format(object sender, EventArgs e)
        {
            // A configured logo replaces the company name: the name box is hidden and the picture
            // is filled. Otherwise the name box shows the license customer code and the picture
            // stays empty.
            if (Global.Config.Appearance.CompanyLogo != null)
            {
                this.txtCompanyName.Visible = false;
                this.puctureCompanay.Image = Global.Config.Appearance.CompanyLogo;
            }
            else
                this.txtCompanyName.Text = Global.Config.LicenseConfig.CustomerCode;

            // Both dates use the current culture's short date format, inside fixed Spanish label
            // text.
            this.txtCreationDate.Text = "Creado el " + DateTime.Now.ToShortDateString();
            this.txtReportPeriod.Text = string.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());  
        }

        private void Detail_Format(object sender, EventArgs e)
        {
           
            // An empty list skips the whole body; otherwise DataSource[rowCounter] assumes this
            // handler runs at most Count times.
            if (DataSource.Count > 0)
            {
                Employee currentEmployee = DataSource[rowCounter];

                this.txtEmployeeName.Text = currentEmployee.Name;

                // A new subreport is created for each employee and bound to the layout's SubReport
                // control. The previous instance in the field is overwritten, not disposed, at
                // this point.
                this.subReport = new IncidencesByEmployeeSubReport();
                this.incidencesSubReport.Report = this.subReport;

                ((IncidencesByEmployeeSubReport)this.incidencesSubReport.Report).DataSource = GetIncidences(currentEmployee, false);

                // Advanced only after this employee's figures are bound, so the next Format call
                // moves on to the following employee.
                this.rowCounter++;
            }
        }

        /// <summary>
        /// Sums each day's figures for one employee over the report period. Returns seven
        /// label/value rows in a fixed order for the subreport: three hour totals formatted by
        /// WorkCalendarUtil, then four counts. ignoreIfJustified is passed through to
        /// WorkDay.GetIncidences; Detail_Format passes false.
        /// </summary>
        private List<KeyValuePair<string, object>> GetIncidences(Employee employee, bool ignoreIfJustified)
        {
            double totalMinutes = 0;
            double totalWorkMinutes = 0;

            int totalEnterLates = 0;
            int totalExitEarlys = 0;
            int totalNotWorked = 0;
            double totalJustificationMinutes = 0;
            int totalInvalidAttendances = 0;

            List<KeyValuePair<string, object>> result = new List<KeyValuePair<string, object>>();

            // Its Period supplies the dates iterated below, and its indexer supplies the WorkDay
            // for each date.
            WorkPeriod workPeriod = WorkPeriodManager.GetEmployeePeriod(employee.Id, period, true);

            foreach(Date date in workPeriod.Period)
            {
                WorkDay workDay = workPeriod[date];
                // Dates without a WorkDay are skipped and add nothing to any total.
                if (workDay != null)
                {
                    // totalMinutes takes WorkMinutes, shown below as scheduled hours;
                    // totalWorkMinutes takes WorkedMinutes, shown as hours actually worked.
                    totalMinutes += workDay.WorkMinutes;
                    totalWorkMinutes += workDay.WorkedMinutes;
                    totalJustificationMinutes += workDay.JustificationMinutes;
                    totalInvalidAttendances += workDay.InvalidAttendances.Count;

                    // Each incidence adds one to the count for its type. Types other than Delay,
                    // ExitEarly and NotWorked fall through the switch uncounted.
                    foreach (var incidence in workDay.GetIncidences(ignoreIfJustified))
                    {
                        switch (incidence.Type)
                        {
                            case PunctualityIncidenceType.Delay:
                                totalEnterLates++;
                                break;

                            case PunctualityIncidenceType.ExitEarly:
                                totalExitEarlys++;
                                break;

                            case PunctualityIncidenceType.NotWorked:
                                totalNotWorked++;
                                break;
                        }
                    }
                }
            }

            // The order of these Add calls sets the row order in the subreport. Hour totals are
            // added as formatted strings and counts as raw ints.
            result.Add(new KeyValuePair<string, object>("Horas de trabajo programadas:", WorkCalendarUtil.GetHoursFormated(totalMinutes, true)));
            result.Add(new KeyValuePair<string, object>("Horas reales trabajadas:", WorkCalendarUtil.GetHoursFormated(totalWorkMinutes, true)));
            result.Add(new KeyValuePair<string, object>("Horas de Ausencias Justificadas:", WorkCalendarUtil.GetHoursFormated(totalJustificationMinutes, true)));

            result.Add(new KeyValuePair<string, object>("Retrasos (por turnos):", totalEnterLates));
            result.Add(new KeyValuePair<string, object>("Salidas Anticipadas (por turnos):", totalExitEarlys));            
            result.Add(new KeyValuePair<string, object>("Faltas de Asistencia (por turnos):", totalNotWorked));            
            result.Add(new KeyValuePair<string, object>("Marcajes Inválidos:", totalInvalidAttendances));            

            return result;
        }

        /// <summary>
        /// Runs when the report finishes. Disposes the subreport still held in the field, its
        /// rendered Document first and then the report itself, and clears the field so a later call
        /// returns early.
        /// </summary>
        private void EnterLateLong_ReportEnd(object sender, EventArgs e)
        {
            if (this.subReport == null)
                return;

            this.subReport.Document.Dispose();
            this.subReport.Dispose();
            this.subReport = null;      
        }

        #region ActiveReports Designer generated code

        private DataDynamics.ActiveReports.ReportHeader ReportHeader;
        private DataDynamics.ActiveReports.Label Label5;
        private DataDynamics.ActiveReports.TextBox txtCreationDate;
        private DataDynamics.ActiveReports.TextBox txtReportPeriod;
        private DataDynamics.ActiveReports.TextBox txtCompanyName;
        private DataDynamics.ActiveReports.Picture puctureCompanay;
        private DataDynamics.ActiveReports.PageHeader PageHeader;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.TextBox txtEmployeeName;
        private DataDynamics.ActiveReports.SubReport incidencesSubReport;
        private DataDynamics.ActiveReports.Line Line;
        private DataDynamics.ActiveReports.PageFooter PageFooter;
        private DataDynamics.ActiveReports.TextBox txtPageCount;
        private DataDynamics.ActiveReports.Label lblOf;
        private DataDynamics.ActiveReports.TextBox txtPageNOfM;
        private DataDynamics.ActiveReports.Label Label;
        private DataDynamics.ActiveReports.ReportFooter ReportFooter;

        /// <summary>
        /// Loads the .rpx layout stored as a resource of this type's assembly. Fields are bound to
        /// sections by name and to controls by position.
        /// </summary>
        public void InitializeReport()
        {
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.IncidencesByEmployee.rpx");
            this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
            this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
            this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
            // Controls are taken by index, so reordering controls in the layout changes which
            // control each field gets, or throws InvalidCastException when the types differ.
            this.Label5 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[0]));
            this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[1]));
            this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[2]));
            this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
            this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[4]));
            this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.incidencesSubReport = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[1]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[2]));
            this.txtPageCount = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
            this.lblOf = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[1]));
            this.txtPageNOfM = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[2]));
            this.Label = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[3]));
        }
        #endregion
    }
}
