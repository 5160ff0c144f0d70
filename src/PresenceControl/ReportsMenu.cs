using System;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl.Report;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Módulo "Informes": lista los informes y abre los parámetros del elegido, desde donde se
    /// genera y se muestra.
    /// </summary>
    public class ReportsMenu : UserControl, IDatabaseAppModule
    {
        #region Fields

        private ListView listView;
        private ColumnHeader columnName;
        private ToolStrip toolStrip1;
        private ToolStripButton buttonOpen;

        private static string title = "Informes";

        #endregion Fields

        public ReportsMenu()
        {
            this.InitializeComponent();

            // Entries appear in the order added. Each Tag holds the ReportType that
            // OpenSelectedReport casts back, so every item must be added through AddReport.
            this.AddReport("Informe de Movimientos", ReportType.Movements);
            this.AddReport("Informe de Movimientos por Empleado", ReportType.MovementsByEmployee);
            this.AddReport("Informe de Puntualidad", ReportType.Punctuality);
            this.AddReport("Informe de Retrasos", ReportType.Delays);
            this.AddReport("Informe de Salidas Anticipadas", ReportType.ExitEarly);
            this.AddReport("Informe de Faltas de Asistencia", ReportType.NotWorked);
            this.AddReport("Informe de Retrasos y Salidas Anticipadas", ReportType.DelaysAndExitEarly);
            this.AddReport("Informe de Retrasos y Faltas de Asistencia", ReportType.DelaysAndNotWorked);
            this.AddReport("Situación Actual de la Plantilla", ReportType.EmployeesPresence);
            this.AddReport("Informe Detallado por Empleado", ReportType.EmployeeDetailed);
            this.AddReport("Informe de Asistencias Justificadas", ReportType.Justifications);
            this.AddReport("Informe de Valoración Económica", ReportType.Economic);
            this.AddReport("Informe de Horas Trabajadas", ReportType.WorkedHours);
            this.AddReport("Informe de Incidencias", ReportType.Incidences);
        }

        #region IDatabaseAppModule Members

        public event EventHandler BackgroundWorkStarted;

        public event EventHandler BackgroundWorkCompleted;

        public string Title
        {
            get { return title; }
        }

        public ToolStrip ToolStrip
        {
            get { return toolStrip1; }
        }

        public MenuStrip MenuStrip
        {
            // This module has no menu of its own, so hosts get null here.
            get { return null; }
        }

        public void SetBussy(bool value)
        {
            if (value)
                EventUtil.Invoke(this.BackgroundWorkStarted, this);
            else
                EventUtil.Invoke(this.BackgroundWorkCompleted, this);
        }

        /// <summary>
        /// La lista de informes no se edita, así que nunca tiene cambios pendientes.
        /// </summary>
        public void SetDirty(bool value)
        {
        }

        /// <summary>
        /// The host decides when the button is enabled. OpenSelectedReport still checks the
        /// selection itself.
        /// </summary>
        public void SetCurrentItemActive(bool value)
        {
            this.buttonOpen.Enabled = value;
        }

        #endregion

        private void AddReport(string name, ReportType reportType)
        {
            ListViewItem item = this.listView.Items.Add(name);
            item.Tag = reportType;
        }

        /// <summary>
        /// Abre los parámetros del informe seleccionado.
        /// </summary>
        private void OpenSelectedReport()
        {
            // With nothing selected, nothing opens, for example when the button is pressed with no
            // selection.
            if (this.listView.SelectedItems.Count == 0)
                return;

            try
            {
                // Unboxes the Tag, which AddReport always sets to a ReportType.
                using (ReportParameters form = new ReportParameters((ReportType)this.listView.SelectedItems[0].Tag))
                {
                    // Modal with this control as owner. The form is disposed when the dialog
                    // closes.
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// ItemActivate fires on double-click or Enter on an item.
        /// </summary>
        private void listView_ItemActivate(object sender, EventArgs e)
        {
            this.OpenSelectedReport();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            this.OpenSelectedReport();
        }

        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.columnName = new ColumnHeader();
            this.toolStrip1 = new ToolStrip();
            this.buttonOpen = new ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new ColumnHeader[] { this.columnName });
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.View = View.Details;
            this.listView.ItemActivate += new EventHandler(this.listView_ItemActivate);
            // 
            // columnName
            // 
            this.columnName.Text = "Informe";
            this.columnName.Width = 400;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.buttonOpen });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Text = "Abrir Informe";
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            // 
            // ReportsMenu
            // 
            this.Controls.Add(this.listView);
            this.Name = "ReportsMenu";
            this.Size = new System.Drawing.Size(600, 400);
            this.toolStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
