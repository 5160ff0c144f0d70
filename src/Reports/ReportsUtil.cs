using System.Drawing.Printing;
using DataDynamics.ActiveReports;

namespace Sellario.Reports
{
    /// <summary>
    /// Utilidades comunes a los informes.
    /// </summary>
    public static class ReportsUtil
    {
        /// <summary>
        /// Pone el informe en papel A4 (en centésimas de pulgada) con márgenes de un centímetro.
        /// </summary>
        public static void SetA4Margins(ActiveReport report)
        {
            report.PageSettings.PaperWidth = 827;
            report.PageSettings.PaperHeight = 1169;
            report.PageSettings.Margins = new Margins(40, 40, 40, 40);
        }
    }
}
