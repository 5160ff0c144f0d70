/*
 * A search module for curriculums: filter controls sit above a grid bound to a Model's list, with
 * buttons and shortcuts to create, edit and delete. Searches go through Model.SearchAsync, and the
 * model's events drive the grid. ListChanged rebinds it, PositionChanged moves the selection and
 * ItemChanged repaints a row. Editing and creating open CurriculumnsDetailForm on a clone of the
 * model. In select-item mode, clicking a row or creating an item raises ItemSelected.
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
    /// Módulo "Curriculums": búsqueda, alta, edición y borrado de curriculums.
    /// </summary>
    [BrowseRight(typeof(Curriculumn))]
    public class CurriculumnsListCtrl : UserControl, IDatabaseAppModule, IListControl<Curriculumn>
    {
        #region Fields

        private const int WM_KEYDOWN = 0x0100;
        private static string title = "Curriculums";

        private Model<Curriculumn> model;
        /// <summary>
        /// When true, clicking a row, or creating an item whose dialog closes with OK, raises
        /// ItemSelected with that curriculum.
        /// </summary>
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
        private TextBox txtName;
        private TextBox txtCif;
        private NullableComboBox comboCategory;
        private NullableComboBox comboTrainingCategory;
        private NullableComboBox comboExperienceCategory;

        #endregion Fields

        #region Constructors

        public CurriculumnsListCtrl()
        {
            InitializeComponent();
            Init();
            // Runs a search straight away with the filters in their initial state, so the grid is
            // filled when the control is created.
            Fill();
        }

        #endregion Constructors

        #region IListControl<Curriculumn> Members

        public event EventHandler<EventArgs<Curriculumn>> ItemSelected;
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

        public Curriculumn Current
        {
            get
            {
                // Reads the grid's selection, not model.Current, so it can differ from the model's
                // position; DeleteSelectedItem uses model.Current instead.
                if (grid.SelectedRows.Count > 0)
                    return grid.SelectedRows[0].DataBoundItem as Curriculumn;
                return null;
            }
            set
            {
                // Every row bound to the given curriculum is selected and scrolled into view.
                // Null, or an item not in the list, changes nothing.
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

        public EntityList<Curriculumn> List
        {
            get { return model.List; }
        }

        public void Search(params object[] parameters)
        {
            try
            {
                // Results arrive later through model_ListChanged, not as a return value.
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

        public ParameterCollection GetSearchParameters()
        {
            // Each filter is added under its parameter name; the three combo SelectedId values are
            // added as Int32.
            ParameterCollection parameters = new ParameterCollection();
            parameters.AddSearch("name", txtName.Text);
            parameters.AddSearch("Cif", txtCif.Text);
            parameters.AddSearch("category", comboCategory.SelectedId, typeof(Int32));
            parameters.AddSearch("trainingCategory", comboTrainingCategory.SelectedId, typeof(Int32));
            parameters.AddSearch("experienceCategory", comboExperienceCategory.SelectedId, typeof(Int32));
            return parameters;
        }

        public void SetBussy(bool value)
        {
            // True raises BackgroundWorkStarted and false raises BackgroundWorkCompleted, so a
            // host can show a busy state while the model searches.
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        public void SetCurrentItemActive(bool value)
        {
            buttonDelete.Enabled = value;
        }

        #endregion

        #region Methods

        private void Init()
        {
            model = new Model<Curriculumn>(CurriculumnsDb.Adapter);
            model.BackgroundWorkStarted += delegate { SetBussy(true); };
            model.BackgroundWorkCompleted += delegate { SetBussy(false); };
            model.ListChanged += model_ListChanged;
            model.PositionChanged += model_PositionChanged;
            model.ItemChanged += model_ItemChanged;

            Text = title;
            menuStrip1.Visible = false;
            captionPane1.Text = title;

            CurriculumnsGridStyles.Apply(grid);
            grid.DataSource = model.List;
            grid.CellClick += grid_CellClick;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.KeyDown += grid_KeyDown;

            changesTracker = new ControlValueChangeTracker();
            txtName.KeyDown += TextBox_KeyDown;
            txtCif.KeyDown += TextBox_KeyDown;
            // Only the combos are tracked, so choosing a category reruns the search at once; the
            // text boxes search when Enter is pressed.
            comboCategory.DataSource = CurriculumnCategoriesDb.Load();
            changesTracker.Add(comboCategory);
            comboTrainingCategory.DataSource = TrainingCategoriesDb.Load();
            changesTracker.Add(comboTrainingCategory);
            comboExperienceCategory.DataSource = ExperienceCategoriesDb.Load();
            changesTracker.Add(comboExperienceCategory);
            changesTracker.ControlChanged += delegate { Fill(); };
        }

        private void model_ListChanged(object sender, EventArgs e)
        {
            // Rebinding picks up whatever list the model now holds; the event is then passed on to
            // the host.
            grid.DataSource = model.List;
            EventUtil.Invoke(ListChanged, this);
        }

        private void model_PositionChanged(object sender, PositionChangedEventArgs<Curriculumn> e)
        {
            GridUtil.SelectDataBoundItem(grid, e.NewItem, e.OldItem);
        }

        private void model_ItemChanged(object sender, EventArgs<Curriculumn> e)
        {
            // ResetItem makes the grid repaint that item's row, so edited values show.
            model.List.ResetItem(e.Item);
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1, which is still assigned to model.Position;
            // ItemSelected is raised only for real rows.
            model.Position = e.RowIndex;
            if (selectItemMode && e.RowIndex >= 0 && ItemSelected != null)
            {
                Curriculumn item = GridUtil.GetDataBountItem(grid, e.RowIndex) as Curriculumn;
                if (item != null)
                    ItemSelected(this, new EventArgs<Curriculumn>(item));
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                ShowItem(GridUtil.GetDataBountItem(grid, e.RowIndex) as Curriculumn);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress stops Enter from being processed further by the grid before the
                // item opens.
                e.SuppressKeyPress = true;
                ShowItem(Current);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Fill();
            }
        }

        private void ShowItem(Curriculumn item)
        {
            if (item == null)
                return;
            try
            {
                // The dialog works on model.Clone(), and the using block disposes it, which
                // unhooks the dialog's ItemChanged handler.
                using (CurriculumnsDetailForm form = new CurriculumnsDetailForm(model.Clone()))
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
                using (CurriculumnsDetailForm form = new CurriculumnsDetailForm(model.Clone()))
                {
                    form.New();
                    // ItemSelected fires only when the dialog closed with OK, which the form sets
                    // only after Save and Close succeeds.
                    if (form.ShowDialog() == DialogResult.OK && selectItemMode && ItemSelected != null)
                        ItemSelected(this, new EventArgs<Curriculumn>(form.Current));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void DeleteSelectedItem()
        {
            try
            {
                // Uses the model's current item, which grid clicks move through model.Position.
                Curriculumn item = model.Current;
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

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clears every control on the filter panel, then searches again with the cleared
            // filters.
            BindingUtil.ClearControls(gradientPanel1);
            Fill();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    // Both shortcuts go through the Delete button, so disabling it with
                    // SetCurrentItemActive(false) also blocks them.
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
        /// Builds the controls in code. menuStrip1 is created empty and is hidden later by Init.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            gradientPanel1 = new GradientPanel();
            captionPane1 = new CaptionPane();
            menuStrip1 = new MenuStrip();
            toolStrip1 = new ToolStrip();
            txtName = new TextBox();
            txtCif = new TextBox();
            comboCategory = new NullableComboBox();
            comboCategory.DisplayMember = "Description";
            comboCategory.ValueMember = "Id";
            comboTrainingCategory = new NullableComboBox();
            comboTrainingCategory.DisplayMember = "Description";
            comboTrainingCategory.ValueMember = "Id";
            comboExperienceCategory = new NullableComboBox();
            comboExperienceCategory.DisplayMember = "Description";
            comboExperienceCategory.ValueMember = "Id";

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
            ControlUtil.AddField(gradientPanel1, "Nombre", txtName, 10, 8, 200, 100);
            ControlUtil.AddField(gradientPanel1, "Cif", txtCif, 340, 8, 120, 100);
            ControlUtil.AddField(gradientPanel1, "Categoría", comboCategory, 10, 36, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Formación", comboTrainingCategory, 340, 36, 150, 100);
            ControlUtil.AddField(gradientPanel1, "Experiencia", comboExperienceCategory, 10, 64, 150, 100);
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
