/*
 * Hosts the searchable movements list. A Model<Movement> over MovementsDb.Adapter holds the list
 * bound to the grid, and its events keep the grid's rows and selection in step. The filter
 * controls feed GetSearchParameters, whose values go to Fill and Search and then to the model's
 * SearchAsync. Combo and date filters rerun the search as soon as they change, while the name box
 * does so on Enter. Opening or creating an item shows MovementsDetailForm over model.Clone(). In
 * selection mode, a clicked row or a newly saved movement is handed to the host through
 * ItemSelected.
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
    /// Módulo "Movimientos": búsqueda, alta, edición y borrado de movimientos de los empleados.
    /// </summary>
    [BrowseRight(typeof(Movement))]
    public class MovementsListCtrl : UserControl, IDatabaseAppModule, IListControl<Movement>
    {
        #region Fields

        /// <summary>
        /// Windows message code for a key press, checked in ProcessCmdKey so that the shortcuts act
        /// only on key-down messages.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private static string title = "Movimientos";

        /// <summary>
        /// Owns the movement list bound to the grid, plus the current position; deletes go through
        /// it.
        /// </summary>
        private Model<Movement> model;
        /// <summary>
        /// When true, a row click or a saved new item raises ItemSelected instead of only browsing.
        /// </summary>
        private bool selectItemMode;
        /// <summary>
        /// Watches the combo and date filters and reruns the search when any of them changes.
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
        private TextBox txtEmployeeName;
        private NullableComboBox comboMovementType;
        private NullableDateTimePicker dateInsertDateMin;
        private NullableDateTimePicker dateInsertDateMax;
        private NullableComboBox comboCaptureMethod;
        private NullableComboBox comboIncidenceType;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The order matters: the controls must exist before Init wires them and loads the combos,
        /// and Fill then runs the first search with every filter empty.
        /// </summary>
        public MovementsListCtrl()
        {
            InitializeComponent();
            Init();
            Fill();
        }

        #endregion Constructors

        #region IListControl<Movement> Members

        public event EventHandler<EventArgs<Movement>> ItemSelected;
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
        /// MultiSelect is off, so there is at most one selected row and the first one is the
        /// current item.
        /// </summary>
        public Movement Current
        {
            get
            {
                if (grid.SelectedRows.Count > 0)
                    return grid.SelectedRows[0].DataBoundItem as Movement;
                return null;
            }
            set
            {
                // Rows are matched by reference. If no row holds the value, nothing is selected,
                // and the earlier selection stays.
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

        public EntityList<Movement> List
        {
            get { return model.List; }
        }

        /// <summary>
        /// An exception raised while starting the search goes to ExceptionHandler instead of
        /// reaching the event handler that called this.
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
        /// Reads the current state of each filter control, so the result reflects whatever the user
        /// has entered at the moment of the call.
        /// </summary>
        public ParameterCollection GetSearchParameters()
        {
            ParameterCollection parameters = new ParameterCollection();
            parameters.AddSearch("employeeName", txtEmployeeName.Text, true);
            parameters.AddSearch("movementType", comboMovementType.SelectedId, typeof(Int32));
            parameters.AddSearch("insertDateMin", dateInsertDateMin.BindableValue, typeof(DateTime));
            parameters.AddSearch("insertDateMax", dateInsertDateMax.BindableValue, typeof(DateTime));
            parameters.AddSearch("captureMethod", comboCaptureMethod.SelectedId, typeof(Int32));
            parameters.AddSearch("incidenceType", comboIncidenceType.SelectedId, typeof(Int32));
            return parameters;
        }

        /// <summary>
        /// Only raises the host's start or end event; unlike the organization module, it does not
        /// change the cursor.
        /// </summary>
        public void SetBussy(bool value)
        {
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        /// <summary>
        /// Only the delete button depends on there being an active item.
        /// </summary>
        public void SetCurrentItemActive(bool value)
        {
            buttonDelete.Enabled = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Styles are applied before DataSource is set because, with auto-generation off, only the
        /// columns added there show the bound list.
        /// </summary>
        private void Init()
        {
            model = new Model<Movement>(MovementsDb.Adapter);
            model.BackgroundWorkStarted += delegate { SetBussy(true); };
            model.BackgroundWorkCompleted += delegate { SetBussy(false); };
            model.ListChanged += model_ListChanged;
            model.PositionChanged += model_PositionChanged;
            model.ItemChanged += model_ItemChanged;

            Text = title;
            menuStrip1.Visible = false;
            captionPane1.Text = title;

            MovementsGridStyles.Apply(grid);
            grid.DataSource = model.List;
            grid.CellClick += grid_CellClick;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.KeyDown += grid_KeyDown;

            changesTracker = new ControlValueChangeTracker();
            // The name box is not tracked, so typing does not search on every keystroke; Enter
            // runs the search instead.
            txtEmployeeName.KeyDown += TextBox_KeyDown;
            comboMovementType.DataSource = MovementTypesDb.Load();
            changesTracker.Add(comboMovementType);
            changesTracker.Add(dateInsertDateMin);
            changesTracker.Add(dateInsertDateMax);
            comboCaptureMethod.DataSource = CaptureMethodsDb.Load();
            changesTracker.Add(comboCaptureMethod);
            comboIncidenceType.DataSource = IncidenceTypesDb.Load();
            changesTracker.Add(comboIncidenceType);
            // Subscribed only after every filter is registered and its data source loaded, so
            // setup does not start searches; afterwards each tracked change calls Fill.
            changesTracker.ControlChanged += delegate { Fill(); };
        }

        /// <summary>
        /// Rebinding makes the grid show whatever list model.List returns after a search, and the
        /// host then hears ListChanged.
        /// </summary>
        private void model_ListChanged(object sender, EventArgs e)
        {
            grid.DataSource = model.List;
            EventUtil.Invoke(ListChanged, this);
        }

        /// <summary>
        /// Moves the grid's selection from the old item to the new one, so the grid follows the
        /// model's position.
        /// </summary>
        private void model_PositionChanged(object sender, PositionChangedEventArgs<Movement> e)
        {
            GridUtil.SelectDataBoundItem(grid, e.NewItem, e.OldItem);
        }

        /// <summary>
        /// Makes the grid redraw that item's row after it changes.
        /// </summary>
        private void model_ItemChanged(object sender, EventArgs<Movement> e)
        {
            model.List.ResetItem(e.Item);
        }

        /// <summary>
        /// The model position follows each click. In selection mode, header clicks (row index -1)
        /// and rows without a Movement raise nothing.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            model.Position = e.RowIndex;
            if (selectItemMode && e.RowIndex >= 0 && ItemSelected != null)
            {
                Movement item = GridUtil.GetDataBountItem(grid, e.RowIndex) as Movement;
                if (item != null)
                    ItemSelected(this, new EventArgs<Movement>(item));
            }
        }

        /// <summary>
        /// A row index of -1 is a header double-click and is ignored.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                ShowItem(GridUtil.GetDataBountItem(grid, e.RowIndex) as Movement);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Without this, the grid would handle Enter itself and move the selection to the
                // next row before the item opened.
                e.SuppressKeyPress = true;
                ShowItem(Current);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key stops the single-line text box from beeping on Enter.
                e.SuppressKeyPress = true;
                Fill();
            }
        }

        /// <summary>
        /// The detail form works on a model from model.Clone() and is disposed when it closes,
        /// whatever the dialog result.
        /// </summary>
        private void ShowItem(Movement item)
        {
            if (item == null)
                return;
            try
            {
                using (MovementsDetailForm form = new MovementsDetailForm(model.Clone()))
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
        /// Only an OK result in selection mode returns the new movement to the caller; otherwise
        /// the form is simply closed.
        /// </summary>
        private void NewItem()
        {
            try
            {
                using (MovementsDetailForm form = new MovementsDetailForm(model.Clone()))
                {
                    form.New();
                    if (form.ShowDialog() == DialogResult.OK && selectItemMode && ItemSelected != null)
                        ItemSelected(this, new EventArgs<Movement>(form.Current));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Uses the model's current item, which clicks keep in step with the grid. Any answer other
        /// than Yes leaves the item in place.
        /// </summary>
        private void DeleteSelectedItem()
        {
            try
            {
                Movement item = model.Current;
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
        /// Empties every filter control on the search panel and then lists all movements.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            BindingUtil.ClearControls(gradientPanel1);
            Fill();
        }

        /// <summary>
        /// Handled at the control level, so the shortcuts work whichever child has focus. Going
        /// through PerformClick keeps them tied to the buttons' enabled state, and returning true
        /// stops the key from reaching the focused control.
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
        /// Controls are added in reverse docking order. The grid goes first so that its Fill dock
        /// takes the space left once the menu, tool strip, caption and filter panel have docked at
        /// the top.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            gradientPanel1 = new GradientPanel();
            captionPane1 = new CaptionPane();
            menuStrip1 = new MenuStrip();
            toolStrip1 = new ToolStrip();
            txtEmployeeName = new TextBox();
            comboMovementType = new NullableComboBox();
            comboMovementType.DisplayMember = "Description";
            comboMovementType.ValueMember = "Id";
            dateInsertDateMin = new NullableDateTimePicker();
            dateInsertDateMax = new NullableDateTimePicker();
            dateInsertDateMin.TimeMode = EditorTimeMode.Min;
            dateInsertDateMax.TimeMode = EditorTimeMode.Max;
            comboCaptureMethod = new NullableComboBox();
            comboCaptureMethod.DisplayMember = "Description";
            comboCaptureMethod.ValueMember = "Id";
            comboIncidenceType = new NullableComboBox();
            comboIncidenceType.DisplayMember = "Description";
            comboIncidenceType.ValueMember = "Id";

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
            gradientPanel1.Height = 96;
            ControlUtil.AddField(gradientPanel1, "Empleado", txtEmployeeName, 10, 8, 200, 100);
            ControlUtil.AddField(gradientPanel1, "Tipo", comboMovementType, 340, 8, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Desde", dateInsertDateMin, 10, 36, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Hasta", dateInsertDateMax, 340, 36, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Captura", comboCaptureMethod, 10, 64, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Incidencia", comboIncidenceType, 340, 64, 150, 100);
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
