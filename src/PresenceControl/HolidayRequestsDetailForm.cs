/*
 * Modal form for one holiday request. A BindingManager ties the employee selector, two date
 * pickers, the status combo and two comment boxes to the current request, and validates that
 * employee and status are filled. Any control change marks the form dirty. Dirty state drives the
 * title asterisk and the save buttons, and it triggers a save prompt before New or closing. Saves
 * and deletes go through the Model passed in, which the list control supplies as a clone of its
 * own.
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
    /// Ficha de una solicitud de vacaciones.
    /// </summary>
    [BrowseRight(typeof(HolidayRequest))]
    public class HolidayRequestsDetailForm : Form, IDetailControl<HolidayRequest>
    {
        #region Fields

        private const int WM_KEYDOWN = 0x100;
        private static string title = "Solicitud de Vacaciones";

        private bool isDirty;
        private Model<HolidayRequest> model;
        private BindingManager<HolidayRequest> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private GradientPanel gradientPanel1;
        private EntitySelector entitySelEmployee;
        private EntitySelectorManager<Employee> entitySelEmployeeManager;
        private DateTimePicker dateStartDate;
        private DateTimePicker dateEndDate;
        private NullableComboBox comboStatusType;
        private TextBox txtEmployeeComments;
        private TextBox txtComments;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Without a model from a caller, the form builds its own over the holiday-request adapter.
        /// </summary>
        public HolidayRequestsDetailForm()
            : this(new Model<HolidayRequest>(HolidayRequestsDb.Adapter))
        {
        }

        public HolidayRequestsDetailForm(Model<HolidayRequest> model)
        {
            InitializeComponent();
            // The model is assigned and subscribed before Init, and Init creates the managers that
            // the Current setter needs, so Current must only be set after construction.
            this.model = model;
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        public HolidayRequest Current
        {
            get { return bindingManager.Current; }
            set
            {
                bindingManager.Current = value;
                // The employee selector is filled with the employee loaded by the request's
                // Employee key, or cleared when there is no request or the key is null or empty.
                // The dirty flag then follows the assigned item.
                entitySelEmployeeManager.SetItem(value == null || string.IsNullOrEmpty(value.Employee) ? null : EmployeesDb.LoadById(value.Employee));
                SetDirty(value != null && value.IsDirty);
            }
        }

        #endregion Properties

        #region Methods

        public void New()
        {
            try
            {
                // The Current setter already sets the dirty flag from the new item; the explicit
                // SetDirty(false) keeps a blank request from prompting to save.
                Current = HolidayRequestsDb.Adapter.NewItem();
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
            // With value true the title becomes "Solicitud de Vacaciones*". Both save buttons are
            // enabled only while there are unsaved changes.
            Text = title + (value ? "*" : null);
            buttonSave.Enabled = value;
            buttonSaveAndClose.Enabled = value;
        }

        private void Init()
        {
            Icon = Global.Icon;
            Text = title;
            // Both status combos get their options from the same query in the list control, which
            // runs again each time a form is built.
            comboStatusType.DataSource = HolidayRequestsListCtrl.LoadStatuses();
            entitySelEmployeeManager = new EntitySelectorManager<Employee>(entitySelEmployee);
            entitySelEmployeeManager.EntityDescriptionProperty = "Name";
            entitySelEmployeeManager.DetailEditorType = typeof(EmployeesDetailForm);
            entitySelEmployeeManager.ListEditorType = typeof(EmployeesSelector);
            entitySelEmployeeManager.Adapter = new EmployeesAdapter();

            bindingManager = new BindingManager<HolidayRequest>();
            // Employee and status must be filled before Save goes ahead; the other fields are
            // optional.
            bindingManager.AddValidation(new RequiredValidation(entitySelEmployee));
            bindingManager.AddValidation(new RequiredValidation(comboStatusType));
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(entitySelEmployee, "IdText", "Employee");
            bindingManager.AddBinding(dateStartDate, "Value", "StartDate");
            bindingManager.AddBinding(dateEndDate, "Value", "EndDate");
            bindingManager.AddBinding(comboStatusType, "SelectedId", "StatusType");
            bindingManager.AddBinding(txtEmployeeComments, "Text", "EmployeeComments");
            bindingManager.AddBinding(txtComments, "Text", "Comments");
        }

        /// <summary>
        /// Another form or list may save the same instance through the shared model, so the dirty
        /// flag is refreshed only when the changed item is the one shown here.
        /// </summary>
        private void model_ItemChanged(object sender, EventArgs<HolidayRequest> e)
        {
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        /// <summary>
        /// Returns false without saving when validation fails. With no current item, a new one is
        /// created and passed to the binding manager with UpdateSource before it is saved.
        /// Exceptions from model.Save reach the caller.
        /// </summary>
        private bool Save()
        {
            if (!bindingManager.Validate())
                return false;

            HolidayRequest item = Current;
            if (item == null)
            {
                item = HolidayRequestsDb.Adapter.NewItem();
                bindingManager.UpdateCurrent(item, UpdateType.UpdateSource);
            }
            model.Save(item);
            SetDirty(false);
            return true;
        }

        /// <summary>
        /// Returns whether the pending action may continue: true when clean, false on Cancel, the
        /// Save result on Yes (false also when saving throws), and true on No, which discards the
        /// changes.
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

        /// <summary>
        /// The OK result is set only after a successful save; NewItem in the list control relies on
        /// it to report the new request.
        /// </summary>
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

        /// <summary>
        /// A request that is null or not yet stored is only cleared from the form. A stored one is
        /// deleted through the model, and the flag is reset before Close so that closing does not
        /// ask to save it.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                HolidayRequest item = Current;
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    model.Delete(item);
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
        /// Closing for any reason, Escape included, is cancelled when the user picks Cancel or a
        /// requested save fails.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !SaveChangesIfDirty();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The model comes from the caller and can outlive this form, so the handler is removed so
        /// the model no longer calls into a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                model.ItemChanged -= model_ItemChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Escape closes with Cancel, Ctrl+S saves, Ctrl+N starts a new request, Ctrl+A saves and
        /// closes, and Ctrl+D deletes. Shortcuts act through PerformClick, so a disabled save
        /// button also blocks its shortcut.
        /// </summary>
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
            dateStartDate = new DateTimePicker();
            dateEndDate = new DateTimePicker();
            comboStatusType = new NullableComboBox();
            comboStatusType.DisplayMember = "Description";
            comboStatusType.ValueMember = "Id";
            txtEmployeeComments = new TextBox();
            txtEmployeeComments.Multiline = true;
            txtEmployeeComments.Height = 60;
            txtComments = new TextBox();
            txtComments.Multiline = true;
            txtComments.Height = 60;
            ControlUtil.AddField(gradientPanel1, "Empleado", entitySelEmployee, 12, 12, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Inicio", dateStartDate, 12, 40, 150, 110);
            ControlUtil.AddField(gradientPanel1, "Fin", dateEndDate, 12, 68, 150, 110);
            ControlUtil.AddField(gradientPanel1, "Estado", comboStatusType, 12, 96, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Comentarios del empleado", txtEmployeeComments, 12, 124, 300, 110);
            ControlUtil.AddField(gradientPanel1, "Observaciones", txtComments, 12, 190, 300, 110);
            Controls.Add(gradientPanel1);
            Controls.Add(toolStrip1);
            ClientSize = new Size(520, 296);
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
