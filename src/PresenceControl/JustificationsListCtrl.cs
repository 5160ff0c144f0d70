/*
 * Shows justified absences in a grid and lets the user filter, create, edit and delete them, plus
 * a small selector for justification types. The constructor builds the controls, wires a
 * Model<Justification> to the grid and runs a first search. Searches start on the model
 * asynchronously; when the model's list changes, the grid is rebound to it and ListChanged is
 * relayed to the host. Changing the type combo or either date picker re-runs the search through a
 * change tracker, while the name box searches only on Enter or the Search button. Edit and New
 * open a detail dialog on a clone of the model, and in select-item mode a click or a newly saved
 * item raises ItemSelected.
 */
namespace Sellario.PresenceControl
{
    using Data;
    using DatabaseApp;
    using DatabaseApp.WinForms;
    using WinForms;
    using WinForms.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The grid is bound to the model's list, so Current and List always reflect what the latest
    /// search loaded, and Title is shared by every instance.
    /// </summary>
    [BrowseRight(typeof (Justification))]
    public class JustificationsListCtrl : UserControl, IDatabaseAppModule, IListControl<Justification>, IListControl
    {
        // Eventos
        public event EventHandler<EventArgs<Justification>> ItemSelected;
        /// <summary>
        /// Raised through SetBussy when the model reports that background work has started.
        /// </summary>
        public event EventHandler BackgroundWorkStarted;
        /// <summary>
        /// Raised through SetBussy when the model reports that background work has finished.
        /// </summary>
        public event EventHandler BackgroundWorkCompleted;
        /// <summary>
        /// Raised after the grid has been rebound to the model's current list.
        /// </summary>
        public event EventHandler ListChanged;

        // Campos
        private IContainer components;
        private Label labelEmployeeName;
        private Label labelIncidenceType;
        private Label labelStartDateMin;
        private Label labelStartDateMax;
        private CaptionPane captionPane1;
        private DataGridView grid;
        private ToolStripMenuItem nuevoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem eliminarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private NullableComboBox comboIncidenceType;
        private GradientPanel gradientPanel1;
        private ToolStripPanel toolStripPanel1;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonEdit;
        private ToolStripButton buttonDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton buttonSearch;
        private ToolStripButton buttonClear;
        private NullableDateTimePicker dateTimeStartDateMin;
        private NullableDateTimePicker dateTimeEndDateMax;
        private TextBox txtEmployeeName;
        private PictureBox pictureBoxSearchIcon;
        /// <summary>
        /// Win32 key-down message id; ProcessCmdKey handles its shortcuts only for this message and
        /// passes every other message to the base class.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Holds the list, the current position and performs searches and deletes; it must exist
        /// before InitUI binds the grid to its list.
        /// </summary>
        private Model<Justification> model;
        /// <summary>
        /// When true, a single click on a row raises ItemSelected and the cursor turns into a hand
        /// over cells.
        /// </summary>
        private bool selectItemMode;
        /// <summary>
        /// True only until GetSearchParameters first runs, which sends a default date window
        /// instead of the pickers' values and then clears it.
        /// </summary>
        private bool firstTimeFill = true;
        /// <summary>
        /// Watches the filter controls and triggers a new search whenever one of them changes
        /// value.
        /// </summary>
        private ControlValueChangeTracker changesTracker;
        private static string title = "Ausencias Justificadas";

        // Constructores
        public JustificationsListCtrl()
        {
            // Order matters: Init needs the controls that InitializeComponent creates, and Fill
            // needs the model created in Init, so the control searches as soon as it is built.
            this.InitializeComponent();
            this.Init();
            this.Fill();
        }

        // Libera los recursos
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Inicializa los componentes de la aplicación
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JustificationsListCtrl));
            this.labelIncidenceType = new System.Windows.Forms.Label();
            this.labelEmployeeName = new System.Windows.Forms.Label();
            this.txtEmployeeName = new System.Windows.Forms.TextBox();
            this.labelStartDateMin = new System.Windows.Forms.Label();
            this.dateTimeStartDateMin = new Sellario.WinForms.NullableDateTimePicker();
            this.labelStartDateMax = new System.Windows.Forms.Label();
            this.grid = new System.Windows.Forms.DataGridView();
            this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
            this.pictureBoxSearchIcon = new System.Windows.Forms.PictureBox();
            this.comboIncidenceType = new Sellario.DatabaseApp.WinForms.NullableComboBox();
            this.dateTimeEndDateMax = new Sellario.WinForms.NullableDateTimePicker();
            this.captionPane1 = new Sellario.WinForms.Controls.CaptionPane();
            this.nuevoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.eliminarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonNew = new System.Windows.Forms.ToolStripButton();
            this.buttonEdit = new System.Windows.Forms.ToolStripButton();
            this.buttonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSearch = new System.Windows.Forms.ToolStripButton();
            this.buttonClear = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).BeginInit();
            this.toolStripPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelIncidenceType
            // 
            this.labelIncidenceType.AutoSize = true;
            this.labelIncidenceType.BackColor = System.Drawing.Color.Transparent;
            this.labelIncidenceType.Location = new System.Drawing.Point(91, 38);
            this.labelIncidenceType.Name = "labelIncidenceType";
            this.labelIncidenceType.Size = new System.Drawing.Size(90, 13);
            this.labelIncidenceType.TabIndex = 60;
            this.labelIncidenceType.Text = "Tipo de Ausencia";
            // 
            // labelEmployeeName
            // 
            this.labelEmployeeName.AutoSize = true;
            this.labelEmployeeName.BackColor = System.Drawing.Color.Transparent;
            this.labelEmployeeName.Location = new System.Drawing.Point(91, 12);
            this.labelEmployeeName.Name = "labelEmployeeName";
            this.labelEmployeeName.Size = new System.Drawing.Size(54, 13);
            this.labelEmployeeName.TabIndex = 61;
            this.labelEmployeeName.Text = "Empleado";
            // 
            // txtEmployeeName
            // 
            this.txtEmployeeName.Location = new System.Drawing.Point(187, 9);
            this.txtEmployeeName.MaxLength = 50;
            this.txtEmployeeName.Name = "txtEmployeeName";
            this.txtEmployeeName.Size = new System.Drawing.Size(261, 20);
            this.txtEmployeeName.TabIndex = 2;
            // 
            // labelStartDateMin
            // 
            this.labelStartDateMin.AutoSize = true;
            this.labelStartDateMin.BackColor = System.Drawing.Color.Transparent;
            this.labelStartDateMin.Location = new System.Drawing.Point(91, 66);
            this.labelStartDateMin.Name = "labelStartDateMin";
            this.labelStartDateMin.Size = new System.Drawing.Size(64, 13);
            this.labelStartDateMin.TabIndex = 64;
            this.labelStartDateMin.Text = "Fecha entre";
            // 
            // dateTimeStartDateMin
            // 
            this.dateTimeStartDateMin.Location = new System.Drawing.Point(187, 62);
            this.dateTimeStartDateMin.Name = "dateTimeStartDateMin";
            this.dateTimeStartDateMin.Size = new System.Drawing.Size(200, 20);
            this.dateTimeStartDateMin.TabIndex = 5;
            this.dateTimeStartDateMin.TimeMode = Sellario.WinForms.EditorTimeMode.Min;
            // 
            // labelStartDateMax
            // 
            this.labelStartDateMax.AutoSize = true;
            this.labelStartDateMax.BackColor = System.Drawing.Color.Transparent;
            this.labelStartDateMax.Location = new System.Drawing.Point(393, 66);
            this.labelStartDateMax.Name = "labelStartDateMax";
            this.labelStartDateMax.Size = new System.Drawing.Size(12, 13);
            this.labelStartDateMax.TabIndex = 65;
            this.labelStartDateMax.Text = "y";
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 165);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(870, 318);
            this.grid.TabIndex = 3;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 245);
            this.gradientPanel1.Controls.Add(this.pictureBoxSearchIcon);
            this.gradientPanel1.Controls.Add(this.labelIncidenceType);
            this.gradientPanel1.Controls.Add(this.comboIncidenceType);
            this.gradientPanel1.Controls.Add(this.labelEmployeeName);
            this.gradientPanel1.Controls.Add(this.txtEmployeeName);
            this.gradientPanel1.Controls.Add(this.dateTimeEndDateMax);
            this.gradientPanel1.Controls.Add(this.labelStartDateMin);
            this.gradientPanel1.Controls.Add(this.dateTimeStartDateMin);
            this.gradientPanel1.Controls.Add(this.labelStartDateMax);
            this.gradientPanel1.Dock = DockStyle.Top;
            this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(215, 215, 229);
            this.gradientPanel1.Location = new System.Drawing.Point(0, 75);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 90F;
            this.gradientPanel1.Size = new System.Drawing.Size(870, 90);
            this.gradientPanel1.TabIndex = 56;
            // 
            // pictureBoxSearchIcon
            // 
            this.pictureBoxSearchIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSearchIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSearchIcon.Image")));
            this.pictureBoxSearchIcon.Location = new System.Drawing.Point(11, 7);
            this.pictureBoxSearchIcon.Name = "pictureBoxSearchIcon";
            this.pictureBoxSearchIcon.Size = new System.Drawing.Size(72, 72);
            this.pictureBoxSearchIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSearchIcon.TabIndex = 68;
            this.pictureBoxSearchIcon.TabStop = false;
            // 
            // comboIncidenceType
            // 
            this.comboIncidenceType.DisplayMember = "Description";
            this.comboIncidenceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboIncidenceType.FirstItemNull = true;
            this.comboIncidenceType.Location = new System.Drawing.Point(187, 35);
            this.comboIncidenceType.MaxLength = 10;
            this.comboIncidenceType.Name = "comboIncidenceType";
            this.comboIncidenceType.SelectedId = null;
            this.comboIncidenceType.SelectedTag = null;
            this.comboIncidenceType.Size = new System.Drawing.Size(261, 21);
            this.comboIncidenceType.TabIndex = 0;
            this.comboIncidenceType.ValueMember = "Id";
            // 
            // dateTimeEndDateMax
            // 
            this.dateTimeEndDateMax.Location = new System.Drawing.Point(411, 62);
            this.dateTimeEndDateMax.Name = "dateTimeEndDateMax";
            this.dateTimeEndDateMax.Size = new System.Drawing.Size(200, 20);
            this.dateTimeEndDateMax.TabIndex = 4;
            this.dateTimeEndDateMax.TimeMode = Sellario.WinForms.EditorTimeMode.Max;
            // 
            // captionPane1
            // 
            this.captionPane1.AllowActive = false;
            this.captionPane1.AntiAlias = false;
            this.captionPane1.Caption = "Búsqueda";
            this.captionPane1.Dock = DockStyle.Top;
            this.captionPane1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
            this.captionPane1.Image = null;
            this.captionPane1.InactiveGradientHighColor = System.Drawing.Color.FromArgb(168, 167, 191);
            this.captionPane1.InactiveGradientLowColor = System.Drawing.Color.FromArgb(112, 111, 145);
            this.captionPane1.Location = new System.Drawing.Point(0, 49);
            this.captionPane1.Name = "captionPane1";
            this.captionPane1.Size = new System.Drawing.Size(870, 26);
            this.captionPane1.TabIndex = 53;
            // 
            // nuevoToolStripMenuItem
            // 
            this.nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
            this.nuevoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.nuevoToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.nuevoToolStripMenuItem.Text = "Nuevo";
            this.nuevoToolStripMenuItem.Click += new System.EventHandler(this.nuevoToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
            // 
            // eliminarToolStripMenuItem
            // 
            this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
            this.eliminarToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.eliminarToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.eliminarToolStripMenuItem.Text = "Eliminar";
            this.eliminarToolStripMenuItem.Click += new System.EventHandler(this.eliminarToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripPanel1
            // 
            this.toolStripPanel1.Controls.Add(this.menuStrip1);
            this.toolStripPanel1.Controls.Add(this.toolStrip1);
            this.toolStripPanel1.Dock = DockStyle.Top;
            this.toolStripPanel1.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel1.Name = "toolStripPanel1";
            this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanel1.Size = new System.Drawing.Size(870, 49);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(870, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.buttonNew,
            this.buttonEdit,
            this.buttonDelete,
            this.toolStripSeparator1,
            this.buttonSearch,
            this.buttonClear});
            this.toolStrip1.Location = new System.Drawing.Point(5, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(313, 25);
            this.toolStrip1.TabIndex = 2;
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(58, 22);
            this.buttonNew.Text = "Nuevo";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(55, 22);
            this.buttonEdit.Text = "Editar";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(63, 22);
            this.buttonDelete.Text = "Eliminar";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(59, 22);
            this.buttonSearch.Text = "Buscar";
            this.buttonSearch.Click += new System.EventHandler(this.toolStripButtonSearch_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
            this.buttonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(60, 22);
            this.buttonClear.Text = "Borrar Filtros de Búsqueda (Ver todo)";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // JustificationsListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.captionPane1);
            this.Controls.Add(this.toolStripPanel1);
            this.Name = "JustificationsListCtrl";
            this.Size = new System.Drawing.Size(870, 483);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).EndInit();
            this.toolStripPanel1.ResumeLayout(false);
            this.toolStripPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Propiedades
        public string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Read by the click, mouse-enter and new-item handlers each time they run, so a change
        /// affects later clicks only.
        /// </summary>
        public bool SelectItemMode
        {
            get { return this.selectItemMode; }
            set { this.selectItemMode = value; }
        }

        /// <summary>
        /// Exposed so the host can show the toolbar; the menu strip returned below is hidden in
        /// InitUI.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { return this.toolStrip1; }
        }

        public MenuStrip MenuStrip
        {
            get { return this.menuStrip1; }
        }

        public Justification Current
        {
            get
            {
                // Returns null when no row is selected or when the bound item is not a
                // Justification; with several rows selected only the first in SelectedRows counts.
                if (this.grid.SelectedRows.Count > 0) return this.grid.SelectedRows[0].DataBoundItem as Justification;
                else return null;
            }
            set
            {
                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    // Matching is by reference, so only the very instance bound in the grid is
                    // found; with no match the selection and scroll position are left as they
                    // were.
                    if (row.DataBoundItem == value)
                    {
                        row.Selected = true;
                        this.grid.FirstDisplayedScrollingRowIndex = row.Index;
                    }
                }
            }
        }

        public EntityList<Justification> List
        {
            // The model's list; it is the same object the grid is bound to after every list
            // change.
            get { return this.model.List; }
        }

        // Inicializa el control
        private void Init()
        {
            // InitModel must run before InitUI, which assigns model.List as the grid's data source
            // and subscribes to grid events.
            this.InitModel();
            this.InitUI();
            this.InitChangesTracker();
            this.InitSearchShorcutKeys();
            this.InitEntitySelectorManagers();
            this.comboIncidenceType.DataSource = JustificationTypesDb.Load();
        }

        // Inicializa el modelo
        protected virtual void InitModel()
        {
            // Handlers subscribed here stay attached for the life of the control; they drive the
            // grid refresh, selection sync and busy notifications.
            this.model = new Model<Justification>(JustificationsDb.Adapter);
            this.model.BackgroundWorkStarted += this.ModelBackgroundWorkStarted;
            this.model.BackgroundWorkCompleted += this.ModelBackgroundWorkCompleted;
            this.model.ListChanged += this.OnListChanged;
            this.model.PositionChanged += this.model_PositionChanged;
            this.model.ItemChanged += this.model_ItemChanged;
        }

        // Inicializa los atajos del teclado de búsqueda
        private void InitSearchShorcutKeys()
        {
            // Only the employee-name box searches on Enter; the other filters search automatically
            // through the change tracker.
            this.txtEmployeeName.KeyDown += this.TextBox_KeyDown;
        }

        //Función que recoge los parámetros de búsqueda
        public ParameterCollection GetSearchParameters()
        {
            ParameterCollection parameters = new ParameterCollection();
            parameters.AddSearch("justificationType", this.comboIncidenceType.SelectedId, typeof(Int32));
            parameters.AddSearch("employeeName", this.txtEmployeeName.Text, true);
            // Si es la primera vez que se busca, se muestran las ausencias desde hace un mes hasta dentro de un mes
            if (this.firstTimeFill)
            {
                // Example: on the first call the window runs from one month before now to one
                // month after, and AddMonths clamps to month end, so a call on 31 March starts on
                // the last day of February. The pickers are ignored on this call.
                parameters.Add("startDateMin", DateTime.Now.AddMonths(-1));
                parameters.Add("endDateMax", DateTime.Now.AddMonths(1));
                // Makes the default window a one-time rule; the constructor's Fill normally
                // consumes it.
                this.firstTimeFill = false;
            }
            else
            {
                // Dates are sent only when both pickers hold a value; filling just one of them
                // results in no date filter at all.
                if (this.dateTimeStartDateMin.Value != null && this.dateTimeEndDateMax.Value != null)
                {
                    parameters.AddSearch("startDateMin", this.dateTimeStartDateMin.BindableValue, typeof(DateTime));
                    parameters.AddSearch("endDateMax", this.dateTimeEndDateMax.BindableValue, typeof(DateTime));
                }
            }
            // Se muestran solo las ausencias que sean de empleados activos
            parameters.Add("EmployeeActive", true);
            return parameters;
        }

        // Inicializa los gestores de selección de entidades del formulario
        private void InitEntitySelectorManagers()
        {
           
        }

        // Inicializa la interface grafica 
        private void InitUI()
        {
            this.Text = title;
            this.menuStrip1.Visible = false;
            this.captionPane1.Text = title;
            // Styles are applied before the data source is assigned, and the grid's handlers are
            // attached once here.
            JustificationsGridStyles.Apply(this.grid);
            this.grid.DataSource = this.model.List;
            this.grid.CellClick += this.grid_CellClick;
            this.grid.CellDoubleClick += this.grid_CellDoubleClick;
            this.grid.KeyDown += this.grid_KeyDown;
            this.grid.CellMouseEnter += this.grid_CellMouseEnter;
            this.grid.CellMouseLeave += this.grid_CellMouseLeave;
        }

        // Inicializa el control de cambios
        private void InitChangesTracker()
        {
            this.changesTracker = new ControlValueChangeTracker();
            // NOTA: Si se añaden nuevos controles al formulario estos deben añadirse también aquí
            this.changesTracker.ControlChanged += this.changesTracker_ControlChanged;
            // The employee-name text box is not registered, so typing in it does not search by
            // itself.
            this.changesTracker.Add(comboIncidenceType);
            this.changesTracker.Add(dateTimeEndDateMax);
            this.changesTracker.Add(dateTimeStartDateMin);
        }

        // Re-busca las ausencias al cambiar un filtro
        private void changesTracker_ControlChanged(object sender, System.EventArgs e)
        {
            // Each change runs a full search with all current filters; a lone date change still
            // searches, but without any date filter.
            this.Fill();
        }

        // Cursor en modo normal al salir de la tabla
        private void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this.selectItemMode)
            {
                this.grid.Cursor = Cursors.Default;
            }
        }

        // Cursor en modo dedo al entrar en la tabla
        private void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.selectItemMode)
            {
                this.grid.Cursor = Cursors.Hand;
            }
        }

        // Borrado con Control+Supr ó Control+D y alta con Control+N
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // ProcessCmdKey sees keys before the focused child control, so these shortcuts work
            // anywhere in the control; returning true marks the key as handled.
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    // Ctrl+Delete and Ctrl+D both map to the delete button.
                    case Keys.Delete | Keys.Control:
                    case Keys.D | Keys.Control:
                        this.buttonDelete.PerformClick();
                        return true;
                    case Keys.N | Keys.Control:
                        this.buttonNew.PerformClick();
                        return true;
                }
            }

            // Pasa el control al código base
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // Al hacer click en una celda 
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Position is set before the select-mode check, so the model follows clicks in both
            // modes; header clicks arrive with RowIndex -1 and are excluded only from selection.
            this.model.Position = e.RowIndex;
            // Si el componente se ha iniciado a partir del selector lanza la selección del item
            if (this.selectItemMode && e.RowIndex >= 0)
            {
                var item = this.GetRowItem(e.RowIndex);
                if (item != null && this.ItemSelected != null)
                {
                    this.ItemSelected(this, new EventArgs<Justification>(item));
                }
            }
        }

        // Al hacer doble click en una celda
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on a header has RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            this.ShowItem(e.RowIndex);
        }

        // Recoge la justificación de una fila determinada
        private Justification GetRowItem(int index)
        {
            // The as-cast yields null when the row's bound item is not a Justification, which
            // callers check.
            return GridUtil.GetDataBountItem(this.grid, index) as Justification;
        }

        //Función que ejecuta la búsqueda
        public void Search(params object[] parameters)
        {
            try
            {
                // Sends the caller's parameters unchanged, so none of GetSearchParameters'
                // filters, the default window or EmployeeActive are applied.
                this.model.SearchAsync(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        //Función que busca y rellena en la tabla las justificaciones que cumplen los parámetros recibidos
        public void Fill()
        {
            try
            {
                // Builds parameters from the current filters; exceptions thrown while starting the
                // search go to ExceptionHandler.
                this.model.SearchAsync(this.GetSearchParameters().ToObjectArray());
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        // Si se presiona la tecla return sobre una fila, muestra los datos de la justificación
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The key is marked handled so no KeyPress follows, then the first selected row is
                // opened.
                e.SuppressKeyPress = true;
                this.EditSelectedItem();
            }
        }

        //Eventos
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            this.EditSelectedItem();
        }

        // Editar
        private void EditSelectedItem()
        {
            // Does nothing when no row is selected.
            if (this.grid.SelectedRows.Count > 0)
            {
                this.ShowItem(this.grid.SelectedRows[0].Index);
            }
        }

        //Función que muestra la justificación de la fila seleccionada
        private void ShowItem(int index)
        {
            // Rows whose bound item is not a Justification are skipped without opening a dialog.
            var item = this.GetRowItem(index);
            if (item != null)
            {
                try
                {
                    // Se lanza el formulario de creación/edición de justificaciones
                    using (var form = new JustificationsDetailForm(this.model.Clone()))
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
        }

        // Refresca en la lista el elemento modificado
        private void model_ItemChanged(object sender, EventArgs<Justification> e)
        {
            // Asks the list to signal a reset for the changed item so the bound grid repaints that
            // row.
            this.model.List.ResetItem(e.Item);
        }

        // Modifica el elemento seleccionado de la lista
        private void model_PositionChanged(object sender, PositionChangedEventArgs<Justification> e)
        {
            // Keeps the grid's selected row in step with the model's position, passing both the
            // new and the previous item.
            GridUtil.SelectDataBoundItem(this.grid, e.NewItem, e.OldItem);
        }

        // Actualiza la tabla al cambiar la lista
        private void OnListChanged(object sender, System.EventArgs e)
        {
            // The grid is rebound on every list change so it always shows the list object the
            // model currently holds, then the host is notified.
            this.grid.DataSource = this.model.List;
            EventUtil.Invoke(this.ListChanged, this);
        }

        // Fin de la búsqueda
        private void ModelBackgroundWorkCompleted(object sender, System.EventArgs e)
        {
            this.SetBussy(false);
        }

        // Inicio de la búsqueda
        private void ModelBackgroundWorkStarted(object sender, EventArgs e)
        {
            this.SetBussy(true);
        }

        // Si se presiona enter en una caja de texto, realiza la búsqueda
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Same search as the Search button, but errors here are shown as a message box
                // with only the exception text.
                e.SuppressKeyPress = true;
                try
                {
                    // Realiza la búsqueda
                    this.model.SearchAsync(this.GetSearchParameters().ToObjectArray());
                }
                catch (Exception ex)
                {
                    AppMsgBox.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// True raises BackgroundWorkStarted and false raises BackgroundWorkCompleted; the model's
        /// background-work handlers call this.
        /// </summary>
        public void SetBussy(bool value)
        {
            if (value)
            {
                EventUtil.Invoke(this.BackgroundWorkStarted, this);
            }
            else
            {
                EventUtil.Invoke(this.BackgroundWorkCompleted, this);
            }
        }

        public void SetDirty(bool value)
        {
            this.SetTitle(value);
        }

        private void SetTitle(bool dirty)
        {
            this.Text = title;
        }

        public void SetCurrentItemActive(bool value)
        {
            this.buttonDelete.Enabled = value;
        }

        // Realiza la búsqueda
        private void toolStripButtonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                this.model.SearchAsync(this.GetSearchParameters().ToObjectArray());
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        // Limpia los controles de búsqueda
        private void buttonClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the filter controls, then calls model.Search() with no arguments rather
                // than Fill, so GetSearchParameters' filters, including EmployeeActive, are not
                // sent.
                BindingUtil.ClearControls(this);
                this.model.Search();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        // Eliminar
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            this.DeleteSelectedItems();
        }

        // Elimina la justificación seleccionada
        private void DeleteSelectedItems()
        {
            try
            {
                // Deletion acts on the model's current item, which grid clicks keep in step
                // through Position; nothing is deleted unless the user answers Yes.
                var item = this.model.Current;
                if (item == null) return;
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes) return;
                this.model.Delete(item);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        // Nuevo
        private void buttonNew_Click(object sender, EventArgs e)
        {
            this.NewItem();
        }

        // Función que  muestra el formulario de nueva justificación
        private void NewItem()
        {
            try
            {
                // Se lanza el formulario de creación/edición de justificaciones
                using (var form = new JustificationsDetailForm(this.model.Clone()))
                {
                    // The form is put into new-item mode before it is shown; in select-item mode
                    // an OK result passes the form's Current item to ItemSelected.
                    form.New();
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (this.selectItemMode && this.ItemSelected != null)
                        {
                            this.ItemSelected(this, new EventArgs<Justification>(form.Current));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        // Imprimir
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                var selected = this.model.Current;
                if (selected != null)
                {
                    EntityPrinter.Print(selected);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        // Nuevo
        private void nuevoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the toolbar's New button.
            this.NewItem();
        }

        // Eliminar
        private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the toolbar's Delete button.
            this.DeleteSelectedItems();
        }

    }

    /// <summary>
    /// List selector for justification types with one Description column captioned "Nombre",
    /// loading through JustificationTypesAdapter and using JustificationTypesDetailForm as its
    /// detail editor.
    /// </summary>
    public sealed class JustificationTypesSelector : ListSelector<JustificationType>
    {
        public JustificationTypesSelector()
        {
            this.Text = "Tipos de Incidencia Laboral";
            this.Columns.Add("Description", "Nombre");
            this.Adapter = new JustificationTypesAdapter();
            this.DetailEditorType = typeof(JustificationTypesDetailForm);
        }
    }
}
