/*
 * Builds a printable attendance report of employee clock movements over a date period. The
 * constructor loads the section and control layout, hooks the format events and binds the movement
 * collection as the data source. As the engine formats each Detail band, Detail_Format reads the
 * next movement from the same collection by its own running index and fills in the row. Days are
 * counted as rows pass, so each calendar day's rows get alternating shading. An optional separator
 * line marks rows whose movement starts a work time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DataDynamics.ActiveReports;
using Sellario.DatabaseApp;
using DataDynamics.ActiveReports.Document;

namespace Sellario.PresenceControl
{
    public class AttendancesReport : DataDynamics.ActiveReports.ActiveReport
    {
        /// <summary>
        /// Index of the next movement to print; Detail_Format relies on the engine formatting
        /// Detail exactly once per record, in collection order.
        /// </summary>
        int rowCounter = 0;
        
        /// <summary>
        /// When true, each row shows the separator line only if its movement is a TimeStart; when
        /// false, the line stays hidden as the constructor leaves it.
        /// </summary>
        public bool ShowLineInStartMovement
        {
            get { return this.showLineInStartMovement; }
            set { this.showLineInStartMovement = value; }
        }

        /// <summary>
        /// Period bounds, kept only to print the period text in the report header.
        /// </summary>
        private DateTime start;
        private DateTime end;
        private MovementsCollection movements;
        /// <summary>
        /// Number of distinct days seen so far; its parity picks the row shading.
        /// </summary>
        private int daysCount = 0;
        /// <summary>
        /// Starts at 0, which no DayOfYear value (1 to 366) matches, so the first row always counts
        /// as a new day.
        /// </summary>
        private int currentDayOfYear;
        private bool showLineInStartMovement = false;

        public AttendancesReport(MovementsCollection dataSource, DateTimePeriod period)
        {
            // Must run first: it assigns the section fields that the following lines subscribe to.
            InitializeReport();

            this.Detail.Format += new EventHandler(Detail_Format);
            this.ReportHeader.Format += new EventHandler(ReportHeader_Format);

            Sellario.Reports.ReportsUtil.SetA4Margins(this);

            start = period.Start;
            end = period.End;
            // The engine uses DataSource to decide how many Detail bands to format; the same
            // collection is kept in movements so rows can be read by index.
            DataSource = dataSource;
            movements = dataSource;
            this.LineSeparator.Visible = false;
        }

        /// <summary>
        /// A configured company logo replaces the company name text; without one, the customer code
        /// is shown as the name.
        /// </summary>
        void ReportHeader_Format(object sender, EventArgs e)
        {
            if (Global.Config.Appearance.CompanyLogo != null)
            {
                this.txtCompanyName.Visible = false;
                this.puctureCompanay.Image = (Image)Global.Config.Appearance.CompanyLogo;
            }
            else
                this.txtCompanyName.Text = Global.Config.LicenseConfig.CustomerCode;
            this.txtCreationDate.Text = "Creado el " + System.DateTime.Now.ToShortDateString();
            this.txtReportPeriod.Text = String.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());
        }

        /// <summary>
        /// Fills one detail row from movements[rowCounter]; a null or empty collection leaves the
        /// row untouched.
        /// </summary>
        void Detail_Format(object sender, EventArgs e)
        {
            if (this.movements != null && this.movements.Count > 0)
            {
                Movement movement = this.movements[this.rowCounter];
                txtDate.Text = movement.InsertDate.ToString("dddd, dd-MM-yyyy");
                txtTime.Text = movement.InsertDate.ToString("HH:mm");
                txtEmployeeName.Text = movement.EmployeeName;
                txtType.Text = movement.Description;
                txtMethod.Text = movement.CaptureMethodDescription;
                // A change of day-of-year bumps daysCount; for rows on Mon, Mon, Tue, daysCount
                // goes 1, 1, 2, giving white, white, then light blue.
                if (movement.InsertDate.DayOfYear != this.currentDayOfYear)
                {
                    this.currentDayOfYear = movement.InsertDate.DayOfYear;
                    this.daysCount++;
                }

                if (Numeric.IsEven(daysCount))
                {
                    Detail.BackColor = Color.FromArgb(232, 242, 254);
                }
                else
                {
                    Detail.BackColor = Color.White;
                }

                // Advanced only after the row is filled, so the next Format call reads the
                // following movement.
                rowCounter++;

                if (this.showLineInStartMovement)
                {
                    LineSeparator.Visible = movement.MovementType == MovementType.TimeStart;
                }
            }
        }

        public void InitializeReport()
        {
            // Reads the layout from the embedded resource; every cast below depends on the control
            // order inside it.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.AttendancesReport.rpx");
            this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
            this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
            this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
            // Controls are taken by position, so reordering controls in the layout file breaks
            // these casts or swaps fields.
            this.Label5 = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[0]));
            this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[1]));
            this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[2]));
            this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
            this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[4]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.PageHeader.Controls[0]));
            this.Label1 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[1]));
            this.Label2 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[2]));
            this.Label = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[3]));
            this.Label3 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[4]));
            this.Label4 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[5]));
            this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.txtDate = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.txtTime = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
            this.txtMethod = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.txtType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
            this.LineSeparator = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[5]));

            // Page footer controls that hold the page numbering.
            this.txtPageCount = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
            this.lblOf = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[1]));
            this.txtPageNOfM = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[2]));
        }

        private DataDynamics.ActiveReports.ReportHeader ReportHeader;
        private DataDynamics.ActiveReports.Label Label5;
        private DataDynamics.ActiveReports.TextBox txtCreationDate;
        private DataDynamics.ActiveReports.TextBox txtReportPeriod;
        private DataDynamics.ActiveReports.TextBox txtCompanyName;
        private DataDynamics.ActiveReports.Picture puctureCompanay;
        private DataDynamics.ActiveReports.PageHeader PageHeader;
        private DataDynamics.ActiveReports.Line Line;
        private DataDynamics.ActiveReports.Label Label1;
        private DataDynamics.ActiveReports.Label Label2;
        private DataDynamics.ActiveReports.Label Label;
        private DataDynamics.ActiveReports.Label Label3;
        private DataDynamics.ActiveReports.Label Label4;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.TextBox txtEmployeeName;
        private DataDynamics.ActiveReports.TextBox txtDate;
        private DataDynamics.ActiveReports.TextBox txtTime;
        private DataDynamics.ActiveReports.TextBox txtMethod;
        private DataDynamics.ActiveReports.TextBox txtType;
        private DataDynamics.ActiveReports.Line LineSeparator;
        private DataDynamics.ActiveReports.PageFooter PageFooter;
        private DataDynamics.ActiveReports.TextBox txtPageCount;
        private DataDynamics.ActiveReports.Label lblOf;
        private DataDynamics.ActiveReports.TextBox txtPageNOfM;
        private DataDynamics.ActiveReports.ReportFooter ReportFooter;
    }
}
