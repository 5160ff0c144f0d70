/*
 * Lists the clock movements that do not form a valid attendance in a chosen date range and opens
 * one of them for correction. Fill loads the employees filtered by the active flag and the name
 * box, builds each one's work period, and collects the enter and exit movements of every invalid
 * attendance day by day. It then rebinds the grid. Double-clicking a row or pressing Corregir
 * opens the selected movement in a modal detail form and then refills the list. SetBussy wraps the
 * load to show the wait cursor and raise the background-work events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Módulo "Marcajes Incorrectos": para un periodo y los empleados activos (o los que coinciden
    /// con el nombre), lista los movimientos que no forman una asistencia válida
    /// (WorkDay.InvalidAttendances) y los abre en MovementsDetailForm para corregirlos.
    /// </summary>
    [BrowseRight(typeof(Movement))]
    public class IncorrectAttendanceListCtrl : UserControl, IDatabaseAppModule
    {
        #region Fields

        private static string title = "Marcajes Incorrectos";

        /// <summary>
        /// Fill replaces this with a new list each time, so a caller holding an earlier List keeps
        /// the previous result.
        /// </summary>
        private List<Movement> list = new List<Movement>();

        private CaptionPane captionPane1;
        private GradientPanel gradientPanel1;
        private DataGridView grid;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton buttonEdit;
        private ToolStripButton buttonSearch;
        private DateTimePicker dateStart;
        private DateTimePicker dateEnd;
        private TextBox txtEmployeeName;

        #endregion Fields

        public IncorrectAttendanceListCtrl()
        {
            InitializeComponent();
            Text = title;
            captionPane1.Text = title;
            menuStrip1.Visible = false;
            MovementsGridStyles.Apply(grid);
            // RowIndex is -1 when the header is double-clicked, so that case is ignored. ShowItem
            // then works on the selected row.
            grid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) ShowItem(); };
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
            get { return menuStrip1; }
        }

        /// <summary>
        /// Fill calls this with true before loading and with false in its finally block, so the
        /// wait cursor is cleared even when loading throws.
        /// </summary>
        public void SetBussy(bool value)
        {
            UseWaitCursor = value;
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        public void SetCurrentItemActive(bool value)
        {
            buttonEdit.Enabled = value;
        }

        #endregion

        /// <summary>
        /// Movimientos sin pareja válida en el periodo, ordenados por empleado y hora.
        /// </summary>
        public List<Movement> List
        {
            get { return list; }
        }

        public void Fill()
        {
            try
            {
                SetBussy(true);
                list = new List<Movement>();
                // .Date drops the pickers' time part, so the period covers whole days from start
                // to end.
                DatePeriod period = new DatePeriod(dateStart.Value.Date, dateEnd.Value.Date);
                AddInvalidMovements(period);
                // Clearing the data source first makes the grid drop the old binding before it
                // binds the freshly built list.
                grid.DataSource = null;
                grid.DataSource = list;
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
            finally
            {
                SetBussy(false);
            }
        }

        /// <summary>
        /// For each matching employee, the work period over the range is built and every day's
        /// invalid attendances are flattened into list. An attendance with an enter at 08:00 and no
        /// exit adds only the enter movement. One with both movements adds two rows, enter first.
        /// </summary>
        private void AddInvalidMovements(DatePeriod period)
        {
            Data.ParameterCollection parameters = new Data.ParameterCollection();
            parameters.Add("active", true);
            parameters.AddSearch("name", txtEmployeeName.Text, true);
            foreach (Employee employee in EmployeesDb.Load(parameters.ToObjectArray()))
            {
                WorkPeriod workPeriod = WorkPeriodManager.GetEmployeePeriod(employee, period, true);
                foreach (Date date in workPeriod.Period)
                {
                    foreach (Attendance attendance in workPeriod[date].InvalidAttendances)
                    {
                        if (attendance.EnterMovement != null)
                            list.Add(attendance.EnterMovement);
                        if (attendance.ExitMovement != null)
                            list.Add(attendance.ExitMovement);
                    }
                }
            }
        }

        private void ShowItem()
        {
            if (grid.SelectedRows.Count == 0)
                return;
            // The as cast yields null when the bound row is not a Movement, and the form then
            // receives null as its current item.
            Movement movement = grid.SelectedRows[0].DataBoundItem as Movement;
            try
            {
                using (MovementsDetailForm form = new MovementsDetailForm())
                {
                    form.Current = movement;
                    form.ShowDialog();
                }
                // The list is refilled whatever the dialog result, so any correction made in the
                // form shows up.
                Fill();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Builds the controls in code, with the start picker set to seven days before today.
        /// Controls added later to the collection take their docked space first. As a result the
        /// menu strip, tool strip, caption and search panel stack from the top, and the grid fills
        /// what remains.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            gradientPanel1 = new GradientPanel();
            captionPane1 = new CaptionPane();
            menuStrip1 = new MenuStrip();
            toolStrip1 = new ToolStrip();
            dateStart = new DateTimePicker();
            dateEnd = new DateTimePicker();
            txtEmployeeName = new TextBox();
            dateStart.Value = DateTime.Today.AddDays(-7);

            buttonSearch = new ToolStripButton("Buscar", null, delegate { Fill(); });
            buttonEdit = new ToolStripButton("Corregir", null, delegate { ShowItem(); });
            toolStrip1.Items.AddRange(new ToolStripItem[] { buttonSearch, buttonEdit });

            captionPane1.AllowActive = false;
            captionPane1.Caption = "Búsqueda";
            captionPane1.Dock = DockStyle.Top;
            captionPane1.Font = new Font("Tahoma", 13F, FontStyle.Bold);
            captionPane1.Height = 26;

            gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            gradientPanel1.GradientColor = Color.FromArgb(215, 215, 229);
            gradientPanel1.Rotation = 90F;
            gradientPanel1.Dock = DockStyle.Top;
            gradientPanel1.Height = 68;
            ControlUtil.AddField(gradientPanel1, "Desde", dateStart, 10, 8, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Hasta", dateEnd, 340, 8, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Empleado", txtEmployeeName, 10, 36, 200, 100);
            grid.Dock = DockStyle.Fill;

            Controls.Add(grid);
            Controls.Add(gradientPanel1);
            Controls.Add(captionPane1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Size = new Size(870, 400);
        }
    }
}
