/*
 * Shows an ActiveReports report in a form and exports its document to PDF, RTF or XLS files chosen
 * through a save dialog. A report assigned through Report before the form appears is displayed
 * when Shown fires, while ShowReport displays one at any time. Assigning a new report first
 * disposes the previous report, its document and the viewer's document. Each export button and the
 * viewer's Print tool raise an event, and the three exporters are created lazily unless the caller
 * supplies its own.
 */
using System;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Rtf;
using DataDynamics.ActiveReports.Export.Xls;

namespace Sellario.Reports
{
    public partial class ReportViewer : Form
    {
        public ReportViewer()
        {
            InitializeComponent();
            // Only subscribes Shown; the report itself is displayed there, once the form is on
            // screen.
            Init();
        }

        private void Init()
        {
            Shown += new EventHandler(ReportViewer_Shown);
        }

        void ReportViewer_Shown(object sender, EventArgs e)
        {
            // The Report setter only stores the report, so this is where an assigned report first
            // appears; with none assigned the viewer stays empty.
            if (report != null)
                ShowReport(report);
        }

        public ActiveReport Report
        {
            get { return report; }
            set 
            {
                // The old report and documents are released before the new value is stored;
                // assigning null just releases the current one.
                ClearPreviousReport();
                report = value; 
            }
        }

        public void ShowReport(ActiveReport report)
        {
            this.report = report;
            // The viewer is bound to the document before Run generates its pages. Unlike the
            // Report setter, this does not dispose a report already held.
            viewer.Document = report.Document;
            this.report.Run(true);
        }

        private void ClearPreviousReport()
        {
            if (report != null)
            {
                // Both documents are released before the report itself; GC.Collect then asks the
                // runtime to reclaim the freed memory at once.
                viewer.Document.Dispose();
                report.Document.Dispose();
                report.Dispose();
                report = null;
                GC.Collect();
            }
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (Report == null)
            {
                return;
            }

            // PDF Export
            try
            {
                // Raised before the dialog opens, so handlers run even when the user then cancels.
                if (BefireExport != null)
                    BefireExport(this, EventArgs.Empty);

                // The dialog is shared by the three exports, so each sets its own filter before
                // opening it.
                saveFileDialog.Filter = "Archivos PDF (*.pdf)|*.pdf";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    PdfExport.Export(Report.Document, saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from a handler or from the export, is shown in a message box and
                // the form stays open.
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (Report == null)
            {
                return;
            }

            try
            {
                if (BefireExport != null)
                    BefireExport(this, EventArgs.Empty);

                saveFileDialog.Filter = "Archivos Word (*.rtf)|*.rtf";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    RtfExport.Export(Report.Document, saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (Report == null)
            {
                return;
            }

            try
            {
                if (BefireExport != null)
                    BefireExport(this, EventArgs.Empty);

                saveFileDialog.Filter = "Archivos Excel (*.xls)|*.xls";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Set on every export, so it overrides any value on an exporter passed in
                    // through XlsExport.
                    XlsExport.UseCellMerging = true;

                    XlsExport.Export(Report.Document, saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public event EventHandler BefirePrint;
        public event EventHandler BefireExport;

        private ActiveReport report;

        private PdfExport _pdfExport;
        /// <summary>
        /// Created on first read and kept; setting null makes the next read create a fresh default
        /// exporter. XlsExport and RtfExport work the same way.
        /// </summary>
        public PdfExport PdfExport
        {
            get
            {
                if (_pdfExport == null)
                    _pdfExport = new PdfExport();
                return _pdfExport;
            }
            set { _pdfExport = value; }
        }

        private XlsExport _xlsExport;
        public XlsExport XlsExport
        {
            get
            {
                if (_xlsExport == null)
                    _xlsExport = new XlsExport();
                return _xlsExport;
            }
            set { _xlsExport = value; }
        }

        private RtfExport _rtfExport;
        public RtfExport RtfExport
        {
            get
            {
                if (_rtfExport == null)
                    _rtfExport = new RtfExport();
                return _rtfExport;
            }
            set { _rtfExport = value; }
        }

        private void viewer_ToolClick(object sender, DataDynamics.ActiveReports.Toolbar.ToolClickEventArgs e)
        {
            DataDynamics.ActiveReports.Toolbar.Button button = e.Tool as DataDynamics.ActiveReports.Toolbar.Button;
            // Only a toolbar Button whose tooltip is exactly "Print" raises the event;
            // EventArgs.Empty carries no cancel flag, so handlers are only notified.
            if (button != null && button.ToolTip == "Print")
            {
                if (BefirePrint != null)
                    BefirePrint(this, EventArgs.Empty);
            }
        }

    }
}
