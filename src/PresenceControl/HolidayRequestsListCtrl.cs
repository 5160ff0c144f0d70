/*
 * List module for holiday requests with a filter panel above the grid: employee name, status,
 * earliest start date and latest end date. Pressing Enter in the name box, or changing any of the
 * other three filters, runs a new search with all four values. The model, grid and detail-form
 * flow are the same as in the other list modules. LoadStatuses also supplies the status options to
 * the detail form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Módulo "Solicitudes de Vacaciones": búsqueda, alta, edición y borrado de solicitudes de vacaciones.
    /// </summary>
    [BrowseRight(typeof(HolidayRequest))]
    public class HolidayRequestsListCtrl : UserControl, IDatabaseAppModule, IListControl<HolidayRequest>
    {
        #region Fields

        /// <summary>
        /// Win32 key-down message; ProcessCmdKey only handles shortcuts on this message.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private static string title = "Solicitudes de Vacaciones";

        private Model<HolidayRequest> model;
        private bool selectItemMode;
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
        private TextBox txtEmployeesName;
        private NullableComboBox comboStatusType;
        private NullableDateTimePicker dateStartDateMin;
        private NullableDateTimePicker dateEndDateMax;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The first Fill runs with empty filters, so it searches for all requests.
        /// </summary>
        public HolidayRequestsListCtrl()
        {
            InitializeComponent();
            Init();
            Fill();
        }

        #endregion Constructors

        #region IListControl<HolidayRequest> Members

        public event EventHandler<EventArgs<HolidayRequest>> ItemSelected;
        public event EventHandler BackgroundWorkStarted;
        public event EventHandler BackgroundWorkCompleted;
        public event EventHandler ListChanged;

        public string Title
        {
            get { return title; }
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

        /// <summary>
        /// The getter returns the first selected row's bound request, or null. The setter selects
        /// and scrolls to rows bound to that same instance and does nothing when none match.
        /// </summary>
        public HolidayRequest Current
        {
            get
            {
                if (grid.SelectedRows.Count > 0)
                    return grid.SelectedRows[0].DataBoundItem as HolidayRequest;
                return null;
            }
            set
            {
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

        public EntityList<HolidayRequest> List
        {
            get { return model.List; }
        }

        /// <summary>
        /// Starts the model's search; any exception thrown by the call goes to ExceptionHandler
        /// instead of reaching the caller.
        /// </summary>
        public void Search(params object[] parameters)
        {
            try
            {
                model.SearchAsync(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        public void Fill()
        {
            Search(GetSearchParameters().ToObjectArray());
        }

        /// <summary>
        /// Each filter is added with its name and, where given, its type: status as Int32, and the
        /// two dates as DateTime from the pickers' bindable values.
        /// </summary>
        public ParameterCollection GetSearchParameters()
        {
            ParameterCollection parameters = new ParameterCollection();
            parameters.AddSearch("EmployeesName", txtEmployeesName.Text);
            parameters.AddSearch("statusType", comboStatusType.SelectedId, typeof(Int32));
            parameters.AddSearch("startDateMin", dateStartDateMin.BindableValue, typeof(DateTime));
            parameters.AddSearch("endDateMax", dateEndDateMax.BindableValue, typeof(DateTime));
            return parameters;
        }

        /// <summary>
        /// true raises BackgroundWorkStarted and false raises BackgroundWorkCompleted.
        /// </summary>
        public void SetBussy(bool value)
        {
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        /// <summary>
        /// Also blocks the delete shortcuts, because PerformClick does nothing on a disabled
        /// button.
        /// </summary>
        public void SetCurrentItemActive(bool value)
        {
            buttonDelete.Enabled = value;
        }

        #endregion

        #region Methods

        private void Init()
        {
            model = new Model<HolidayRequest>(HolidayRequestsDb.Adapter);
            model.BackgroundWorkStarted += delegate { SetBussy(true); };
            model.BackgroundWorkCompleted += delegate { SetBussy(false); };
            model.ListChanged += model_ListChanged;
            model.PositionChanged += model_PositionChanged;
            model.ItemChanged += model_ItemChanged;

            Text = title;
            menuStrip1.Visible = false;
            captionPane1.Text = title;

            // The columns must exist before DataSource is set, because auto-generation is off and
            // columns bind by property name.
            HolidayRequestsGridStyles.Apply(grid);
            grid.DataSource = model.List;
            grid.CellClick += grid_CellClick;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.KeyDown += grid_KeyDown;

            changesTracker = new ControlValueChangeTracker();
            // The name box searches only on Enter, while the tracked combo and date pickers search
            // on every change.
            txtEmployeesName.KeyDown += TextBox_KeyDown;
            comboStatusType.DataSource = LoadStatuses();
            changesTracker.Add(comboStatusType);
            changesTracker.Add(dateStartDateMin);
            changesTracker.Add(dateEndDateMax);
            changesTracker.ControlChanged += delegate { Fill(); };
        }

        /// <summary>
        /// Points the grid at the model's current List instance, then raises this control's
        /// ListChanged.
        /// </summary>
        private void model_ListChanged(object sender, EventArgs e)
        {
            grid.DataSource = model.List;
            EventUtil.Invoke(ListChanged, this);
        }

        /// <summary>
        /// Keeps the grid selection in step with the model's position.
        /// </summary>
        private void model_PositionChanged(object sender, PositionChangedEventArgs<HolidayRequest> e)
        {
            GridUtil.SelectDataBoundItem(grid, e.NewItem, e.OldItem);
        }

        /// <summary>
        /// Asks the list to reset the changed request so the grid shows updated values.
        /// </summary>
        private void model_ItemChanged(object sender, EventArgs<HolidayRequest> e)
        {
            model.List.ResetItem(e.Item);
        }

        /// <summary>
        /// Position follows every click, including the header's -1; ItemSelected fires only for
        /// real rows in selection mode with a subscriber.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            model.Position = e.RowIndex;
            if (selectItemMode && e.RowIndex >= 0 && ItemSelected != null)
            {
                HolidayRequest item = GridUtil.GetDataBountItem(grid, e.RowIndex) as HolidayRequest;
                if (item != null)
                    ItemSelected(this, new EventArgs<HolidayRequest>(item));
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                ShowItem(GridUtil.GetDataBountItem(grid, e.RowIndex) as HolidayRequest);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key keeps the grid from moving to the next row before the detail
                // form opens.
                e.SuppressKeyPress = true;
                ShowItem(Current);
            }
        }

        /// <summary>
        /// Enter runs the search and is suppressed so the text box does not act on it.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Fill();
            }
        }

        /// <summary>
        /// Opens the modal detail form on a clone of the model; the using block disposes the form,
        /// which removes its model subscription. A null item opens nothing.
        /// </summary>
        private void ShowItem(HolidayRequest item)
        {
            if (item == null)
                return;
            try
            {
                using (HolidayRequestsDetailForm form = new HolidayRequestsDetailForm(model.Clone()))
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

        /// <summary>
        /// The new request is reported through ItemSelected only when the form closes with OK, in
        /// selection mode, with a subscriber.
        /// </summary>
        private void NewItem()
        {
            try
            {
                using (HolidayRequestsDetailForm form = new HolidayRequestsDetailForm(model.Clone()))
                {
                    form.New();
                    if (form.ShowDialog() == DialogResult.OK && selectItemMode && ItemSelected != null)
                        ItemSelected(this, new EventArgs<HolidayRequest>(form.Current));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Deletes model.Current, which grid clicks keep aligned with the selected row, and only
        /// after a Yes answer to the confirmation.
        /// </summary>
        private void DeleteSelectedItem()
        {
            try
            {
                HolidayRequest item = model.Current;
                if (item == null)
                    return;
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                model.Delete(item);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Empties the four filter controls on the panel and searches again with no filters.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            BindingUtil.ClearControls(gradientPanel1);
            Fill();
        }

        /// <summary>
        /// Ctrl+Delete and Ctrl+D both trigger delete, and Ctrl+N triggers new; any other key goes
        /// to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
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
        /// Los estados de solicitud (tabla HolidayRequestsStatus), para los combos de estado.
        /// </summary>
        internal static EntityList<HolidayRequestStatus> LoadStatuses()
        {
            // Runs a synchronous query on every call and returns statuses ordered by id, one
            // HolidayRequestStatus for each row read. With an empty table the list is empty.
            EntityList<HolidayRequestStatus> list = new EntityList<HolidayRequestStatus>();
            using (System.Data.IDataReader reader = AppPersistence.DbProvider.ExecuteReader("SELECT id, description FROM HolidayRequestsStatus ORDER BY id"))
            {
                while (reader.Read())
                    list.Add(new HolidayRequestStatus(reader));
            }
            return list;
        }

        private void InitializeComponent()
        {
            grid = new DataGridView();
            gradientPanel1 = new GradientPanel();
            captionPane1 = new CaptionPane();
            menuStrip1 = new MenuStrip();
            toolStrip1 = new ToolStrip();
            txtEmployeesName = new TextBox();
            comboStatusType = new NullableComboBox();
            comboStatusType.DisplayMember = "Description";
            comboStatusType.ValueMember = "Id";
            dateStartDateMin = new NullableDateTimePicker();
            dateEndDateMax = new NullableDateTimePicker();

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

            gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            gradientPanel1.GradientColor = Color.FromArgb(215, 215, 229);
            gradientPanel1.Rotation = 90F;
            gradientPanel1.Dock = DockStyle.Top;
            gradientPanel1.Height = 68;
            ControlUtil.AddField(gradientPanel1, "Empleado", txtEmployeesName, 10, 8, 200, 100);
            ControlUtil.AddField(gradientPanel1, "Estado", comboStatusType, 340, 8, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Inicio desde", dateStartDateMin, 10, 36, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Fin hasta", dateEndDateMax, 340, 36, 150, 100);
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
