/*
 * A WinForms user control that lists work-day type entities in a data grid, backed by a
 * Model<WorkDayType> that searches in the background and raises events when its list, position or
 * items change. The constructor builds the designer layout, wires the model to the grid and
 * handlers, then runs a first search with an empty parameter collection. Toolbar buttons, menu
 * items and Ctrl shortcuts all route to shared methods for new, edit and delete, and new and edit
 * open a detail form over model.Clone(). In select-item mode, a row click or a saved new item
 * raises ItemSelected so a host can take the chosen entity.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;

namespace Sellario.PresenceControl
{
    [BrowseRight(typeof(WorkDayType))]
    public class WorkDaysListCtrl : UserControl, IDatabaseAppModule, IListControl<WorkDayType>
    {
        #region Fields

        private Sellario.WinForms.Controls.CaptionPane captionPane1;
        /// <summary>
        /// Created in InitChangesTracker; each ControlChanged it raises re-runs the search through
        /// Fill.
        /// </summary>
        private Sellario.WinForms.ControlValueChangeTracker changesTracker;
        private System.Windows.Forms.ToolStripButton buttonClear;
        private System.Windows.Forms.ToolStripButton buttonDelete;
        private System.Windows.Forms.ToolStripButton buttonEdit;
        private System.Windows.Forms.ToolStripButton buttonNew;
        private System.Windows.Forms.ToolStripButton buttonSearch;
        private IContainer components;
        private System.Windows.Forms.ToolStripMenuItem eliminarToolStripMenuItem;
        private System.Windows.Forms.DataGridView grid;
        private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
        /// <summary>
        /// Holds the list the grid is bound to and the current position; it must exist before
        /// InitUI binds the grid to model.List.
        /// </summary>
        private Sellario.DatabaseApp.Model<WorkDayType> model;
        private System.Windows.Forms.ToolStripMenuItem nuevoToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBoxSearchIcon;
        /// <summary>
        /// When true, a row click or an item saved from NewItem raises ItemSelected, and the grid
        /// shows a hand cursor over cells.
        /// </summary>
        private bool selectItemMode;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripPanel toolStripPanel1;
        private System.Windows.Forms.ToolStrip toolStrip1;

        /// <summary>
        /// Win32 key-down message id; ProcessCmdKey handles its shortcuts only for this message and
        /// passes every other message to the base class.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        /// <summary>
        /// Static, so every instance shares it; it feeds Text, the caption pane and the Title
        /// property.
        /// </summary>
        private static string title = "Jornadas";

        #endregion Fields

        #region Methods

        // Public Methods

        public WorkDaysListCtrl()
        {
            // Controls must be created before Init wires them, and Fill runs last because it needs
            // the model that Init creates.
            this.InitializeComponent();
            this.Init();
            this.Fill();
        }

        #region IListControl<WorkDayType> Members

        public event EventHandler<EventArgs<WorkDayType>> ItemSelected;

        public event EventHandler BackgroundWorkStarted;

        public event EventHandler BackgroundWorkCompleted;

        public event EventHandler ListChanged;

        public string Title
        {
            get { return title; }
        }

        public bool SelectItemMode
        {
            get { return this.selectItemMode; }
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

        public WorkDayType Current
        {
            // Reads the grid's first selected row rather than model.Current; returns null when
            // nothing is selected or the bound item is not a WorkDayType.
            get
            {
                if(grid.SelectedRows.Count > 0)
                    return grid.SelectedRows[0].DataBoundItem as WorkDayType;
                else
                    return null;
            }
            set
            {
                // Matches by reference across all rows, selecting and scrolling to each match; a
                // value not in the grid leaves selection and scroll unchanged.
                foreach(DataGridViewRow row in grid.Rows)
                {
                    if(row.DataBoundItem == value)
                    {
                        row.Selected = true;
                        grid.FirstDisplayedScrollingRowIndex = row.Index;
                    }
                }
            }
        }

        public EntityList<WorkDayType> List
        {
            get { return model.List; }
        }

        #endregion

        public void Search(params object[] parameters)
        {
            // Parameters go straight to SearchAsync; exceptions thrown while starting the search
            // go to ExceptionHandler instead of the caller.
            try
            {
                model.SearchAsync(parameters);
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        public void Fill()
        {
            try
            {
                // GetSearchParameters adds nothing, so this search runs with an empty parameter
                // array.
                model.SearchAsync(GetSearchParameters().ToObjectArray());
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        public void SetBussy(bool value)
        {
            // Turns the model's background-work state into this control's BackgroundWorkStarted
            // and BackgroundWorkCompleted events for the host.
            if(value)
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
            SetTitle(value);
        }

        public void SetCurrentItemActive(bool value)
        {
            // Only the Delete button follows this flag; New and Edit stay enabled.
            this.buttonDelete.Enabled = value;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods

        private void buttonClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Input controls are reset first, then the model's parameterless Search runs,
                // unlike the other paths, which call SearchAsync.
                BindingUtil.ClearControls(this);
                this.model.Search();
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditSelectedItem();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            NewItem();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the model's current entity; with no current entity nothing happens.
                WorkDayType entity = this.model.Current;
                if(entity != null)
                    EntityPrinter.Print(entity);
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void changesTracker_ControlChanged(object sender, EventArgs e)
        {
            Fill();
        }

        private void DeleteSelectedItems()
        {
            try
            {
                // Works on model.Current, the model position set by grid clicks, not on the grid
                // selection directly.
                WorkDayType element = this.model.Current;
                if(element == null)
                    return;
                else if(element.IsSystem)
                {
                    AppMsgBox.ShowInfo("La jornada es de sistema y no se puede eliminar");
                    return;
                }
                else if(AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(element)) != DialogResult.Yes)
                    return;

                // Reached only when an entity exists, is not a system entity and the user answered
                // Yes.
                this.model.Delete(element);
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void EditSelectedItem()
        {
            // Uses the first selected row; with no selection nothing opens.
            if(this.grid.SelectedRows.Count > 0)
            {
                ShowItem(this.grid.SelectedRows[0].Index);
            }
        }

        private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private WorkDayType GetRowItem(int index)
        {
            // The as cast yields null when the row holds something other than a WorkDayType, and
            // callers check for that.
            return GridUtil.GetDataBountItem(grid, index) as WorkDayType;
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Position is set before the row check, so a header click (RowIndex -1) passes -1 to
            // the model.
            this.model.Position = e.RowIndex;

            if(this.selectItemMode && e.RowIndex >= 0)
            {
                WorkDayType item = GetRowItem(e.RowIndex);
                if(item != null && ItemSelected != null)
                    ItemSelected.Invoke(this, new EventArgs<WorkDayType>(item));
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have RowIndex -1 and open nothing.
            if(e.RowIndex < 0)
                return;

            ShowItem(e.RowIndex);
        }

        private void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if(this.selectItemMode)
            {
                this.grid.Cursor = Cursors.Hand;
            }
        }

        private void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if(this.selectItemMode)
            {
                this.grid.Cursor = Cursors.Default;
            }
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press keeps the grid from also moving to the next row before
                // the editor opens.
                e.SuppressKeyPress = true;
                EditSelectedItem();
            }
        }

        private void Init()
        {
            // Order matters: InitUI binds the grid to model.List, so the model has to be built
            // first.
            this.InitModel();
            this.InitUI();
            this.InitChangesTracker();
            this.InitSearchShorcutKeys();
            this.InitEntitySelectorManagers();
        }

        private void InitChangesTracker()
        {
            this.changesTracker = new ControlValueChangeTracker();
            this.changesTracker.ControlChanged += changesTracker_ControlChanged;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkDaysListCtrl));
            this.nuevoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.eliminarToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.grid = new DataGridView();
            this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
            this.pictureBoxSearchIcon = new PictureBox();
            this.captionPane1 = new Sellario.WinForms.Controls.CaptionPane();
            this.toolStripPanel1 = new ToolStripPanel();
            this.menuStrip1 = new MenuStrip();
            this.toolStrip1 = new ToolStrip();
            this.buttonNew = new ToolStripButton();
            this.buttonEdit = new ToolStripButton();
            this.buttonDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.buttonSearch = new ToolStripButton();
            this.buttonClear = new ToolStripButton();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxSearchIcon)).BeginInit();
            this.toolStripPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nuevoToolStripMenuItem
            // 
            this.nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
            this.nuevoToolStripMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.N)));
            this.nuevoToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.nuevoToolStripMenuItem.Text = "Nuevo";
            this.nuevoToolStripMenuItem.Click += new EventHandler(this.nuevoToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
            // 
            // eliminarToolStripMenuItem
            // 
            this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
            this.eliminarToolStripMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.D)));
            this.eliminarToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.eliminarToolStripMenuItem.Text = "Eliminar";
            this.eliminarToolStripMenuItem.Click += new EventHandler(this.eliminarToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 161);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(870, 166);
            this.grid.TabIndex = 3;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
            this.gradientPanel1.Controls.Add(this.pictureBoxSearchIcon);
            this.gradientPanel1.Dock = DockStyle.Top;
            this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.gradientPanel1.Location = new System.Drawing.Point(0, 75);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 90F;
            this.gradientPanel1.Size = new System.Drawing.Size(870, 86);
            this.gradientPanel1.TabIndex = 56;
            // 
            // pictureBoxSearchIcon
            // 
            this.pictureBoxSearchIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSearchIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSearchIcon.Image")));
            this.pictureBoxSearchIcon.Location = new System.Drawing.Point(13, 7);
            this.pictureBoxSearchIcon.Name = "pictureBoxSearchIcon";
            this.pictureBoxSearchIcon.Size = new System.Drawing.Size(72, 72);
            this.pictureBoxSearchIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxSearchIcon.TabIndex = 64;
            this.pictureBoxSearchIcon.TabStop = false;
            // 
            // captionPane1
            // 
            this.captionPane1.AllowActive = false;
            this.captionPane1.AntiAlias = false;
            this.captionPane1.Caption = "Búsqueda";
            this.captionPane1.Dock = DockStyle.Top;
            this.captionPane1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
            this.captionPane1.Image = null;
            this.captionPane1.InactiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            this.captionPane1.InactiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(111)))), ((int)(((byte)(145)))));
            this.captionPane1.Location = new System.Drawing.Point(0, 49);
            this.captionPane1.Name = "captionPane1";
            this.captionPane1.Size = new System.Drawing.Size(870, 26);
            this.captionPane1.TabIndex = 53;
            // 
            // toolStripPanel1
            // 
            this.toolStripPanel1.Controls.Add(this.menuStrip1);
            this.toolStripPanel1.Controls.Add(this.toolStrip1);
            this.toolStripPanel1.Dock = DockStyle.Top;
            this.toolStripPanel1.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel1.Name = "toolStripPanel1";
            this.toolStripPanel1.Orientation = Orientation.Horizontal;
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
            this.toolStrip1.Size = new System.Drawing.Size(344, 25);
            this.toolStrip1.TabIndex = 2;
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(58, 22);
            this.buttonNew.Text = "Nuevo";
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(55, 22);
            this.buttonEdit.Text = "Editar";
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(63, 22);
            this.buttonDelete.Text = "Eliminar";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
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
            this.buttonSearch.Click += new EventHandler(this.toolStripButtonSearch_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
            this.buttonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(60, 22);
            this.buttonClear.Text = "Borrar Filtros de Búsqueda (Ver todo)";
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // WorkDaysListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.captionPane1);
            this.Controls.Add(this.toolStripPanel1);
            this.Name = "WorkDaysListCtrl";
            this.Size = new System.Drawing.Size(870, 327);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxSearchIcon)).EndInit();
            this.toolStripPanel1.ResumeLayout(false);
            this.toolStripPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitEntitySelectorManagers()
        {
        }

        protected virtual void InitModel()
        {
            // Each model event is relayed: background work becomes busy events, list replacement
            // rebinds the grid, position changes move the selection, and item changes refresh a
            // row.
            this.model = new Model<WorkDayType>(WorkDayTypesDb.Adapter);
            this.model.BackgroundWorkStarted += ModelBackgroundWorkStarted;
            this.model.BackgroundWorkCompleted += ModelBackgroundWorkCompleted;
            this.model.ListChanged += OnListChanged;
            this.model.PositionChanged += model_PositionChanged;
            this.model.ItemChanged += model_ItemChanged;
        }

        private void InitSearchShorcutKeys()
        {
        }

        private void InitUI()
        {
            this.Text = title;
            // The menu strip is hidden here but still exposed through the MenuStrip property.
            this.menuStrip1.Visible = false;
            this.captionPane1.Text = title;

            WorkDaysGridStyles.Apply(this.grid);
            // Initial binding; OnListChanged binds the grid again whenever the model reports a
            // list change.
            this.grid.DataSource = this.model.List;
            this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            this.grid.CellMouseEnter += new DataGridViewCellEventHandler(this.grid_CellMouseEnter);
            this.grid.CellMouseLeave += new DataGridViewCellEventHandler(this.grid_CellMouseLeave);
        }

        private void model_ItemChanged(object sender, EventArgs<WorkDayType> e)
        {
            // ResetItem tells the bound grid to repaint that one entity's row without rebinding
            // the whole list.
            this.model.List.ResetItem(e.Item);
        }

        private void model_PositionChanged(object sender, PositionChangedEventArgs<WorkDayType> e)
        {
            // Moves the grid selection from the old item to the new one so it follows the model
            // position.
            GridUtil.SelectDataBoundItem(this.grid, e.NewItem, e.OldItem);
        }

        private void nuevoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewItem();
        }

        private void OnListChanged(object sender, EventArgs e)
        {
            // The grid is bound again to model.List before the host hears ListChanged.
            this.grid.DataSource = this.model.List;
            EventUtil.Invoke(this.ListChanged, this);
        }

        private void ModelBackgroundWorkCompleted(object sender, EventArgs e)
        {
            SetBussy(false);
        }

        private void ModelBackgroundWorkStarted(object sender, EventArgs e)
        {
            SetBussy(true);
        }

        private void NewItem()
        {
            try
            {
                // The detail form gets model.Clone() rather than this model; the form is disposed
                // when the using block ends.
                using(WorkDaysDetailForm frm = new WorkDaysDetailForm(model.Clone()))
                {
                    frm.New();
                    // ItemSelected is raised only when the dialog returns OK and select-item mode
                    // is on, and it carries the form's Current entity.
                    if(frm.ShowDialog() == DialogResult.OK)
                        if(selectItemMode && ItemSelected != null)
                            ItemSelected.Invoke(this, new EventArgs<WorkDayType>(frm.Current));
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if(msg.Msg == WM_KEYDOWN)
            {
                // Ctrl+Delete and Ctrl+D both delete, Ctrl+N creates; returning true marks the key
                // as handled so it goes no further.
                switch(keyData)
                {
                    case Keys.Control | Keys.Delete:
                    case (Keys.D | Keys.Control):
                        this.buttonDelete.PerformClick();
                        return true;

                    case (Keys.N | Keys.Control):
                        this.buttonNew.PerformClick();
                        return true;
                }
            }
            // Other keys and other messages keep their normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetTitle(bool dirty)
        {
            // Sets Text to the fixed title whatever the dirty flag is.
            this.Text = title;
        }

        private void ShowItem(int index)
        {
            WorkDayType item = GetRowItem(index);
            if(item != null)
            {
                try
                {
                    // Opens the detail form over a cloned model showing the row's entity; the
                    // dialog result is not used.
                    using(WorkDaysDetailForm frm = new WorkDaysDetailForm(model.Clone()))
                    {
                        frm.Current = item;
                        frm.ShowDialog();
                    }
                }
                catch(Exception ex)
                {
                    ExceptionHandler.OnException(ex);
                }
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search with suppressed key press; unlike other paths, errors here
            // appear in an error box instead of going to ExceptionHandler.
            if(e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                try
                {
                    this.model.SearchAsync(GetSearchParameters().ToObjectArray());
                }
                catch(Exception ex)
                {
                    AppMsgBox.ShowError(ex.Message);
                }
            }
        }

        private void toolStripButtonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Same search as Fill: an empty parameter array passed to SearchAsync.
                this.model.SearchAsync(GetSearchParameters().ToObjectArray());
            }
            catch(Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        #endregion Methods 

        public Sellario.Data.ParameterCollection GetSearchParameters()
        {
            // A new collection on each call with nothing added, so Fill, the search button and
            // Enter in a text box all search with no parameters.
            Sellario.Data.ParameterCollection parameters = new Sellario.Data.ParameterCollection();

            return parameters;
        }
    }
}
