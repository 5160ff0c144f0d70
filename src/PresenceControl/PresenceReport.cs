/*
 * Builds a presence list report from a list of EmployeePresence items, one detail row per item.
 * The constructor loads the layout, wires the Format handlers, sets A4 margins and assigns the
 * list both to the typed field and to the base report so the engine knows how many records to
 * print. The header handler shows the company logo or customer code, the creation date and the
 * title given to the constructor. The detail handler takes the next list item by a running counter
 * and fills the row text plus a colour flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static Sellario.DatabaseApp.Global;
using DataDynamics.ActiveReports;
using Sellario.Reports;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
	public class PresenceReport : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// Index of the next item Detail_Format will read; starts at 0 and only grows by one per
		/// formatted row, and nothing in this class resets it.
		/// </summary>
		private int rowCounter;
		private DataDynamics.ActiveReports.ReportHeader ReportHeader;
		private DataDynamics.ActiveReports.TextBox txtCreationDate;
		private DataDynamics.ActiveReports.TextBox txtReportPeriod;
		private DataDynamics.ActiveReports.Label txtReportTitle;
		private DataDynamics.ActiveReports.TextBox txtCompanyName;
		private DataDynamics.ActiveReports.Picture puctureCompanay;
		private DataDynamics.ActiveReports.PageHeader PageHeader;
		private DataDynamics.ActiveReports.Line Line;
		private DataDynamics.ActiveReports.Label Label1;
		private DataDynamics.ActiveReports.Label Label;
		private DataDynamics.ActiveReports.Label Label4;
		private DataDynamics.ActiveReports.Label Label2;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.TextBox txtEmployeeName;
		private DataDynamics.ActiveReports.TextBox txtStatus;
		private DataDynamics.ActiveReports.TextBox txtComments;
		private DataDynamics.ActiveReports.TextBox txtProgrammed;
		private DataDynamics.ActiveReports.Label lblStatus;
		private DataDynamics.ActiveReports.PageFooter PageFooter;
		private DataDynamics.ActiveReports.TextBox txtPageCount;
		private DataDynamics.ActiveReports.Label lblOf;
		private DataDynamics.ActiveReports.TextBox txtPageNOfM;
		private DataDynamics.ActiveReports.ReportFooter ReportFooter;
		private List<EmployeePresence> dataSource;
		private string title;

		public PresenceReport(List<EmployeePresence> dataSource, String title)
		{
			InitializeReport();
			// Handlers are attached only after InitializeReport, because Detail and ReportHeader
			// are null until the layout has been loaded and bound.
			this.Detail.Format += new System.EventHandler(this.Detail_Format);
			this.ReportHeader.Format += new System.EventHandler(this.ReportHeader_Format);
			ReportsUtil.SetA4Margins(this);
			// Goes through the property so base.DataSource is set as well as the typed field.
			DataSource = dataSource;
			this.title = title;
		}

		public List<EmployeePresence> DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
				// The engine drives one Detail per record from this value, while Detail_Format
				// reads the same list through the typed field by index.
				base.DataSource = value;
			}
		}

		private void ReportHeader_Format(object sender, System.EventArgs eArgs)
		{
			// A logo hides the company-name text box; without one, the customer code is shown as
			// text instead.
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
			txtReportTitle.Text = title;
		}

		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			// Guards the indexer: with an empty list the row controls are left untouched instead
			// of throwing on index 0.
			if (dataSource.Count > 0)
			{
				EmployeePresence presence = DataSource[rowCounter];
				txtEmployeeName.Text = presence.EmployeeName;
				txtStatus.Text = presence.IsPresent ? "Presente" : "Ausente";
				// Programmed column order: not programmed gives "Ausente"; programmed with a
				// non-empty incidence description shows that description; otherwise it shows the
				// work hours type.
				if (!presence.ProgrammedPresence)
				{
					txtProgrammed.Text = "Ausente";
				}
				else if (!string.IsNullOrEmpty(presence.IncidenceDescription))
				{
					txtProgrammed.Text = presence.IncidenceDescription;
				}
				else
				{
					txtProgrammed.Text = presence.WorkHoursType;
				}
				txtComments.Text = presence.JustificationType;

				// The first match wins, so a justification overrides presence. For example,
				// programmed, absent and unjustified gives Red; present and justified gives
				// SkyBlue; absent, not programmed and unjustified gives White.
				if (presence.ProgrammedPresence && !presence.IsPresent && !presence.Justification)
					lblStatus.BackColor = Color.Red;
				else if (presence.Justification)
					lblStatus.BackColor = Color.SkyBlue;
				else if (presence.IsPresent)
					lblStatus.BackColor = Color.Green;
				else
					lblStatus.BackColor = Color.White;
				rowCounter++;
			}
		}

        #region ActiveReport Designer generated code

        public void InitializeReport()
        {
            // Controls are bound by their position in each section of the embedded layout, so
            // reordering controls in the .rpx changes which field gets which control or makes a
            // cast fail.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.PresenceReport.rpx");
			this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.ReportFooter = ((DataDynamics.ActiveReports.ReportFooter)(this.Sections["ReportFooter"]));
			this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[0]));
			this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[1]));
			this.txtReportTitle = ((DataDynamics.ActiveReports.Label)(this.ReportHeader.Controls[2]));
			this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
			this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[4]));
			this.Line = ((DataDynamics.ActiveReports.Line)(this.PageHeader.Controls[0]));
			this.Label1 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[1]));
			this.Label = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[2]));
			this.Label4 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[3]));
			this.Label2 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[4]));
			this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.txtStatus = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
			this.txtComments = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
			this.txtProgrammed = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.lblStatus = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[4]));
			this.txtPageCount = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			this.lblOf = ((DataDynamics.ActiveReports.Label)(this.PageFooter.Controls[1]));
			this.txtPageNOfM = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[2]));
		}

        #endregion
	}
}
