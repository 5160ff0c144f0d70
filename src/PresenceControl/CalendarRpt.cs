/*
 * Prints one supplied image on an A4 report whose page header shows the print date and either the
 * company logo or the customer code. The constructor first loads the layout and binds the section
 * and control fields. It then stores the image, hooks the Format handlers and sets the margins
 * last. Each time the header is formatted, the date text is rebuilt and the logo or customer code
 * is chosen. Each detail format puts the stored image into the picture control.
 */
using System;

using Sellario.DatabaseApp;

using Sellario.Reports;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Informe para imprimir un calendario
    /// </summary>
    public class CalendarRpt : DataDynamics.ActiveReports.ActiveReport
    {
        private System.Drawing.Image image;
        private DataDynamics.ActiveReports.PageHeader PageHeader;
        private DataDynamics.ActiveReports.Picture puctureCompanay;
        private DataDynamics.ActiveReports.TextBox txtCreationDate;
        private DataDynamics.ActiveReports.TextBox txtCompanyName;
        private DataDynamics.ActiveReports.Label Label5;
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.Picture picture;
        private DataDynamics.ActiveReports.PageFooter PageFooter;
        /// <summary>
        /// Constructor de CalendarRpt
        /// </summary>
        /// <param name="image">Imagen del calendario.</param>
        public CalendarRpt(System.Drawing.Image image)
        {
            // This must run before the handlers are attached below, because PageHeader and Detail
            // stay null until it takes them from the loaded layout.
            InitializeReport();
            this.image = image;

            this.PageHeader.Format += new EventHandler(this.PageHeader_Format);
            this.Detail.Format += new EventHandler(this.Detail_Format);

            ReportsUtil.SetA4Margins(this);
        }

        private void PageHeader_Format(object sender, EventArgs e)
        {
            this.txtCreationDate.Text = "Creado el " + DateTime.Now.ToShortDateString();

            // With a logo configured, the name text box is hidden and the logo is shown. Otherwise
            // the text box gets the customer code and the picture keeps whatever the layout gave
            // it.
            if (Global.Config.Appearance.CompanyLogo != null)
            {
                this.txtCompanyName.Visible = false;
                this.puctureCompanay.Image = (System.Drawing.Image)Global.Config.Appearance.CompanyLogo;
            }
            else
                this.txtCompanyName.Text = Global.Config.LicenseConfig.CustomerCode;
        }

        private void Detail_Format(object sender, EventArgs e)
        {
            this.picture.Image = (System.Drawing.Image)this.image;
        }

        #region ActiveReports Designer generated code
        public void InitializeReport()
        {
            // Controls are taken by their position in each section, so reordering controls in the
            // layout resource changes which field gets which control and can make these casts
            // throw.
            this.LoadLayout(this.GetType(), "Sellario.PresenceControl.WinFormViews.Reports.CalendarRpt.rpx");
            this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
            this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
            this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
            this.puctureCompanay = ((DataDynamics.ActiveReports.Picture)(this.PageHeader.Controls[0]));
            this.txtCreationDate = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[1]));
            this.txtCompanyName = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[2]));
            this.Label5 = ((DataDynamics.ActiveReports.Label)(this.PageHeader.Controls[3]));
            this.picture = ((DataDynamics.ActiveReports.Picture)(this.Detail.Controls[0]));
        }
        #endregion
    }
}
