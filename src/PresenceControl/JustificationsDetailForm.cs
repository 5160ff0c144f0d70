/*
 * Edits one justified absence and the documents attached to it. A BindingManager moves values
 * between the controls and the current Justification and flags each edit. The caller's Model saves
 * and deletes the item and raises ItemChanged, which keeps the caption and save buttons in step.
 * New, closing and Escape all pass through SaveChangesIfDirty before edits can be lost.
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
    /// Ficha de una ausencia justificada con sus documentos.
    /// </summary>
    [BrowseRight(typeof(Justification))]
    public class JustificationsDetailForm : Form, IDetailControl<Justification>
    {
        #region Fields

        private const int WM_KEYDOWN = 0x100;
        private static string title = "Ausencia Justificada";

        private bool isDirty;
        private Model<Justification> model;
        private DataGridView gridDocuments;
        private BindingManager<Justification> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private GradientPanel gradientPanel1;
        private EntitySelector entitySelEmployee;
        private EntitySelectorManager<Employee> entitySelEmployeeManager;
        private NullableComboBox comboJustificationType;
        private DateTimePicker dateStartDate;
        private DateTimePicker dateEndDate;
        private TextBox txtDescription;

        #endregion Fields

        #region Constructors

        public JustificationsDetailForm()
            : this(new Model<Justification>(JustificationsDb.Adapter))
        {
        }

        /// <summary>
        /// InitializeComponent must run before Init, because Init configures the controls it
        /// creates. Dispose removes the ItemChanged handler so the model does not keep a closed
        /// form alive.
        /// </summary>
        public JustificationsDetailForm(Model<Justification> model)
        {
            InitializeComponent();
            this.model = model;
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        public Justification Current
        {
            get { return bindingManager.Current; }
            // Order matters here: the binding manager must hold the new item before ShowDocuments,
            // which reads Current back from it. The item stores only the employee id, so the
            // selector is filled by loading that employee, and a null or empty id clears it.
            set
            {
                bindingManager.Current = value;
                entitySelEmployeeManager.SetItem(value == null || string.IsNullOrEmpty(value.Employee) ? null : EmployeesDb.LoadById(value.Employee));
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
                // Forces a clean start whatever the new item's IsDirty reports.
                Current = JustificationsDb.Adapter.NewItem();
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
            Text = title + (value ? "*" : null);
            buttonSave.Enabled = value;
            buttonSaveAndClose.Enabled = value;
        }

        private void Init()
        {
            Icon = Global.Icon;
            Text = title;
            // The justification types are read from the database only here, once per form.
            comboJustificationType.DataSource = JustificationTypesDb.Load();
            entitySelEmployeeManager = new EntitySelectorManager<Employee>(entitySelEmployee);
            entitySelEmployeeManager.EntityDescriptionProperty = "Name";
            entitySelEmployeeManager.DetailEditorType = typeof(EmployeesDetailForm);
            entitySelEmployeeManager.ListEditorType = typeof(EmployeesSelector);
            entitySelEmployeeManager.Adapter = new EmployeesAdapter();

            bindingManager = new BindingManager<Justification>();
            // Employee and type are the only required fields, and Save stops when either is empty.
            bindingManager.AddValidation(new RequiredValidation(entitySelEmployee));
            bindingManager.AddValidation(new RequiredValidation(comboJustificationType));
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(entitySelEmployee, "IdText", "Employee");
            bindingManager.AddBinding(comboJustificationType, "SelectedId", "JustificationType");
            bindingManager.AddBinding(dateStartDate, "Value", "StartDate");
            bindingManager.AddBinding(dateEndDate, "Value", "EndDate");
            bindingManager.AddBinding(txtDescription, "Text", "Description");
        }

        /// <summary>
        /// Compares the changed item with the shown one using ==, so changes to other items of the
        /// same model are ignored.
        /// </summary>
        private void model_ItemChanged(object sender, EventArgs<Justification> e)
        {
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        private bool Save()
        {
            // Returns false without saving when a required field is empty. Exceptions from the
            // model are left to the caller.
            if (!bindingManager.Validate())
                return false;

            Justification item = Current;
            // With no current item, a fresh one is created, and UpdateCurrent with UpdateSource
            // writes the controls' values into it.
            if (item == null)
            {
                item = JustificationsDb.Adapter.NewItem();
                bindingManager.UpdateCurrent(item, UpdateType.UpdateSource);
            }
            // Every document, including ones just attached, is stamped with this justification's
            // Id before the model saves the item.
            foreach (JustificationDocument document in item.Documents)
                document.Justification = item.Id;
            model.Save(item);
            SetDirty(false);
            return true;
        }

        /// <summary>
        /// True lets the caller drop the edits: nothing was unsaved, the user chose No, or the save
        /// succeeded. Cancel, failed validation or an exception return false.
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
                // The window stays open with its edits when validation fails.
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
                Justification item = Current;
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                // An unsaved or missing item is only cleared from the controls. Nothing reaches
                // the database and the window stays open.
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    model.Delete(item);
                    // Clearing the dirty flag before Close keeps OnFormClosing from offering to
                    // save the deleted item.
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
            // Detaching first makes the grid rebind to a fresh default view of the list.
            gridDocuments.DataSource = null;
            Justification item = Current;
            if (item == null)
                return;
            // Documents are read lazily, by the justification column equal to Id, only for saved
            // items with an empty list. A saved item with no documents is queried again on each
            // refresh.
            if (!item.IsNew && item.Documents.Count == 0)
                new JustificationDocumentsAdapter().Fill(item.Documents, "justification", item.Id);
            gridDocuments.DataSource = item.Documents.GetDefaultView();
        }

        /// <summary>
        /// Adjunta un fichero del disco; el documento guarda su ruta y se graba con la ausencia.
        /// </summary>
        private void buttonAddDocument_Click(object sender, EventArgs e)
        {
            if (Current == null)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                JustificationDocument document = new JustificationDocumentsAdapter().NewItem();
                // The full path is kept and only the file name is shown. For example, a chosen
                // file report.pdf in any folder gets the description "report.pdf".
                document.Path = dialog.FileName;
                document.Description = System.IO.Path.GetFileName(dialog.FileName);
                Current.Documents.Add(document);
            }
            SetDirty(true);
            ShowDocuments();
        }

        private void buttonRemoveDocument_Click(object sender, EventArgs e)
        {
            if (gridDocuments.SelectedRows.Count == 0)
                return;
            ((JustificationDocument)gridDocuments.SelectedRows[0].DataBoundItem).Delete();
            SetDirty(true);
            ShowDocuments();
        }

        private void OpenDocument()
        {
            // Uses the first selected row's document, if any. Errors from starting its stored
            // path, such as a missing file, go to ExceptionHandler.
            JustificationDocument document = gridDocuments.SelectedRows.Count > 0 ? gridDocuments.SelectedRows[0].DataBoundItem as JustificationDocument : null;
            try
            {
                if (document != null)
                    System.Diagnostics.Process.Start(document.Path);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The close is cancelled when the user picks Cancel or the save fails. This also runs
            // for closes started by Escape.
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
            // Handled shortcuts return true, so the focused control never sees them. Ctrl+A
            // therefore saves and closes instead of selecting text.
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        // Escape sets Cancel, but OnFormClosing may still ask about unsaved edits
                        // and keep the window open.
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                    case Keys.Control | Keys.S:
                        buttonSave.PerformClick();
                        return true;
                    case Keys.Control | Keys.N:
                        buttonNew.PerformClick();
                        return true;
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
        /// Builds the layout in code. The Fill panel is added before the grid and toolstrip, so it
        /// gets only the space they leave. A double-click on a data row, but not on the header,
        /// opens that row's document.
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
            entitySelEmployee = new EntitySelector();
            comboJustificationType = new NullableComboBox();
            comboJustificationType.DisplayMember = "Description";
            comboJustificationType.ValueMember = "Id";
            dateStartDate = new DateTimePicker();
            dateEndDate = new DateTimePicker();
            txtDescription = new TextBox();
            txtDescription.Multiline = true;
            txtDescription.Height = 60;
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
            dateStartDate.Format = DateTimePickerFormat.Custom;
            dateStartDate.CustomFormat = "dd/MM/yyyy HH:mm";
            dateEndDate.Format = DateTimePickerFormat.Custom;
            dateEndDate.CustomFormat = "dd/MM/yyyy HH:mm";
            ControlUtil.AddField(gradientPanel1, "Empleado", entitySelEmployee, 12, 12, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Tipo", comboJustificationType, 12, 40, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Inicio", dateStartDate, 12, 68, 150, 110);
            ControlUtil.AddField(gradientPanel1, "Fin", dateEndDate, 12, 96, 150, 110);
            ControlUtil.AddField(gradientPanel1, "Descripción", txtDescription, 12, 124, 300, 110);
            Controls.Add(gradientPanel1);
            Controls.Add(gridDocuments);
            Controls.Add(toolStrip1);
            ClientSize = new Size(520, 400);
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
