/*
 * Edits one clock movement entered by hand. A BindingManager copies values between the controls
 * and the current Movement and flags each edit. The caller's Model saves or deletes the item and
 * raises ItemChanged, which keeps the dirty caption and save buttons in step. New, closing and
 * Escape all pass through SaveChangesIfDirty, so unsaved edits are saved, discarded or kept as the
 * user chooses.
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
    /// Ficha de un movimiento (fichaje) introducido a mano.
    /// </summary>
    [BrowseRight(typeof(Movement))]
    public class MovementsDetailForm : Form, IDetailControl<Movement>
    {
        #region Fields

        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// SetDirty appends "*" to this caption while edits are unsaved, as in "Movimiento*".
        /// </summary>
        private static string title = "Movimiento";

        private bool isDirty;
        private Model<Movement> model;
        private BindingManager<Movement> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private GradientPanel gradientPanel1;
        private EntitySelector entitySelEmployee;
        private EntitySelectorManager<Employee> entitySelEmployeeManager;
        private DateTimePicker dateInsertDate;
        private NullableComboBox comboMovementType;
        private NullableComboBox comboCaptureMethod;
        private NullableComboBox comboIncidenceType;
        private TextBox txtComments;

        #endregion Fields

        #region Constructors

        public MovementsDetailForm()
            : this(new Model<Movement>(MovementsDb.Adapter))
        {
        }

        public MovementsDetailForm(Model<Movement> model)
        {
            InitializeComponent();
            this.model = model;
            // Dispose removes this handler, so the model does not keep a closed form alive.
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        public Movement Current
        {
            get { return bindingManager.Current; }
            // The item stores only the employee id, so the selector is filled by loading that
            // employee, and a null or empty id clears it. The dirty state comes from the item, so
            // a freshly loaded one shows a clean caption.
            set
            {
                bindingManager.Current = value;
                entitySelEmployeeManager.SetItem(value == null || string.IsNullOrEmpty(value.EmployeeId) ? null : EmployeesDb.LoadById(value.EmployeeId));
                SetDirty(value != null && value.IsDirty);
            }
        }

        #endregion Properties

        #region Methods

        public void New()
        {
            try
            {
                Current = MovementsDb.Adapter.NewItem();
                // Forces a clean start whatever the new item's IsDirty reports.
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
            // The three lookup lists are read once, when the form is built. Later changes to those
            // tables are not seen until a new form is opened.
            comboIncidenceType.DataSource = IncidenceTypesDb.Load();
            comboCaptureMethod.DataSource = CaptureMethodsDb.Load();
            comboMovementType.DataSource = MovementTypesDb.Load();
            entitySelEmployeeManager = new EntitySelectorManager<Employee>(entitySelEmployee);
            entitySelEmployeeManager.EntityDescriptionProperty = "Name";
            entitySelEmployeeManager.DetailEditorType = typeof(EmployeesDetailForm);
            entitySelEmployeeManager.ListEditorType = typeof(EmployeesSelector);
            entitySelEmployeeManager.Adapter = new EmployeesAdapter();

            bindingManager = new BindingManager<Movement>();
            // Employee and movement type are required. Capture method, incidence and comments may
            // stay empty.
            bindingManager.AddValidation(new RequiredValidation(entitySelEmployee));
            bindingManager.AddValidation(new RequiredValidation(comboMovementType));
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(entitySelEmployee, "IdText", "EmployeeId");
            bindingManager.AddBinding(dateInsertDate, "Value", "InsertDate");
            bindingManager.AddBinding(comboMovementType, "SelectedId", "MovementType");
            bindingManager.AddBinding(comboCaptureMethod, "SelectedId", "CaptureMethod");
            bindingManager.AddBinding(comboIncidenceType, "SelectedId", "IncidenceType");
            bindingManager.AddBinding(txtComments, "Text", "Comments");
        }

        private void model_ItemChanged(object sender, EventArgs<Movement> e)
        {
            // Only the shown item matters, so changes to other items of the same model are
            // ignored.
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        private bool Save()
        {
            // Returns false without touching the database when a required field is empty. Model
            // exceptions reach the caller.
            if (!bindingManager.Validate())
                return false;

            Movement item = Current;
            // With no current item, a new one is created, and UpdateCurrent with UpdateSource
            // writes the controls' values into it before saving.
            if (item == null)
            {
                item = MovementsDb.Adapter.NewItem();
                bindingManager.UpdateCurrent(item, UpdateType.UpdateSource);
            }
            model.Save(item);
            SetDirty(false);
            return true;
        }

        /// <summary>
        /// True means the caller may go on: nothing was unsaved, the user chose No, or the save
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
                Movement item = Current;
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                // After confirmation, a new or missing item is only cleared from the controls, and
                // nothing is deleted in the database.
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    model.Delete(item);
                    // Resetting the dirty flag first keeps OnFormClosing from asking to save the
                    // deleted movement.
                    SetDirty(false);
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing is cancelled when the user picks Cancel or the save fails.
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
                        // Escape still goes through OnFormClosing, which may ask about unsaved
                        // edits and keep the form open.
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
        /// Builds the layout in code. The Fill panel is added before the toolstrip, so it takes
        /// only the space left below it, and each field row sits 28 units below the previous one.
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
            dateInsertDate = new DateTimePicker();
            comboMovementType = new NullableComboBox();
            comboMovementType.DisplayMember = "Description";
            comboMovementType.ValueMember = "Id";
            comboCaptureMethod = new NullableComboBox();
            comboCaptureMethod.DisplayMember = "Description";
            comboCaptureMethod.ValueMember = "Id";
            comboIncidenceType = new NullableComboBox();
            comboIncidenceType.DisplayMember = "Description";
            comboIncidenceType.ValueMember = "Id";
            txtComments = new TextBox();
            txtComments.Multiline = true;
            txtComments.Height = 60;
            dateInsertDate.Format = DateTimePickerFormat.Custom;
            dateInsertDate.CustomFormat = "dd/MM/yyyy HH:mm";
            ControlUtil.AddField(gradientPanel1, "Empleado", entitySelEmployee, 12, 12, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Fecha y hora", dateInsertDate, 12, 40, 150, 110);
            ControlUtil.AddField(gradientPanel1, "Tipo", comboMovementType, 12, 68, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Captura", comboCaptureMethod, 12, 96, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Incidencia", comboIncidenceType, 12, 124, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Observaciones", txtComments, 12, 152, 300, 110);
            Controls.Add(gradientPanel1);
            Controls.Add(toolStrip1);
            ClientSize = new Size(520, 258);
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
