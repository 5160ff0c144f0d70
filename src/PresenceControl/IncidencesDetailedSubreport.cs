/*
 * Fills one detail row per punctuality incidence in a subreport whose layout is loaded from an
 * embedded .rpx resource. Setting DataSource stores the typed incidence collection and hands it to
 * the ActiveReports engine, which then raises Detail.Format once per row. The handler reads the
 * incidence at rowCounter, writes its fields into the detail text boxes and advances the counter.
 * The engine's row order and the counter must stay in step, because the handler indexes the
 * collection itself rather than reading bound fields.
 */
namespace Sellario.PresenceControl
{
    using System;
    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.Document;

    public class IncidencesDetailedSubReport : ActiveReport
    {
        /// <summary>
        /// Index of the next incidence to print; it is incremented once per formatted detail row,
        /// so it equals the number of rows this instance has formatted.
        /// </summary>
        int rowCounter;
        DayPunctualityIncidences dataSource;

        /// <summary>
        /// Hides the base property so callers get the typed collection back; the setter must assign
        /// both the field, which Detail_Format reads, and the base property, which decides how many
        /// detail rows the engine formats.
        /// </summary>
        public new DayPunctualityIncidences DataSource
        {
            get { return dataSource; }
            set 
            { 
                dataSource = value;
                base.DataSource = value;
            }
        }
        #region ActiveReport Designer generated fields
        private DataDynamics.ActiveReports.ReportHeader ReportHeader;
        private DataDynamics.ActiveReports.GroupHeader GroupHeader1;
        private DataDynamics.ActiveReports.Label Label1;
        private DataDynamics.ActiveReports.Label Label4;
        private DataDynamics.ActiveReports.Label Label3;
        private DataDynamics.ActiveReports.Line Line;
        private DataDynamics.ActiveReports.Label Label2;
        private DataDynamics.ActiveReports.Label Label5;
        private DataDynamics.ActiveReports.Label Label;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.TextBox employeeName;
        private DataDynamics.ActiveReports.TextBox movementType;
        private DataDynamics.ActiveReports.TextBox incidenceMinutes;
        private DataDynamics.ActiveReports.TextBox txtScheduled;
        private DataDynamics.ActiveReports.TextBox txtMovementTime;
        private DataDynamics.ActiveReports.TextBox txtComments;
        private DataDynamics.ActiveReports.GroupFooter GroupFooter1;
        private DataDynamics.ActiveReports.ReportFooter ReportFooter;
        #endregion

        public IncidencesDetailedSubReport()
        {
            InitializeReport();
            // Hooked after InitializeReport because Detail is only assigned once the layout has
            // been loaded.
            this.Detail.Format += new EventHandler(Detail_Format);
        }

        void Detail_Format(object sender, EventArgs e)
        {
            // With an empty collection nothing is written, which also avoids indexing element zero
            // of an empty list.
            if (dataSource.Count > 0)
            {
                PunctualityIncidence pi = DataSource[rowCounter];                
                this.employeeName.Text = pi.WorkedDay.EmployeeName;
                this.movementType.Text = pi.Description;
                this.incidenceMinutes.Text = pi.Minutes.ToString();
                // A not-worked incidence has no punch time, so the movement box is blanked and the
                // scheduled box shows the whole work-day period instead of a single expected time.
                if (pi.Type == PunctualityIncidenceType.NotWorked)
                {
                    this.txtMovementTime.Text = string.Empty;
                    this.txtScheduled.Text = pi.WorkDayPeriod.ToString();
                }
                else
                {
                    this.txtMovementTime.Text = pi.MovementTime.ToShortTimeString();
                    this.txtScheduled.Text = pi.ExpectedTime.ToShortTimeString();
                }

                // Without a justification the comments box is emptied, so no row shows the
                // previous row's justification.
                if (pi.Justification != null)
                {
                    this.txtComments.Text = pi.Justification.TypeDescription;
                }
                else
                    this.txtComments.Text = string.Empty;
                
                // Advanced only after every box is filled, so the next Format call reads the next
                // incidence.
                rowCounter++;
            }
        }

        public void InitializeReport()
        {
            // The fields below are bound by section name and by position in each Controls
            // collection, so reordering or adding controls in the .rpx shifts these indexes and
            // either breaks the casts or binds the wrong box.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.IncidencesDetailedSubReport.rpx");
            this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
            this.GroupHeader1 = ((DataDynamics.ActiveReports.GroupHeader)(this.Sections["GroupHeader1"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.GroupFooter1 = ((DataDynamics.ActiveReports.GroupFooter)(this.Sections["GroupFooter1"]));
            this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
            this.Label1 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[0]));
            this.Label4 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[1]));
            this.Label3 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[2]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[3]));
            this.Label2 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[4]));
            this.Label5 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[5]));
            this.Label = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[6]));
            this.employeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.movementType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.incidenceMinutes = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
            this.txtScheduled = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.txtMovementTime = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
            this.txtComments = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
        }
    }
}
