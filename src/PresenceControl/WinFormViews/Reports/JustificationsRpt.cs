using System;
using System.Collections.Generic;
using Sellario.Data;
using Sellario.Reports;
using static Sellario.DatabaseApp.Global;

namespace Sellario.PresenceControl.WinFormViews.Reports
{
	/// <summary>
	/// Informe de ausencias justificadas: una fila por empleado con el subinforme de las
	/// justificaciones que tocan el período [start, end].
	/// </summary>
	public class JustificationsRpt : DataDynamics.ActiveReports.ActiveReport
	{
		private int rowCounter;
		private IList<Employee> dataSource;
		private DateTime start;
		private DateTime end;
		private DataDynamics.ActiveReports.ActiveReport subReport;
		private DataDynamics.ActiveReports.ReportHeader ReportHeader;
		private DataDynamics.ActiveReports.TextBox txtCreationDate;
		private DataDynamics.ActiveReports.TextBox txtReportPeriod;
		private DataDynamics.ActiveReports.TextBox txtCompanyName;
		private DataDynamics.ActiveReports.Picture puctureCompanay;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.TextBox txtEmployeeName;
		private DataDynamics.ActiveReports.SubReport justificationsSubReport;

		public JustificationsRpt(IList<Employee> employees, DateTime start, DateTime end)
		{
			InitializeReport();
			this.Detail.Format += new System.EventHandler(this.Detail_Format);
			this.ReportEnd += new System.EventHandler(this.JustificationsRpt_ReportEnd);
			this.ReportHeader.Format += new System.EventHandler(this.ReportHeader_Format);
			ReportsUtil.SetA4Margins(this);
			this.start = start;
			this.end = end;
			DataSource = employees;
		}

		public IList<Employee> DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				base.DataSource = value;
			}
		}

		private void ReportHeader_Format(object sender, System.EventArgs eArgs)
		{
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
			txtReportPeriod.Text = string.Format("De {0} a {1}", start.ToShortDateString(), end.ToShortDateString());
		}

		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			if (DataSource.Count > 0)
			{
				Employee currentEmployee = DataSource[rowCounter];
				txtEmployeeName.Text = currentEmployee.Name;
				JustificationsSubRpt justifications = new JustificationsSubRpt();
				subReport = justifications;
				justificationsSubReport.Report = justifications;
				justifications.DataSource = GetJustifications(currentEmployee);
				rowCounter++;
			}
		}

		/// <summary>
		/// Tabla (description, start, end) de las justificaciones del empleado en el período.
		/// </summary>
		private Table GetJustifications(Employee employee)
		{
			Table table = new Table(new string[] { "description", "start", "end" });
			foreach (Justification justification in JustificationsDb.Load(employee, new DateTimePeriod(start, end)))
				table.AddNewRow(new object[] { justification.TypeDescription, justification.StartDate, justification.EndDate });
			return table;
		}

		private void JustificationsRpt_ReportEnd(object sender, System.EventArgs eArgs)
		{
			if (subReport != null)
			{
				subReport.Document.Dispose();
				subReport.Dispose();
				subReport = null;
			}
		}

		#region ActiveReport Designer generated code

		public void InitializeReport()
		{
			this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.JustificationsRpt.rpx");
			this.ReportHeader = ((DataDynamics.ActiveReports.ReportHeader)(this.Sections["ReportHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[1]));
			this.txtReportPeriod = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[2]));
			this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.ReportHeader.Controls[3]));
			this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.ReportHeader.Controls[4]));
			this.txtEmployeeName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[0]));
			this.justificationsSubReport = ((DataDynamics.ActiveReports.SubReport)(this.Detail.Controls[1]));
		}

		#endregion
	}
}
