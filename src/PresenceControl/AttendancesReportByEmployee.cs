/*
 * Prints movements from an ActiveReports layout loaded at construction, grouped by employee. The
 * same MovementsCollection is both the report's data source and a list that the detail handler
 * reads by its own row counter, so each Detail pass takes the next movement itself. When
 * EmployeeId changes between consecutive rows, the report prints the name and a separator line and
 * raises an employee count, and the parity of that count shades the band. Groups therefore come
 * out right only when the collection arrives sorted by employee. The header shows the company logo
 * or customer code, the creation day and the period.
 */
using System;
using System.Drawing;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Informe de movimientos agrupados por empleado: el nombre se imprime, con una línea encima,
    /// en el primer movimiento de cada empleado, y el sombreado alterna por empleado.
    /// </summary>
    public class AttendancesReportByEmployee : DataDynamics.ActiveReports.ActiveReport
    {
        /// <summary>
        /// Index of the movement that the next Detail.Format call will print. It goes up once per
        /// call and is never reset.
        /// </summary>
        private int rowCounter = 0;
        private DateTime start;
        private DateTime end;
        private MovementsCollection movements;
        /// <summary>
        /// Number of employee changes seen so far: 1 during the first employee's rows, 2 during the
        /// second's, and so on.
        /// </summary>
        private int employeesCount = 0;
        /// <summary>
        /// Starts null, so the first row counts as a new employee unless its EmployeeId is null
        /// too.
        /// </summary>
        private string currentEmployee;

        /// <param name="dataSource">Movimientos ordenados por empleado.</param>
        public AttendancesReportByEmployee(MovementsCollection dataSource, DateTimePeriod period)
        {
            // Must run before the next two lines, because it is what assigns the ReportHeader and
            // Detail sections they subscribe to.
            InitializeReport();

            this.Detail.Format += new EventHandler(Detail_Format);
            this.ReportHeader.Format += new EventHandler(ReportHeader_Format);

            Sellario.Reports.ReportsUtil.SetA4Margins(this);

            start = period.Start;
            end = period.End;
            DataSource = dataSource;
            movements = dataSource;
        }

        void ReportHeader_Format(object sender, EventArgs e)
        {
            // With a logo, the name box is hidden and the picture is filled. Without one, the name
            // box shows the license's customer code instead.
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

        void Detail_Format(object sender, EventArgs e)
        {
            if (this.movements != null && this.movements.Count > 0)
            {
                // Reads by position rather than from bound fields, so rowCounter must stay in step
                // with the rows the report emits.
                Movement movement = this.movements[this.rowCounter];
                bool newEmployee = movement.EmployeeId != this.currentEmployee;
                if (newEmployee)
                {
                    this.currentEmployee = movement.EmployeeId;
                    this.employeesCount++;
                }

                // Left blank on repeated rows, so the name and the line above it appear once per
                // group.
                txtEmployeeName.Text = newEmployee ? movement.EmployeeName : string.Empty;
                LineSeparator.Visible = newEmployee;
                txtDate.Text = movement.InsertDate.ToString("dddd, dd-MM-yyyy");
                txtTime.Text = movement.InsertDate.ToString("HH:mm");
                txtType.Text = movement.Description;
                txtMethod.Text = movement.CaptureMethodDescription;

                // Example: three rows for A and then two for B give employeesCount 1 on rows 0-2
                // and 2 on rows 3-4, so the shade switches where B starts.
                if (Numeric.IsEven(employeesCount))
                    Detail.BackColor = Color.FromArgb(232, 242, 254);
                else
                    Detail.BackColor = Color.White;

                rowCounter++;
            }
        }

        public void InitializeReport()
        {
            // The layout comes from an embedded .rpx resource, and the controls below are then
            // picked by position. Reordering controls in that layout changes which field each
            // variable points at.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.AttendancesReportByEmployee.rpx");
            this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[1]));
            this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[2]));
            this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
            this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[4]));
            this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.txtDate = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.txtTime = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
            this.txtMethod = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.txtType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
            this.LineSeparator = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[5]));
        }

        private DataDynamics.ActiveReports.ReportHeader ReportHeader;
        private DataDynamics.ActiveReports.TextBox txtCreationDate;
        private DataDynamics.ActiveReports.TextBox txtReportPeriod;
        private DataDynamics.ActiveReports.TextBox txtCompanyName;
        private DataDynamics.ActiveReports.Picture puctureCompanay;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.TextBox txtEmployeeName;
        private DataDynamics.ActiveReports.TextBox txtDate;
        private DataDynamics.ActiveReports.TextBox txtTime;
        private DataDynamics.ActiveReports.TextBox txtMethod;
        private DataDynamics.ActiveReports.TextBox txtType;
        private DataDynamics.ActiveReports.Line LineSeparator;
    }
}
