/*
 * Lists employees in a grid bound to a Model<Employee> and searches them in the background from
 * the filter fields above the grid. Fill turns the text boxes, the two combos and the inactive
 * flag into parameters and hands them to model.SearchAsync. The model's events then drive the
 * grid: ListChanged rebinds it, PositionChanged moves the selection and ItemChanged refreshes one
 * row. Double-click, Enter or "Editar" opens EmployeesDetailForm on a clone of the model. In
 * select-item mode, row clicks and a new employee saved with OK raise ItemSelected for the host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.SystemBase;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Módulo "Empleados" y "Ex empleados". El constructor no lanza la primera búsqueda:
    /// MainForm fija ShowOnlyInactiveUsers y después llama a Fill.
    /// </summary>
    [BrowseRight(typeof(Employee))]
    public class EmployeesListCtrl : UserControl, IDatabaseAppModule, IListControl<Employee>
    {
        #region Fields

        /// <summary>
        /// Windows key-down message id; ProcessCmdKey checks it so the shortcuts run only on
        /// key-down messages.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Base caption used for Text and the caption pane; Title swaps it for "Ex empleados" in
        /// inactive mode.
        /// </summary>
        private static string title = "Empleados";

        private Model<Employee> model;
        /// <summary>
        /// When true, row clicks and newly created employees are reported through ItemSelected.
        /// </summary>
        private bool selectItemMode;
        private bool showOnlyInactiveUsers;
        /// <summary>
        /// Re-runs Fill whenever the department or status combo changes value.
        /// </summary>
        private ControlValueChangeTracker changesTracker;

        private CaptionPane captionPane1;
        private GradientPanel gradientPanel1;
        private DataGridView grid;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonEdit;
        private ToolStripButton buttonDelete;
        private ToolStripButton buttonSearch;
        private ToolStripButton buttonClear;
        private TextBox txtName;
        private TextBox txtIdLocal;
        private NullableComboBox comboDepartment;
        private NullableComboBox comboEmployeeStatus;

        #endregion Fields

        #region Constructors

        public EmployeesListCtrl()
        {
            InitializeComponent();
            Init();
        }

        #endregion Constructors

        #region IListControl<Employee> Members

        public event EventHandler<EventArgs<Employee>> ItemSelected;
        public event EventHandler BackgroundWorkStarted;
        public event EventHandler BackgroundWorkCompleted;
        public event EventHandler ListChanged;

        public string Title
        {
            get { return showOnlyInactiveUsers ? "Ex empleados" : title; }
        }

        public bool SelectItemMode
        {
            get { return selectItemMode; }
            set { selectItemMode = value; }
        }

        public ToolStrip ToolStrip
        {
            get { return toolStrip1; }
        }

        public MenuStrip MenuStrip
        {
            get { return menuStrip1; }
        }

        public Employee Current
        {
            get
            {
                // Reads the first selected row's bound object; gives null when nothing is selected
                // or the object is not an Employee.
                if (grid.SelectedRows.Count > 0)
                    return grid.SelectedRows[0].DataBoundItem as Employee;
                return null;
            }
            set
            {
                // Compares every row's bound object by reference with the value; each match is
                // selected and scrolled to the top of the view.
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (row.DataBoundItem == value)
                    {
                        row.Selected = true;
                        grid.FirstDisplayedScrollingRowIndex = row.Index;
                    }
                }
            }
        }

        public EntityList<Employee> List
        {
            // The same list the grid is bound to, so changes made here show in the grid.
            get { return model.List; }
        }

        /// <summary>
        /// True en "Ex empleados": se buscan los empleados dados de baja (active = false).
        /// </summary>
        public bool ShowOnlyInactiveUsers
        {
            get { return showOnlyInactiveUsers; }
            set
            {
                showOnlyInactiveUsers = value;
                // Title is derived from the flag, so the caption must be refreshed whenever the
                // flag changes.
                captionPane1.Text = Title;
            }
        }

        public void Search(params object[] parameters)
        {
            try
            {
                // Exceptions thrown by this call are reported through ExceptionHandler instead of
                // reaching the button or key handler that started the search.
                model.SearchAsync(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        public void Fill()
        {
            // Builds the parameters from what the filter controls hold right now, so a search
            // always reflects the visible filters.
            Search(GetSearchParameters().ToObjectArray());
        }

        public ParameterCollection GetSearchParameters()
        {
            ParameterCollection parameters = new ParameterCollection();
            parameters.AddSearch("name", txtName.Text, true);
            parameters.AddSearch("idLocal", txtIdLocal.Text, typeof(Int32));
            parameters.AddSearch("department", comboDepartment.SelectedId, typeof(Int32));
            parameters.AddSearch("employeeStatus", comboEmployeeStatus.SelectedId, typeof(Int32));
            // Always added, so every search is restricted by activity: true lists current
            // employees, false lists the ones in "Ex empleados".
            parameters.Add("active", !showOnlyInactiveUsers);
            return parameters;
        }

        public void SetBussy(bool value)
        {
            // Maps true to BackgroundWorkStarted and false to BackgroundWorkCompleted so the host
            // can show that a search is running.
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        public void SetCurrentItemActive(bool value)
        {
            // Only the Delete button follows the active state of the current item; its shortcuts
            // go through this button too.
            buttonDelete.Enabled = value;
        }

        #endregion

        #region Methods

        private void Init()
        {
            // The model reads through EmployeesDb.Adapter, and its busy events are forwarded to
            // the host through SetBussy.
            model = new Model<Employee>(EmployeesDb.Adapter);
            model.BackgroundWorkStarted += delegate { SetBussy(true); };
            model.BackgroundWorkCompleted += delegate { SetBussy(false); };
            model.ListChanged += model_ListChanged;
            model.PositionChanged += model_PositionChanged;
            model.ItemChanged += model_ItemChanged;

            Text = title;
            menuStrip1.Visible = false;
            captionPane1.Text = title;

            EmployeesGridStyles.Apply(grid);
            // Initial binding; model_ListChanged binds again whenever the model reports a new
            // list.
            grid.DataSource = model.List;
            grid.CellClick += grid_CellClick;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.KeyDown += grid_KeyDown;

            // The combos are filled before the change tracker exists, so loading their data
            // sources cannot start a search.
            comboDepartment.DataSource = OrganizationsDb.Load();
            comboEmployeeStatus.DataSource = EmployeeStatusesDb.Load();

            txtName.KeyDown += TextBox_KeyDown;
            txtIdLocal.KeyDown += TextBox_KeyDown;
            // Combo changes search at once, while the text boxes search only on Enter or the
            // "Buscar" button.
            changesTracker = new ControlValueChangeTracker();
            changesTracker.Add(comboDepartment);
            changesTracker.Add(comboEmployeeStatus);
            changesTracker.ControlChanged += delegate { Fill(); };
        }

        private void model_ListChanged(object sender, EventArgs e)
        {
            // Rebinding picks up the list the model holds after a search, then the host is told
            // through ListChanged.
            grid.DataSource = model.List;
            EventUtil.Invoke(ListChanged, this);
        }

        private void model_PositionChanged(object sender, PositionChangedEventArgs<Employee> e)
        {
            // Passes both the new and the previous item so the grid selection follows the model's
            // position.
            GridUtil.SelectDataBoundItem(grid, e.NewItem, e.OldItem);
        }

        private void model_ItemChanged(object sender, EventArgs<Employee> e)
        {
            // Asks the list to report the edited item as changed so its bound row shows the new
            // values.
            model.List.ResetItem(e.Item);
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The model position follows every click, before the select-mode check, so plain
            // browsing also moves it.
            model.Position = e.RowIndex;
            if (selectItemMode && e.RowIndex >= 0 && ItemSelected != null)
            {
                // Header clicks (row index -1) and rows not bound to an Employee raise no
                // ItemSelected.
                Employee item = GridUtil.GetDataBountItem(grid, e.RowIndex) as Employee;
                if (item != null)
                    ItemSelected(this, new EventArgs<Employee>(item));
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row has index -1 and is ignored.
            if (e.RowIndex >= 0)
                ShowItem(GridUtil.GetDataBountItem(grid, e.RowIndex) as Employee);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The key is marked as handled, and Enter opens the selected employee just as a
                // double-click does.
                e.SuppressKeyPress = true;
                ShowItem(Current);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name or ID box starts the search with the current filters.
                e.SuppressKeyPress = true;
                Fill();
            }
        }

        private void ShowItem(Employee item)
        {
            // With nothing selected, "Editar" and Enter do nothing.
            if (item == null)
                return;
            try
            {
                // The detail form works on a clone of the model, and the using block disposes it
                // once the modal dialog closes.
                using (EmployeesDetailForm form = new EmployeesDetailForm(model.Clone()))
                {
                    form.Current = item;
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void NewItem()
        {
            try
            {
                using (EmployeesDetailForm form = new EmployeesDetailForm(model.Clone()))
                {
                    // The form starts on a blank employee; Current is read after the dialog closes
                    // but before the form is disposed.
                    form.New();
                    if (form.ShowDialog() == DialogResult.OK && selectItemMode && ItemSelected != null)
                        ItemSelected(this, new EventArgs<Employee>(form.Current));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// EmployeesDb.Delete borra en una transacción el empleado, sus movimientos y su calendario.
        /// </summary>
        private void DeleteSelectedItem()
        {
            try
            {
                // Works on the model's current item, not the grid selection. The row is removed
                // from the list last, so if the rights check or the delete throws, the employee
                // stays listed and the error is reported.
                Employee item = model.Current;
                if (item == null || AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                AppSecurity.AssertRights(BuiltInRight.Delete, typeof(Employee));
                EmployeesDb.Delete(item);
                model.List.Remove(item);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Resets the filter controls and searches again; the "active" flag still limits the
            // results.
            BindingUtil.ClearControls(gradientPanel1);
            Fill();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Delete or Ctrl+D delete and Ctrl+N creates a new employee. They go through
            // PerformClick, which does nothing on a disabled button, and they return true so the
            // key goes no further.
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Control | Keys.Delete:
                    case Keys.Control | Keys.D:
                        buttonDelete.PerformClick();
                        return true;
                    case Keys.Control | Keys.N:
                        buttonNew.PerformClick();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Builds the controls in code. The grid is added first and the menu last; WinForms docks
        /// from the last added control, so the menu, toolbar, caption and filter panel stack down
        /// from the top and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            gradientPanel1 = new GradientPanel();
            captionPane1 = new CaptionPane();
            menuStrip1 = new MenuStrip();
            toolStrip1 = new ToolStrip();
            txtName = new TextBox();
            txtIdLocal = new TextBox();
            comboDepartment = new NullableComboBox();
            comboEmployeeStatus = new NullableComboBox();

            buttonNew = new ToolStripButton("Nuevo", null, delegate { NewItem(); });
            buttonEdit = new ToolStripButton("Editar", null, delegate { ShowItem(Current); });
            buttonDelete = new ToolStripButton("Eliminar", null, delegate { DeleteSelectedItem(); });
            buttonSearch = new ToolStripButton("Buscar", null, delegate { Fill(); });
            buttonClear = new ToolStripButton("Borrar Filtros de Búsqueda (Ver todo)", null, buttonClear_Click);
            toolStrip1.Items.AddRange(new ToolStripItem[] { buttonNew, buttonEdit, buttonDelete, new ToolStripSeparator(), buttonSearch, buttonClear });

            captionPane1.AllowActive = false;
            captionPane1.Caption = "Búsqueda";
            captionPane1.Dock = DockStyle.Top;
            captionPane1.Font = new Font("Tahoma", 13F, FontStyle.Bold);
            captionPane1.Height = 26;

            comboDepartment.DisplayMember = "Description";
            comboDepartment.ValueMember = "Id";
            comboEmployeeStatus.DisplayMember = "Description";
            comboEmployeeStatus.ValueMember = "Id";

            gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            gradientPanel1.GradientColor = Color.FromArgb(215, 215, 229);
            gradientPanel1.Rotation = 90F;
            gradientPanel1.Dock = DockStyle.Top;
            gradientPanel1.Height = 66;
            ControlUtil.AddField(gradientPanel1, "Nombre", txtName, 10, 8, 200, 100);
            ControlUtil.AddField(gradientPanel1, "ID", txtIdLocal, 320, 8, 70, 100);
            ControlUtil.AddField(gradientPanel1, "Organización", comboDepartment, 10, 36, 200, 100);
            ControlUtil.AddField(gradientPanel1, "Situación laboral", comboEmployeeStatus, 320, 36, 160, 100);
            grid.Dock = DockStyle.Fill;

            Controls.Add(grid);
            Controls.Add(gradientPanel1);
            Controls.Add(captionPane1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Size = new Size(870, 400);
        }

        #endregion Methods
    }
}
