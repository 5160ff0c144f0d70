/*
 * Edits one curriculum in a dialog. A BindingManager ties the text boxes and the three category
 * combos to the Curriculumn's properties, and a grid lists the curriculum's documents. Saving
 * validates the form, stamps each document with the curriculum's id and hands the item to the
 * Model, whose ItemChanged event keeps the dirty flag, the title and the save buttons in step.
 * Adding a document copies the file to disk at once but only adds the record to the Documents
 * list. Closing, Escape and New all pass through SaveChangesIfDirty, which can stop them.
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
    /// Ficha de un curriculum con sus categorías y documentos.
    /// </summary>
    [BrowseRight(typeof(Curriculumn))]
    public class CurriculumnsDetailForm : Form, IDetailControl<Curriculumn>
    {
        #region Fields

        /// <summary>
        /// The Windows key-press message; ProcessCmdKey handles shortcuts only for this message.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private static string title = "Curriculum";

        private bool isDirty;
        private Model<Curriculumn> model;
        private DataGridView gridDocuments;
        private BindingManager<Curriculumn> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private GradientPanel gradientPanel1;
        private TextBox txtName;
        private TextBox txtCif;
        private NullableComboBox comboCategory;
        private NullableComboBox comboTrainingCategory;
        private NullableComboBox comboExperienceCategory;
        private TextBox txtTraining;
        private TextBox txtExperience;
        private TextBox txtComments;

        #endregion Fields

        #region Constructors

        public CurriculumnsDetailForm()
            : this(new Model<Curriculumn>(CurriculumnsDb.Adapter))
        {
        }

        public CurriculumnsDetailForm(Model<Curriculumn> model)
        {
            InitializeComponent();
            this.model = model;
            // Unhooked again in Dispose, so a model that outlives the form stops calling into it.
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        public Curriculumn Current
        {
            get { return bindingManager.Current; }
            set
            {
                // The binding target changes first so that ShowDocuments reads the new item. The
                // dirty state then follows the item itself; null empties the grid and leaves the
                // form clean.
                bindingManager.Current = value;
                ShowDocuments();
                SetDirty(value != null && value.IsDirty);
            }
        }

        #endregion Properties

        #region Methods

        public void New()
        {
            try
            {
                Current = CurriculumnsDb.Adapter.NewItem();
                // Forces the fresh item to count as unchanged, so closing at once raises no save
                // prompt.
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
            // Example: true gives the title "Curriculum*". False appends null, which concatenates
            // as nothing, giving "Curriculum".
            Text = title + (value ? "*" : null);
            buttonSave.Enabled = value;
            buttonSaveAndClose.Enabled = value;
        }

        private void Init()
        {
            Icon = Global.Icon;
            Text = title;
            // Each combo loads its category list once, when the form is built; categories added
            // later appear only in a new form.
            comboExperienceCategory.DataSource = ExperienceCategoriesDb.Load();
            comboTrainingCategory.DataSource = TrainingCategoriesDb.Load();
            comboCategory.DataSource = CurriculumnCategoriesDb.Load();

            bindingManager = new BindingManager<Curriculumn>();
            bindingManager.AddValidation(new RequiredValidation(txtName));
            // Any edit in a bound control marks the form dirty and enables both save buttons.
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(txtName, "Text", "Name");
            bindingManager.AddBinding(txtCif, "Text", "Cif");
            bindingManager.AddBinding(comboCategory, "SelectedId", "Category");
            bindingManager.AddBinding(comboTrainingCategory, "SelectedId", "TrainingCategory");
            bindingManager.AddBinding(comboExperienceCategory, "SelectedId", "ExperienceCategory");
            bindingManager.AddBinding(txtTraining, "Text", "Training");
            bindingManager.AddBinding(txtExperience, "Text", "Experience");
            bindingManager.AddBinding(txtComments, "Text", "Comments");
        }

        private void model_ItemChanged(object sender, EventArgs<Curriculumn> e)
        {
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        private bool Save()
        {
            // A failed validation returns false without saving, which also keeps Save and Close
            // from closing the form.
            if (!bindingManager.Validate())
                return false;

            Curriculumn item = Current;
            // With no current item, a new one is created and the control values are copied into
            // it, so the typed data is still saved.
            if (item == null)
            {
                item = CurriculumnsDb.Adapter.NewItem();
                bindingManager.UpdateCurrent(item, UpdateType.UpdateSource);
            }
            // Every document, including ones added in this session, gets the curriculum's id
            // before the model saves the item.
            foreach (CurriculumnDocument document in item.Documents)
                document.Curriculumn = item.Id;
            model.Save(item);
            SetDirty(false);
            return true;
        }

        private bool SaveChangesIfDirty()
        {
            // Returns true to let the caller go ahead and false to stop it. Cancel, a failed
            // validation or a save exception stop it; No discards the edits and goes ahead.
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
                    // The error is reported and the caller is stopped, so a failed save cancels
                    // the close or New instead of dropping the edits.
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
                // OK is set only after a successful save; the list control checks it before
                // raising ItemSelected for a new item.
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
                Curriculumn item = Current;
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                // An unsaved or missing item never reaches the model; the form only clears its
                // controls and stays open.
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    model.Delete(item);
                    // Cleared before Close, so OnFormClosing does not offer to save the deleted
                    // item.
                    SetDirty(false);
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void ShowDocuments()
        {
            // Detached first, so a null item leaves the grid empty instead of showing the previous
            // documents.
            gridDocuments.DataSource = null;
            Curriculumn item = Current;
            if (item == null)
                return;
            // Documents are read from the database only for a saved curriculum whose list is still
            // empty. A saved curriculum with no documents is queried again on every call.
            if (!item.IsNew && item.Documents.Count == 0)
                CurriculumnDocumentsDb.Fill(item.Documents, "curriculumn", item.Id);
            gridDocuments.DataSource = item.Documents.GetDefaultView();
        }

        /// <summary>
        /// Copia un fichero del disco a la carpeta de documentos del curriculum; se graba con él.
        /// </summary>
        private void buttonAddDocument_Click(object sender, EventArgs e)
        {
            if (Current == null)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                string name = System.IO.Path.GetFileName(dialog.FileName);
                // The copy goes into the curriculum's folder and overwrites any file there with
                // the same name.
                System.IO.Directory.CreateDirectory(Current.DocumentsDirectory);
                System.IO.File.Copy(dialog.FileName, System.IO.Path.Combine(Current.DocumentsDirectory, name), true);
                CurriculumnDocument document = CurriculumnDocumentsDb.NewItem();
                // Only the file name is stored; OpenDocument rebuilds the full path by combining
                // it with DocumentsDirectory.
                document.Path = name;
                document.Description = name;
                Current.Documents.Add(document);
            }
            SetDirty(true);
            ShowDocuments();
        }

        private void buttonRemoveDocument_Click(object sender, EventArgs e)
        {
            // Does nothing with no selection; otherwise only the first selected row is acted on.
            if (gridDocuments.SelectedRows.Count == 0)
                return;
            ((CurriculumnDocument)gridDocuments.SelectedRows[0].DataBoundItem).Delete();
            SetDirty(true);
            ShowDocuments();
        }

        private void OpenDocument()
        {
            // With no selected row nothing is opened. Otherwise Process.Start opens the combined
            // path with the program associated with the file.
            CurriculumnDocument document = gridDocuments.SelectedRows.Count > 0 ? gridDocuments.SelectedRows[0].DataBoundItem as CurriculumnDocument : null;
            try
            {
                if (document != null)
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(Current.DocumentsDirectory, document.Path));
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Escape, the close box and the Close calls after a save or delete all pass through
            // here. After a save or delete the dirty flag is already cleared, so no question is
            // asked.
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
                        // Cancel is set before closing, but OnFormClosing can still keep the form
                        // open if the user cancels the save prompt.
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                    case Keys.Control | Keys.S:
                        buttonSave.PerformClick();
                        return true;
                    case Keys.Control | Keys.N:
                        buttonNew.PerformClick();
                        return true;
                    // Because this returns true, Ctrl+A runs Save and Close instead of selecting
                    // text in the focused box.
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
            txtTraining = new TextBox();
            txtTraining.Multiline = true;
            txtTraining.Height = 60;
            txtExperience = new TextBox();
            txtExperience.Multiline = true;
            txtExperience.Height = 60;
            txtComments = new TextBox();
            txtComments.Multiline = true;
            txtComments.Height = 60;
            gridDocuments = new DataGridView();
            gridDocuments.Dock = DockStyle.Bottom;
            gridDocuments.Height = 140;
            gridDocuments.AutoGenerateColumns = false;
            gridDocuments.ReadOnly = true;
            gridDocuments.AllowUserToAddRows = false;
            gridDocuments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridDocuments.Columns.Add(GridUtil.CreateTextBoxColumn("Documento", "Description", DataGridViewAutoSizeColumnMode.Fill));
            gridDocuments.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) OpenDocument(); };
            toolStrip1.Items.Add(new ToolStripSeparator());
            toolStrip1.Items.Add(new ToolStripButton("Añadir documento", null, buttonAddDocument_Click));
            toolStrip1.Items.Add(new ToolStripButton("Quitar documento", null, buttonRemoveDocument_Click));
            ControlUtil.AddField(gradientPanel1, "Nombre", txtName, 12, 12, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Cif", txtCif, 12, 40, 120, 110);
            ControlUtil.AddField(gradientPanel1, "Categoría", comboCategory, 12, 68, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Cat. formación", comboTrainingCategory, 12, 96, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Cat. experiencia", comboExperienceCategory, 12, 124, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Formación", txtTraining, 12, 152, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Experiencia", txtExperience, 12, 218, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Observaciones", txtComments, 12, 284, 300, 110);
            Controls.Add(gradientPanel1);
            Controls.Add(gridDocuments);
            Controls.Add(toolStrip1);
            ClientSize = new Size(520, 620);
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
