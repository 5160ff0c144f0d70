/*
 * An ActiveReports subreport that lists incidence rows with a description, date, time period and
 * minutes. It shades each run of rows sharing a date in alternating colours and prints the total
 * in hours in the group footer. The constructor loads the layout and then hooks Detail.Format and
 * GroupFooter1.Format. The detail handler reads the row at rowCounter, adds its minutes to
 * totalIncidenceMinutes and tracks date changes. The footer handler converts that running total to
 * hours. None of these counters is ever reset.
 */
using System;
using System.Drawing;

namespace Sellario.PresenceControl
{
	public class WorkIncidencesSubRpt1 : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// The sum of period minutes over every row formatted so far; the footer reads it.
		/// </summary>
		double totalIncidenceMinutes;
		int rowCounter;
		Data.Table table;
		/// <summary>
		/// Counts the date changes seen. currentDate starts as a default Date, so a real first row
		/// always counts as a change, making datesCount 1.
		/// </summary>
		int datesCount;
		Date currentDate;

		public Sellario.Data.Table DataSource
		{
			get { return table; }
			set
			{
				// The table is stored on the base report, which drives the detail sections, and in
				// the field the handlers index by rowCounter.
				base.DataSource = value;
				table = value;
			}
		}

		public WorkIncidencesSubRpt1()
		{
			InitializeReport();
			this.Detail.Format += new EventHandler(Detail_Format);
			// The handler named ReportFooter_Format is attached to the group footer, not to a
			// report footer.
			this.GroupFooter1.Format += new EventHandler(ReportFooter_Format);
		}

		void ReportFooter_Format(object sender, EventArgs e)
		{
			// Minutes become hours, e.g. 150 minutes gives 2.5, shown as "2.50" where the culture
			// uses two decimal digits.
			double totalHours = totalIncidenceMinutes / 60;
			txtTotalHours.Text = totalHours.ToString("f");
		}

		void Detail_Format(object sender, EventArgs e)
		{
			if (DataSource.Count > 0)
			{
				Sellario.Data.Row row = DataSource.Rows[rowCounter];
				// The "date" column must hold boxed Date values and "Period" DateTimePeriod
				// values; the casts throw otherwise.
				Date day = (Date)row["date"];
				DateTimePeriod period = (DateTimePeriod)row["Period"];

				txtDescription.Text = row["description"] as string;
				txtDate.Text = day.ToLongString();
				txtPeriod.Text = period.ToShortTimeString();
				// This column shows minutes, not hours: a 90-minute period prints "90.00".
				txtHours.Text = period.Span.TotalMinutes.ToString("f");
				totalIncidenceMinutes += period.Span.TotalMinutes;

				// para mostrar colores alternos
				if (day != currentDate)
				{
					currentDate = day;
					datesCount++;
				}

				// With datesCount starting at 1, the first date's rows are white, the second
				// date's light blue, and so on alternately.
				if (Numeric.IsEven(datesCount))
				{
					this.Detail.BackColor = System.Drawing.Color.FromArgb(232, 242, 254);
				}
				else
				{
					this.Detail.BackColor = System.Drawing.Color.White;
				}

				rowCounter++;
			}
		}

		#region ActiveReports Designer generated code

		private DataDynamics.ActiveReports.GroupHeader GroupHeader1 = null;
		private DataDynamics.ActiveReports.Detail Detail = null;
		private DataDynamics.ActiveReports.TextBox txtDate = null;
		private DataDynamics.ActiveReports.TextBox txtPeriod = null;
		private DataDynamics.ActiveReports.TextBox txtHours = null;
		private DataDynamics.ActiveReports.TextBox txtDescription = null;
		private DataDynamics.ActiveReports.GroupFooter GroupFooter1 = null;
        private DataDynamics.ActiveReports.Line Line;
        private DataDynamics.ActiveReports.Label Label1;
        private DataDynamics.ActiveReports.Label Label2;
        private DataDynamics.ActiveReports.Label Label3;
        private DataDynamics.ActiveReports.Label Label4;
        private DataDynamics.ActiveReports.Label Label;
        private DataDynamics.ActiveReports.TextBox txtTotalHours;
        private DataDynamics.ActiveReports.Line Line1;


        public void InitializeReport()
        {
            // Controls are taken by position from each section, so the indexes must follow the
            // control order in the embedded rpx layout.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.WorkIncidencesSubRpt1.rpx");
            this.GroupHeader1 = ((DataDynamics.ActiveReports.GroupHeader)(this.Sections["GroupHeader1"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.GroupFooter1 = ((DataDynamics.ActiveReports.GroupFooter)(this.Sections["GroupFooter1"]));
            this.Line = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[0]));
            this.Label1 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[1]));
            this.Label2 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[2]));
            this.Label3 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[3]));
            this.Label4 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[4]));
            this.txtDate = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
            this.txtPeriod = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
            this.txtHours = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
            this.txtDescription = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
            this.Label = ((DataDynamics.ActiveReports.Label)(this.GroupFooter1.Controls[0]));
            this.txtTotalHours = ((DataDynamics.ActiveReports.TextBox)(this.GroupFooter1.Controls[1]));
            this.Line1 = ((DataDynamics.ActiveReports.Line)(this.GroupFooter1.Controls[2]));
        }

		#endregion
	}
}
