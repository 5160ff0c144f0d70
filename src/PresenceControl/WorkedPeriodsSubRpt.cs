/*
 * Prints one Detail row per table row of worked periods and sums the hours in the report footer.
 * Each Detail Format event reads date, Period and periodTypeDescription from the row at
 * rowCounter. It writes the date, the HH:mm range and the formatted duration, and adds the
 * duration to a running total kept per period type. Rows are shaded in bands that switch whenever
 * the date changes from the previous row, so one date's periods share a colour when the table is
 * ordered by date. The footer lists one total per type beside its description, then the grand
 * total, all built from the sums collected by the Detail rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
	public class WorkedPeriodsSubRpt : DataDynamics.ActiveReports.ActiveReport
	{
		/// <summary>
		/// Index of the next table row; nothing resets it, nor the totals, so an instance prints
		/// its table once.
		/// </summary>
		private int rowCounter;
		Sellario.Data.Table table;
		/// <summary>
		/// Counts date changes between consecutive rows, and its parity picks the band colour.
		/// </summary>
		int datesCount;
		/// <summary>
		/// Date of the previous row; the first row whose date differs from this field's initial
		/// value counts as a change.
		/// </summary>
		Date currentDate;
		/// <summary>
		/// Running total per period type description, filled in Detail_Format and read in
		/// ReportFooter_Format.
		/// </summary>
		Dictionary<string, TimeSpan> totalHourTypes = new Dictionary<string, TimeSpan>();

		private DataDynamics.ActiveReports.ReportHeader ReportHeader;
		private DataDynamics.ActiveReports.GroupHeader GroupHeader1;
		private DataDynamics.ActiveReports.Line Line;
		private DataDynamics.ActiveReports.Label Label1;
		private DataDynamics.ActiveReports.Label Label2;
		private DataDynamics.ActiveReports.Label Label3;
		private DataDynamics.ActiveReports.Label Label4;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.TextBox txtDate;
		private DataDynamics.ActiveReports.TextBox txtPeriod;
		private DataDynamics.ActiveReports.TextBox txtHours;
		private DataDynamics.ActiveReports.TextBox txtHourType;
		private DataDynamics.ActiveReports.GroupFooter GroupFooter1;
		private DataDynamics.ActiveReports.ReportFooter ReportFooter;
		private DataDynamics.ActiveReports.Line Line1;
		private DataDynamics.ActiveReports.Label Label;
		private DataDynamics.ActiveReports.TextBox txtTotalHours;
		private DataDynamics.ActiveReports.TextBox txtHoursTotals;
		private DataDynamics.ActiveReports.TextBox txtHoursTotalsDescription;
		private DataDynamics.ActiveReports.Line Line2;

		public Sellario.Data.Table DataSource
		{
			get { return table; }
			set
			{
				// The base report and the typed field get the same table.
				base.DataSource = value;
				table = value;
			}
		}

		public WorkedPeriodsSubRpt()
		{
			InitializeReport();
			Detail.Format += new EventHandler(Detail_Format);
			ReportFooter.Format += new EventHandler(ReportFooter_Format);
		}

		void ReportFooter_Format(object sender, EventArgs e)
		{
			// Both boxes are cleared first, so every run rebuilds them from the totals.
			txtHoursTotalsDescription.Text = string.Empty;
			txtHoursTotals.Text = string.Empty;
			TimeSpan totalSpan = new TimeSpan();
			TimeSpan typeSpan;
			foreach (string hourType in totalHourTypes.Keys)
			{
				// A newline goes before every entry except the first, keeping each description on
				// the same line as its amount; e.g. types A with 90 minutes and B with 30 give
				// "Total A:" and "Total B:" beside "01:30" and "00:30", and a grand total of
				// "02:00".
				if (txtHoursTotalsDescription.Text != string.Empty)
				{
					txtHoursTotalsDescription.Text += System.Environment.NewLine;
					txtHoursTotals.Text += System.Environment.NewLine;
				}
				txtHoursTotalsDescription.Text += "Total " + hourType + ":";

				typeSpan = totalHourTypes[hourType];
				txtHoursTotals.Text += WorkCalendarUtil.GetHoursFormated(typeSpan.TotalMinutes, false);
				totalSpan = totalSpan.Add(typeSpan);
			}
			txtTotalHours.Text = WorkCalendarUtil.GetHoursFormated(totalSpan.TotalMinutes, false);
		}
		
		void Detail_Format(object sender, EventArgs e)
		{
			// An empty table formats nothing and leaves the totals at zero.
			if (DataSource.Count > 0)
			{
				Sellario.Data.Row row = DataSource.Rows[rowCounter];
				Date date = (Date)row["date"];
				DateTimePeriod period = (DateTimePeriod)row["Period"];
				string periodType = (string)row["periodTypeDescription"];

				txtDate.Text = date.ToLongString();
				// Only the hours and minutes of start and end are shown; the day comes from the
				// date column.
				txtPeriod.Text = string.Format("{0} - {1}", period.Start.ToString("HH:mm"), period.End.ToString("HH:mm"));
				// The span in minutes goes to the short format, e.g. 08:00 to 13:30 is 330 minutes
				// and prints "05:30".
				txtHours.Text = WorkCalendarUtil.GetHoursFormated(period.Span.TotalMinutes, false);
				txtHourType.Text = periodType;

				// The first row of a type starts its total at zero before adding.
				if (!totalHourTypes.ContainsKey(periodType))
					totalHourTypes.Add(periodType, new TimeSpan());
				totalHourTypes[periodType] = totalHourTypes[periodType].Add(period.Span);

				if (date != currentDate)
				{
					currentDate = date;
					datesCount++;
				}

				// An even count shades the row light blue and an odd count leaves it white, so the
				// first date (count 1) is white and the second is blue.
				if (Numeric.IsEven(datesCount))
					Detail.BackColor = Color.FromArgb(232, 242, 254);
				else
					Detail.BackColor = Color.White;

				rowCounter++;
			}
		}

		public void InitializeReport()
		{
			base.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.WorkedPeriodsSubRpt.rpx");
			this.ReportHeader = (DataDynamics.ActiveReports.ReportHeader)this.Sections["ReportHeader"];
			this.GroupHeader1 = (DataDynamics.ActiveReports.GroupHeader)this.Sections["GroupHeader1"];
			this.Detail = (DataDynamics.ActiveReports.Detail)this.Sections["Detail"];
			this.GroupFooter1 = (DataDynamics.ActiveReports.GroupFooter)this.Sections["GroupFooter1"];
			this.ReportFooter = (DataDynamics.ActiveReports.ReportFooter)this.Sections["ReportFooter"];
			this.Line = ((DataDynamics.ActiveReports.Line)(this.GroupHeader1.Controls[0]));
			this.Label1 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[1]));
			this.Label2 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[2]));
			this.Label3 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[3]));
			this.Label4 = ((DataDynamics.ActiveReports.Label)(this.GroupHeader1.Controls[4]));
			// Controls are bound by position within each section, so the .rpx control order must
			// match these indexes.
			this.txtDate = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.txtPeriod = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
			this.txtHours = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
			this.txtHourType = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
			this.Line1 = ((DataDynamics.ActiveReports.Line)(this.ReportFooter.Controls[0]));
			this.Label = ((DataDynamics.ActiveReports.Label)(this.ReportFooter.Controls[1]));
			this.txtTotalHours = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[2]));
			this.txtHoursTotals = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[3]));
			this.txtHoursTotalsDescription = ((DataDynamics.ActiveReports.TextBox)(this.ReportFooter.Controls[4]));
			this.Line2 = ((DataDynamics.ActiveReports.Line)(this.ReportFooter.Controls[5]));
			this.ReportFooter.Format += new System.EventHandler(this.ReportFooter_Format);
		}
	}
}
