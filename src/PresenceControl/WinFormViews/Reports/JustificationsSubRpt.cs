/*
 * An ActiveReports subreport that lists justification rows, showing a description and start and
 * end times for each. The constructor loads the layout through InitializeReport and only then
 * hooks Detail.Format, because the Detail field is null until the layout is read. Each time the
 * engine formats a detail section, the handler takes the row at rowCounter from the table given
 * through DataSource and advances the counter. Rows are therefore consumed in the order detail
 * sections are formatted, and the counter is never reset.
 */
namespace Sellario.PresenceControl.WinFormViews.Reports
{
	public class JustificationsSubRpt : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// The index of the next row to print; it rises once per formatted detail section.
		/// </summary>
		int rowCounter = 0;

		Data.Table dataSource;

		public JustificationsSubRpt()
		{
			InitializeReport();
			this.Detail.Format += new System.EventHandler(this.Detail_Format);
		}

		void Detail_Format(object sender, System.EventArgs e)
		{
			// With an empty table no text is set and the counter stays at zero.
			if (this.dataSource.Rows.Count > 0)
			{
				Sellario.Data.Row row = DataSource.Rows[rowCounter];
				txtMovementType.Text =  row["description"] as string;
				// The "start" and "end" columns must hold DateTime values. The pattern gives, for
				// example, "Monday, 5-March-2020 08:30", with day and month names from the current
				// culture.
				txtStart.Text =((System.DateTime)row["start"]).ToString("dddd, d-MMMM-yyyy HH:mm");
				txtEnd.Text = ((System.DateTime)row["end"]).ToString("dddd, d-MMMM-yyyy HH:mm"); 

				rowCounter++;
			}
		}

		public Sellario.Data.Table DataSource
		{
			get{return dataSource;}
			set
			{
				dataSource = value;
				// The table is stored both for Detail_Format's own row lookups and on the base
				// report, whose data source drives how many detail sections are formatted.
				base.DataSource = value;
			}
		}
		#region ActiveReports Designer generated code

		private DataDynamics.ActiveReports.GroupHeader GroupHeader1 = null;
		private DataDynamics.ActiveReports.Detail Detail = null;
		private DataDynamics.ActiveReports.TextBox txtMovementType = null;
		private DataDynamics.ActiveReports.TextBox txtStart = null;
		private DataDynamics.ActiveReports.TextBox txtEnd = null;
		private DataDynamics.ActiveReports.GroupFooter GroupFooter1 = null;
        private DataDynamics.ActiveReports.Line Line;
        private DataDynamics.ActiveReports.Label Label;
        private DataDynamics.ActiveReports.Label Label1;
        private DataDynamics.ActiveReports.Label Label2;


        public void InitializeReport()
        {
            // The layout is read from the embedded rpx resource, and controls are then taken by
            // position, so the index order below must match the control order in that layout.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.JustificationsSubRpt.rpx");
            this.GroupHeader1 = ((DataDynamics.ActiveReports.GroupHeader)(this.Sections["GroupHeader1"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.GroupFooter1 = ((DataDynamics.ActiveReports.GroupFooter)(this.Sections["GroupFooter1"]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[0]));
            this.Label = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[1]));
            this.Label1 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[2]));
            this.Label2 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[3]));
            this.txtMovementType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.txtStart = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.txtEnd = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
        }

		#endregion
	}
}
