/*
 * Edits one professional category in a modal window. Text boxes are bound through a BindingManager
 * to Description and Comments, and a grid lists one cost per work period type. Any change in
 * either marks the form dirty, which puts an asterisk in the title and enables both save buttons.
 * Saving and deleting go through the Model given to the constructor. Callers set Current or call
 * New before showing the form, and closing by any route first offers to save pending changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ficha de una categoría profesional con sus costes por tipo de hora.
    /// </summary>
    [BrowseRight(typeof(ProfessionalCategory))]
    public class ProfessionalCategoriesDetailForm : Form, IDetailControl<ProfessionalCategory>
    {
        #region Fields

        /// <summary>
        /// Only plain key-down messages are handled in ProcessCmdKey; every other message reaching
        /// it passes to the base unchanged.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private static string title = "Categoría Profesional";

        /// <summary>
        /// Mirrors what SetDirty last received; SaveChangesIfDirty reads it to decide whether to
        /// prompt at all.
        /// </summary>
        private bool isDirty;
        private Model<ProfessionalCategory> model;
        private BindingManager<ProfessionalCategory> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private GradientPanel gradientPanel1;
        private TextBox txtDescription;
        private TextBox txtComments;
        private DataGridView gridCosts;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds its own Model over the shared category adapter; the list control instead passes a
        /// clone of its own model.
        /// </summary>
        public ProfessionalCategoriesDetailForm()
            : this(new Model<ProfessionalCategory>(ProfessionalCategoriesDb.Adapter))
        {
        }

        public ProfessionalCategoriesDetailForm(Model<ProfessionalCategory> model)
        {
            InitializeComponent();
            this.model = model;
            // Subscribed here and removed in Dispose, so the model does not keep a disposed form
            // reachable through this handler.
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Setting it binds the item to the text boxes, rebuilds the cost grid from it and takes
        /// the dirty state from the item itself; null leaves the grid empty and the form clean.
        /// </summary>
        public ProfessionalCategory Current
        {
            get { return bindingManager.Current; }
            set
            {
                bindingManager.Current = value;
                ShowCosts();
                SetDirty(value != null && value.IsDirty);
            }
        }

        #endregion Properties

        #region Methods

        public void New()
        {
            try
            {
                Current = ProfessionalCategoriesDb.Adapter.NewItem();
                // Reset after the setter so a brand-new item opens clean, with both save buttons
                // disabled until something is typed.
                SetDirty(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        public void SetBussy(bool value)
        {
            UseWaitCursor = value;
        }

        public void SetDirty(bool value)
        {
            isDirty = value;
            // Appending null adds nothing, so the title reads "Categoría Profesional" when clean
            // and "Categoría Profesional*" when dirty.
            Text = title + (value ? "*" : null);
            buttonSave.Enabled = value;
            buttonSaveAndClose.Enabled = value;
        }

        private void Init()
        {
            Icon = Global.Icon;
            Text = title;
            CategoryCostsGridStyles.Apply(gridCosts);
            // Editing any cost cell marks the whole category dirty, since the cost rows have no
            // save action of their own.
            gridCosts.CellValueChanged += delegate { SetDirty(true); };

            bindingManager = new BindingManager<ProfessionalCategory>();
            // Validate in Save runs this check on the description box before anything is written.
            bindingManager.AddValidation(new RequiredValidation(txtDescription));
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(txtDescription, "Text", "Description");
            bindingManager.AddBinding(txtComments, "Text", "Comments");
        }

        private void model_ItemChanged(object sender, EventArgs<ProfessionalCategory> e)
        {
            // Ignores changes to other items that share the model; only the item on screen updates
            // the dirty state.
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        /// <summary>
        /// Returns false only when validation fails; exceptions from the model propagate, so each
        /// caller reports them through its own catch.
        /// </summary>
        private bool Save()
        {
            if (!bindingManager.Validate())
                return false;

            ProfessionalCategory item = Current;
            // With nothing bound yet, a fresh item is created and UpdateSource copies the current
            // control values into it.
            if (item == null)
            {
                item = ProfessionalCategoriesDb.Adapter.NewItem();
                bindingManager.UpdateCurrent(item, UpdateType.UpdateSource);
            }
            // Commits a cell still in edit mode so its value reaches the cost object before the
            // model saves.
            gridCosts.EndEdit();
            model.Save(item);
            SetDirty(false);
            return true;
        }

        /// <summary>
        /// True means the caller may go on (nothing pending, No to discard, or a successful save);
        /// false means Cancel, failed validation or a save error.
        /// </summary>
        private bool SaveChangesIfDirty()
        {
            if (!isDirty)
                return true;
            DialogResult answer = AppMsgBox.ShowYesNoCancelQuestion(AppResources.QuestionSaveChanges);
            if (answer == DialogResult.Cancel)
                return false;
            if (answer == DialogResult.Yes)
            {
                try
                {
                    return Save();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.OnException(ex);
                    return false;
                }
            }
            return true;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (SaveChangesIfDirty())
                New();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonSaveAndClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Save())
                    return;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ProfessionalCategory item = Current;
                // Deletion is confirmed first; a missing or never-saved item only has its controls
                // cleared and the form stays open.
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    model.Delete(item);
                    // Cleared before Close so OnFormClosing does not offer to save the item just
                    // deleted.
                    SetDirty(false);
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Muestra un coste por cada tipo de hora; los que faltan se añaden a la categoría.
        /// </summary>
        private void ShowCosts()
        {
            // Detached first so the grid does not track the list while costs are loaded or
            // appended.
            gridCosts.DataSource = null;
            ProfessionalCategory item = Current;
            if (item == null)
                return;
            // Only a stored category with no costs in memory is read from the database, so later
            // calls reuse the list already filled.
            if (!item.IsNew && item.Costs.Count == 0)
                ProfessionalCategoryCostsDb.Fill(item.Costs, "professionalCategory", item.Id);
            // Example: with work period types 1, 2 and 3 and stored costs for 1 and 3, no match is
            // found for 2, so one new cost for type 2 is appended and the grid shows three rows.
            foreach (WorkDayPeriodType type in WorkDayPeriodTypesDb.Load())
            {
                bool found = false;
                foreach (ProfessionalCategoryCost cost in item.Costs)
                    found |= cost.WorkPeriodType == type.Id;
                if (!found)
                {
                    ProfessionalCategoryCost cost = ProfessionalCategoryCostsDb.NewItem();
                    cost.ProfessionalCategory = item.Id;
                    cost.WorkPeriodType = type.Id;
                    cost.WorkPeriodTypeDescription = type.Description;
                    item.Costs.Add(cost);
                }
            }
            gridCosts.DataSource = item.Costs;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A Cancel answer, failed validation or a save error keeps the window open; this
            // applies to Escape and the title-bar close button as well.
            e.Cancel = !SaveChangesIfDirty();
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                model.ItemChanged -= model_ItemChanged;
            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                    // Shortcuts go through PerformClick, which does nothing on a disabled
                    // ToolStripButton, so Ctrl+S and Ctrl+A only act while the form is dirty.
                    case Keys.Control | Keys.S:
                        buttonSave.PerformClick();
                        return true;
                    case Keys.Control | Keys.N:
                        buttonNew.PerformClick();
                        return true;
                    // Ctrl+A is consumed here, so the text boxes never receive it.
                    case Keys.Control | Keys.A:
                        buttonSaveAndClose.PerformClick();
                        return true;
                    case Keys.Control | Keys.D:
                        buttonDelete.PerformClick();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The fill panel is added first and the tool strip last because docking lays out the
        /// last-added control first: the tool strip takes the top, the grid the bottom 180 pixels
        /// and the panel the rest.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            buttonNew = new ToolStripButton("Nuevo", null, buttonNew_Click);
            buttonSave = new ToolStripButton("Guardar", null, buttonSave_Click);
            buttonSaveAndClose = new ToolStripButton("Guardar y Cerrar", null, buttonSaveAndClose_Click);
            buttonDelete = new ToolStripButton("Eliminar", null, buttonDelete_Click);
            toolStrip1.Items.AddRange(new ToolStripItem[] { buttonNew, buttonSave, buttonSaveAndClose, buttonDelete });

            gradientPanel1 = new GradientPanel();
            gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            gradientPanel1.GradientColor = Color.FromArgb(210, 210, 224);
            gradientPanel1.Rotation = 80F;
            gradientPanel1.Dock = DockStyle.Fill;
            txtDescription = new TextBox();
            txtComments = new TextBox();
            txtComments.Multiline = true;
            txtComments.Height = 60;
            gridCosts = new DataGridView();
            gridCosts.Dock = DockStyle.Bottom;
            gridCosts.Height = 180;
            ControlUtil.AddField(gradientPanel1, "Descripción", txtDescription, 12, 12, 250, 110);
            ControlUtil.AddField(gradientPanel1, "Observaciones", txtComments, 12, 40, 300, 110);
            Controls.Add(gradientPanel1);
            Controls.Add(gridCosts);
            Controls.Add(toolStrip1);
            ClientSize = new Size(520, 340);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        #endregion Methods
    }
}
