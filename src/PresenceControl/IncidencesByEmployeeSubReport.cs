/*
 * Fills one row of an ActiveReports subreport per key/value pair. InitializeReport loads the
 * layout from an embedded .rpx resource and binds the sections and text boxes by name and
 * position. Each Detail Format event then writes the pair at rowCounter into the two text boxes
 * and advances the counter. The DataSource setter gives the same list to the base report and to
 * the typed field the handler indexes, so both read the same rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms ;

using Sellario;
using Sellario.Data;
using Sellario.Reports;
using Sellario.DatabaseApp;
using Sellario.ResourcesManagement;

using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

using Manager = Sellario.ResourcesManagement.ResourcesManager;

namespace Sellario.PresenceControl
{
	public class IncidencesByEmployeeSubReport : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// Index of the next pair to print; nothing resets it, so an instance walks its list once.
		/// </summary>
		private int rowCounter;
		List<KeyValuePair<string, object>> dataSource;

		private DataDynamics.ActiveReports.ReportHeader ReportHeader;
		private DataDynamics.ActiveReports.GroupHeader GroupHeader1;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.TextBox txtMovementType;
		private DataDynamics.ActiveReports.TextBox txtMinutes;
		private DataDynamics.ActiveReports.GroupFooter GroupFooter1;
		private DataDynamics.ActiveReports.ReportFooter ReportFooter;

		public List<KeyValuePair<string, object>> DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				// The base report gets the same list as its data source; the typed field keeps it
				// for indexed reads in Detail_Format.
				base.DataSource = value;
			}
		}

		public IncidencesByEmployeeSubReport()
		{
			InitializeReport();
			// Must come after InitializeReport, because Detail is only assigned there.
			Detail.Format += new EventHandler(Detail_Format);
		}

		void Detail_Format(object sender, EventArgs e)
		{
			// An empty list leaves the text boxes unchanged and does not advance the counter.
			if (dataSource.Count > 0)
			{
				KeyValuePair<string, object> row = DataSource[rowCounter];

				txtMovementType.Text = row.Key;

				// Doubles use the "f" format with the culture's default decimals, e.g. 12.5 prints
				// as 12.50 where that default is two; any other value uses its own ToString.
				if (row.Value is double)
					txtMinutes.Text = ((double)row.Value).ToString("f");
				else
					txtMinutes.Text = row.Value.ToString();
				
				rowCounter++;
			}
		}

		public void InitializeReport()
		{
			base.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.IncidencesByEmployeeSubReport.rpx");
			this.ReportHeader = (DataDynamics.ActiveReports.ReportHeader)this.Sections["ReportHeader"];
			this.GroupHeader1 = (DataDynamics.ActiveReports.GroupHeader)this.Sections["GroupHeader1"];
			this.Detail = (DataDynamics.ActiveReports.Detail)this.Sections["Detail"];
			this.GroupFooter1 = (DataDynamics.ActiveReports.GroupFooter)this.Sections["GroupFooter1"];
			this.ReportFooter = (DataDynamics.ActiveReports.ReportFooter)this.Sections["ReportFooter"];
			// The text boxes are taken by position among the Detail controls, so the .rpx control
			// order must match these indexes.
			this.txtMovementType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.txtMinutes = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
		}
	}
}
