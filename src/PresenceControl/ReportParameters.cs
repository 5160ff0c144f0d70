using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl.Report;
using Sellario.SystemBase;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Formulario que muestra los parametros necesarios para
    /// poder generar el reporte indicado
    /// </summary>
     [SecurityScope("Informes", ScopeType.Report)]
    public partial class ReportParameters : Form
    {
        private ReportType reportType;
        private List<Employee> employees;

        /// <summary>
        /// Tipo de informe a generar
        /// </summary>
        public ReportType ReportType
        {
            get
            {
                return reportType;
            }
            set
            {
                reportType = value;
            }
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="reportType"></param>
        public ReportParameters(ReportType reportType)
        {
            // The rights check runs before any control is created.
            AppSecurity.AssertRights(BuiltInRight.Browse, GetType());

            InitializeComponent();

            // The designer leaves SelectMode at None. Checkboxes are needed before loading,
            // because SelectedEmployees reads only checked nodes.
            organizationTreeControl1.EditMode = false;
            organizationTreeControl1.SelectMode = SelectMode.CheckBoxes;
            LoadItems();

            Icon = Global.Icon;

            // Init switches on this field, not on its argument, so the field must be assigned
            // before Init is called.
            this.reportType = reportType;
            // The date controls are made visible for every type so that Init only has to hide what
            // a given report does not use.
            dateTimeStart.Visible = true;
            label1.Visible = true;
            dateTimeEnd.Visible = true;
            label2.Visible = true;

            Init(reportType);
        }


        /// <summary>
        /// Constructor que directmante rellena una lista de empleados
        /// por lo que la lista de empleados no es visible
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="employees"></param>
        public ReportParameters(ReportType reportType, List<Employee> employees)
        {
            // The rights check runs before any control is created.
            AppSecurity.AssertRights(BuiltInRight.Browse, GetType());

            InitializeComponent();

            this.employees = employees;

            // The employee tree is hidden and never loaded here, and the height of 235 cuts the
            // form off below the date section. The employees come only from the caller's list.
            groupSeparator2.Visible = false;
            organizationTreeControl1.Visible = false;
            Height = 235;

            Icon = Global.Icon;

            this.reportType = reportType;
            dateTimeStart.Visible = true;
            label1.Visible = true;
            dateTimeEnd.Visible = true;
            label2.Visible = true;

            Init(reportType);
        }


        /// <summary>
        /// Carga los items y los muestra
        /// </summary>
        private void LoadItems()
        {
            // A failure while loading is passed to ExceptionHandler, and the form still opens with
            // whatever nodes were added before it.
            try
            {
                organizationTreeControl1.LoadItems();

                foreach (Employee employee in EmployeesDb.Load(
                    "active", true))
                {
                    // A null department maps to key 0. When FindNode returns no node, the employee
                    // is added at the tree root instead of being dropped.
                    TreeNode parent = organizationTreeControl1.FindNode(employee.Department ?? 0);
                    TreeNode node = new TreeNode(employee.Name, 3, 3);
                    // SelectedEmployees tells employee nodes from department nodes by this Tag.
                    node.Tag = employee;
                    if (parent != null)
                    {
                        parent.Nodes.Add(node);
                        parent.Expand();
                    }
                    else
                        organizationTreeControl1.TreeView.Nodes.Add(node);
                }

                // Expands the whole tree after all employees are attached, so every checkbox is
                // visible without opening branches.
                organizationTreeControl1.TreeView.ExpandAll();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }


        /// <summary>
        /// Establece o indica si se muestra el grupo de tipo de informe
        /// </summary>
        public bool DetailTypeVisible
        {
            set
            {
                groupSeparator3.Visible = value;
                radioButtonSummarizedReport.Visible = value;
                radioButtonDetailReport.Visible = value;
            }
            get
            {
                // Reflects only the visibility of the detail radio button, which the setter keeps
                // in step with the other two controls.
                return radioButtonDetailReport.Visible;
            }
        }


        /// <summary>
        /// Indica si el informe es de tipo detallado 
        /// </summary>
        public bool DetailedReport
        {
            get
            {
                return radioButtonDetailReport.Checked;
            }
        }

        /// <summary>
        /// valor que contiene un posible indico de fecha inicial del período
        /// </summary>
        public DateTime Start
        {
            get
            {
                // An empty start picker yields 1 Jan 1900. An empty end picker yields 1 Jan 2100.
                // With both empty, Period spans 1900 to 2100.
                if (dateTimeStart.Date.HasValue == false)
                    return new DateTime(1900, 1, 1);

                return dateTimeStart.Date.Value;
            }
        }


        /// <summary>
        /// valor que contiene un posible indico de fecha final del período
        /// </summary>
        public DateTime End
        {
            get
            {
                if (dateTimeEnd.Date.HasValue == false)
                    return new DateTime(2100, 1, 1);

                return dateTimeEnd.Date.Value;
            }
        }


        /// <summary>
        /// Período temporal
        /// </summary>
        public DateTimePeriod Period => new DateTimePeriod(Start, End);


        /// <summary>
        /// lista de empleados seleccionados del árbol para el informe
        /// </summary>
        public List<Employee> SelectedEmployees
        {
            get
            {
                // A new list is built on each read, in the order GetCheckedNodes returns the
                // nodes. Checked department nodes are skipped because their Tag is not an
                // Employee.
                List<Employee> list = new List<Employee>();

                foreach (TreeNode node in organizationTreeControl1.GetCheckedNodes())
                {
                    if (node.Tag is Employee employee)
                        list.Add(employee);
                }

                return list;
            }
        }


        /// <summary>
        /// Evento que se lanza al aceptar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Sets the result to OK and closes. In the designer this handler is attached to the
            // Cerrar button. Reports are opened only from buttonGenerateReport_Click, which leaves
            // the dialog open.
            DialogResult = DialogResult.OK;
            Close();
        }


        #region # Métodos Privados


        /// <summary>
        /// Realiza la inicialización del formulario dependiendo del tipo de 
        /// informe que vaya a mostrar, IMPORTANTE sus valores por defecto
        /// </summary>
        /// <param name="reportType"></param>
        void Init(ReportType reportType)
        {
            // Every type except EmployeesPresence defaults to the span from the first hour of day
            // 1 of the current month to the last hour of today. For example, opened on 17 March,
            // the span is 1 March first hour to 17 March last hour. All types hide the detail
            // group, so DetailedReport keeps the designer default, which is checked.
            switch (this.reportType)
            {
                // VALORES POR DEFECTO PARA: FICHAJES
                case ReportType.Movements: 
                    // Deshabilitamos estas opciones y ponemos los valores que corresponden 
                    // por defecto para el informe pedido
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Movimientos";                
                    break;

                // VALORES POR DEFECTO PARA: FICHAJES X EMPLEADO
                case ReportType.MovementsByEmployee:
                    // Deshabilitamos estas opciones y ponemos los valores que corresponden 
                    // por defecto para el informe pedido
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Movimientos por Empleado";
                    break;

                // INFORME DE PUNTUALIDAD
                case ReportType.Punctuality:
                    // Deshabilitamos estas opciones y ponemos los valores que corresponden 
                    // por defecto para el informe pedido
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Puntualidad";
                    break;

                // INFORME DE RETRASOS
                case ReportType.Delays:
                    // Deshabilitamos estas opciones y ponemos los valores que corresponden 
                    // por defecto para el informe pedido
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Retrasos";
                    break;

                // INFORME DE SALIDAS ANTICIPADAS
                case ReportType.ExitEarly:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Salidas Anticipadas";
                    break;

                // INFORME DE FALTAS DE ASISTENCIA
                case ReportType.NotWorked:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Faltas de Asistencia";
                    break;

                // INFORME DE RETRASOS / SALIDAS ANTICIPADAS
                case ReportType.DelaysAndExitEarly:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Retrasos y Salidas Anticipadas";
                    break;

                // INFORME DE RETRASOS / FALTAS DE ASISTENCIA
                case ReportType.DelaysAndNotWorked:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Retrasos y Faltas de Asistencia";
                    break;

                // INFORME DE ESTADO ACTUAL DE LA PLANTILLA
                case ReportType.EmployeesPresence:
                    // The presence report reads only Start, which keeps the current time of day.
                    // The end picker and its label are hidden.
                    dateTimeStart.Date = DateTime.Now;
                    dateTimeEnd.Visible = false;
                    label2.Visible = false;
                    DetailTypeVisible = false;

                    lblReportName.Text = "Situación Acutal de la Plantilla";
                    break;


                // INFORME DTALLADO POR EMPLEADO
                case ReportType.EmployeeDetailed:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    
                    lblReportName.Text = "Informe Detallado por Empleado";
                    break;

                // INFORME DE asistencias justificadas
                case ReportType.Justifications:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    
                    lblReportName.Text = "Informe de Asistencias Justificadas";
                    break;

                // INFORME ECONÓMICO
                case ReportType.Economic:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false; 


                    lblReportName.Text = "Informe de Valoración Económica";
                    break;

                // INFORME DE TIEMPOS TRABAJADOS
                case ReportType.WorkedHours:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Horas Trabajadas";
                    break;

                case ReportType.Incidences:
                    dateTimeStart.Date = DateUtil.GetFirstHourDate(DateUtil.SetDay(DateTime.Now, 1));
                    dateTimeEnd.Date = DateUtil.GetLastHourDate(DateTime.Now);
                    DetailTypeVisible = false;

                    lblReportName.Text = "Informe de Incidencias";
                    break;
            }
        }


        /// <summary>
        /// Genera el informe
        /// </summary>
        private void GenerateReport(List<Employee> employees)
        {
            // The switch reads the field, so changing ReportType after construction changes the
            // report shown but not the defaults or title set by Init. A type with no case shows
            // nothing.
            switch (reportType)
            {
                // VALORES POR DEFECTO PARA: FICHAJES
                case ReportType.Movements:
                    ReportsManager.ShowAttendancesReport(employees, Period);
                    break;

                // VALORES POR DEFECTO PARA: FICHAJES X EMPLEADO
                case ReportType.MovementsByEmployee:
                    ReportsManager.ShowAttendancesByEmployeeReport(employees, Period);
                    break;

                // VALORES POR DEFECTO PARA: INFORME DE PUNTUALIDAD
                case ReportType.Punctuality:
                    // Punctuality is the combined detailed incidence report over all three
                    // incidence types.
                    ReportsManager.ShowIncidencesDetailedReport(employees, Period, 
                        PunctualityIncidenceType.Delay, PunctualityIncidenceType.ExitEarly, PunctualityIncidenceType.NotWorked);
                    break;

                // VALORES POR DEFECTO PARA: INFORME DE RETRASOS
                case ReportType.Delays:
                    ReportsManager.ShowIncidencesDetailedReport(employees, Period, PunctualityIncidenceType.Delay);
                    break;

                // VALORES POR DEFECTO PARA: INFORME DE SALIDAS ANTICIPADAS
                case ReportType.ExitEarly:
                    ReportsManager.ShowIncidencesDetailedReport(employees, Period, PunctualityIncidenceType.ExitEarly);
                    break;

                // VALORES POR DEFECTO PARA: retrasos y salidas ANTICIPADAS
                case ReportType.DelaysAndExitEarly:
                    ReportsManager.ShowIncidencesDetailedReport(employees, Period, PunctualityIncidenceType.Delay,
                        PunctualityIncidenceType.ExitEarly);
                    break;

                // VALORES POR DEFECTO PARA: informe faltas de asistencia
                case ReportType.NotWorked:
                    ReportsManager.ShowIncidencesDetailedReport(employees, Period, PunctualityIncidenceType.NotWorked);
                    break;

                // VALORES POR DEFECTO PARA: informe retrasos y faltas de asistencia
                case ReportType.DelaysAndNotWorked:
                    ReportsManager.ShowIncidencesDetailedReport(employees, Period, PunctualityIncidenceType.Delay,
                        PunctualityIncidenceType.NotWorked);
                    break;

                // VALORES POR DEFECTO PARA: INFORME: Estado actual de la plantilla
                case ReportType.EmployeesPresence:
                    // This report receives a single instant instead of a Period.
                    ReportsManager.ShowPresenceReport(employees, Start);
                    break;


                // VALORES POR DEFECTO PARA: INFORME detallado por empleado
                case ReportType.EmployeeDetailed:
                    ReportsManager.ShowEmployeeDetailedReport(employees, Period);
                    break;

                // VALORES POR DEFECTO PARA: INFORME informe de asistencias justificadas
                case ReportType.Justifications:
                    ReportsManager.ShowJustificationsReport(employees, Period);
                    break;

                // VALORES POR DEFECTO PARA: INFORME valoración económica
                case ReportType.Economic:
                    ReportsManager.ShowEconomicReport(employees, Period);
                    break;

                // Horas trabajadas
                case ReportType.WorkedHours:
                    ReportsManager.ShowWorkedHoursReport(employees, Period);
                    break;

                case ReportType.Incidences:
                    ReportsManager.ShowIncidencesReport(employees, Period);
                    break;

            }
        }

        #endregion

        // Evento que dispara el informe cuando se pulsa el botóm correspondiente
        private void buttonGenerateReport_Click(object sender, EventArgs e)
        {
            // The list given to the second constructor takes precedence over the tree. `??`
            // replaces only null, so an empty list from the caller also shows the message below
            // and generates nothing.
            var employees = this.employees ?? SelectedEmployees;
            if (employees.Count == 0)
            {
                AppMsgBox.ShowInfo("No ha seleccionado ningún empleado para el informe");
                return;
            }

            try
            {
                // The wait cursor is set and pending messages are pumped before the report call,
                // so the cursor change is painted before the call starts. The finally block
                // restores the default cursor even if the report throws.
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                Application.DoEvents();
                GenerateReport(employees);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Sets Checked only on the top-level nodes of the tree view.
            foreach (TreeNode node in organizationTreeControl1.TreeView.Nodes)
            {
                // Marcamos el nodo
                node.Checked = true;
            }
        }
    }
}
