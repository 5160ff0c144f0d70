/*
 * Prints a detailed list of punctuality incidences over a period, with one Detail band per day, a
 * subreport for that day's incidences and totals in the report footer. The constructor loads the
 * layout, hooks the band and report events, sets the margins and stores the data and period. The
 * reporting engine then raises the format events as it renders. Detail_Format walks the day list
 * with a counter, ReportFooter_Format works out the totals once when first needed, and ReportEnd
 * disposes the last subreport.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

namespace Sellario.PresenceControl
{
	public class IncidencesDetailedReport : ActiveReport
	{
		/// <summary>
		/// Subreport created for the most recent Detail band, kept so that ReportEnd can dispose
		/// it.
		/// </summary>
		private IncidencesDetailedSubReport subReport;
		
		/// <summary>
		/// Index of the next day to show, advanced once per Detail format and never reset, so it
		/// relies on Detail formatting once per day in list order.
		/// </summary>
		private int rowCounter;
		private PeriodPunctualityIncidences dataSource;
		/// <summary>
		/// Stays null until UpdateTotals runs, which marks the totals as not yet computed.
		/// </summary>
		private float? hoursCount;
		private int? incidencesCount;

		private string title;
		private DateTime start;
		private DateTime end;

		public IncidencesDetailedReport(PeriodPunctualityIncidences incidences, string title, DateTimePeriod period)
		{
			// Must run first, because it loads the layout and assigns Detail, ReportHeader and
			// ReportFooter, which the next lines subscribe to.
			InitializeReport();
			
			this.Detail.Format += new EventHandler(Detail_Format);
            this.ReportEnd += new EventHandler(EnterLateLong_ReportEnd);
            this.ReportHeader.Format += new EventHandler(ReportHeader_Format);
            this.ReportFooter.Format += new EventHandler(ReportFooter_Format);

            Sellario.Reports.ReportsUtil.SetA4Margins(this);

			DataSource = incidences;
			start = period.Start;
			end = period.End;

			this.title = title;
		}

        /// <summary>
        /// Keeps the typed list for the event handlers and also hands it to the base report as its
        /// data source.
        /// </summary>
        public PeriodPunctualityIncidences DataSource
        {
			get { return dataSource; }
			set 
			{ 
				dataSource = value;
				base.DataSource = value;
            }
        }
        
        private void ReportFooter_Format(object sender, System.EventArgs e)
        {
			// Totals are computed on the first footer format only and reused after that. For
			// incidences of 30 and 45 minutes, the sum is 75, the count is 2 and hoursCount is
			// 1.25, which is multiplied back to 75 minutes for formatting.
			if (hoursCount == null)
				UpdateTotals();

			txtIncidencesCount.Text = incidencesCount.Value.ToString();
			txtMinutesTotal.Text = WorkCalendarUtil.GetHoursFormated(hoursCount.Value * 60, false);
		}

		private void UpdateTotals()
		{
			int minutes = 0;

			incidencesCount = 0;
			foreach (DayPunctualityIncidences incidences in this.DataSource)
			{
				foreach (PunctualityIncidence incidence in incidences)
				{
					minutes += incidence.Minutes;
					incidencesCount++;
				}
			}
			
			// Casting to float before dividing keeps partial hours, so 75 minutes gives 1.25
			// rather than 1.
			hoursCount = (float)minutes / (float)60;
		}

        private void ReportHeader_Format(object sender, System.EventArgs e)
        {
			// With a logo, the picture takes the logo's own size and the company name box is
			// hidden; without one, the name box shows the license customer code.
			if (Sellario.DatabaseApp.Global.Config.Appearance.CompanyLogo != null)
			{
				puctureCompanay.Size = Sellario.DatabaseApp.Global.Config.Appearance.CompanyLogo.Size;
				txtCompanyName.Visible = false;

				puctureCompanay.Image = Sellario.DatabaseApp.Global.Config.Appearance.CompanyLogo;
			}
			else
				txtCompanyName.Text = Sellario.DatabaseApp.Global.Config.LicenseConfig.CustomerCode;
			
            txtCreationDate.Text = string.Format("Creado el {0}", DateTime.Now.ToShortDateString());
            txtReportPeriod.Text = string.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());
            txtReportTitle.Text = title;
        }

        private void Detail_Format(object sender, System.EventArgs e)
        { 
			// Skips binding when the list is empty, since indexing into it would then fail.
			if (dataSource.Count > 0)
			{
				MovementDate.Text = DataSource[rowCounter].Date.ToLongString();
                
				// A new subreport is made for each day and bound to that day's incidences,
				// replacing the one held in the field before.
				this.subReport = new IncidencesDetailedSubReport();
                this.enterLateSubReport.Report = this.subReport;
				((IncidencesDetailedSubReport)this.enterLateSubReport.Report).DataSource = DataSource[rowCounter];
				rowCounter++;
			}
        }


        private void EnterLateLong_ReportEnd(object sender, System.EventArgs eArgs)
        {
			// Only the subreport still held is disposed, together with its document, and clearing
			// the field makes a second ReportEnd do nothing.
			if (this.subReport != null)
			{
				this.subReport.Document.Dispose();
				this.subReport.Dispose();
				this.subReport = null;
            }
        }

        #region ActiveReports Designer generated code



        private DataDynamics.ActiveReports.ReportHeader ReportHeader;
        private DataDynamics.ActiveReports.Label txtReportTitle;
        private DataDynamics.ActiveReports.TextBox txtCreationDate;
        private DataDynamics.ActiveReports.TextBox txtReportPeriod;
        private DataDynamics.ActiveReports.TextBox txtCompanyName;
        private DataDynamics.ActiveReports.Picture puctureCompanay;
        private DataDynamics.ActiveReports.PageHeader PageHeader;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.PageFooter PageFooter;
        private DataDynamics.ActiveReports.ReportFooter ReportFooter;
        private TextBox MovementDate;
        private DataDynamics.ActiveReports.Line Line;
        private TextBox txtPageCount;
        private Label lblOf;
        private TextBox txtPageNOfM;
        private Label Label6;
        private Label Label9;
        private TextBox txtMinutesTotal;
        private Line Line1;
        private TextBox txtIncidencesCount;
        private SubReport enterLateSubReport;
        
        public void InitializeReport()
        {
			// The layout comes from an embedded .rpx resource. The casts below fetch sections by
			// name and controls by position, so they hold only while the layout keeps its controls
			// in this order and of these types.
			this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.IncidencesDetailedReport.rpx");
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
			this.MovementDate = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.enterLateSubReport = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[1]));
			this.Line = ((DataDynamics.ActiveReports.Line)(this.Detail.Controls[2]));
			this.txtPageCount = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			this.lblOf = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[1]));
			this.txtPageNOfM = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[2]));
			this.Line1 = ((DataDynamics.ActiveReports.Line)(this.ReportFooter.Controls[0]));
			this.txtMinutesTotal = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[1]));
			this.txtIncidencesCount = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[2]));
			this.Label6 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[3]));
			this.Label9 = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[4]));
		}

		#endregion
	}
}
