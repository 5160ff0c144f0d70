/*
 * Edits one work day type in a modal form. The header fields are bound to Current through a
 * BindingManager, and two grids show its work periods and incidences, loaded from the database the
 * first time a saved day type is shown. Periods and incidences are added, edited or marked deleted
 * only in the item's collections. Nothing is written until Save hands the whole item to the model
 * and then resets the work calendar data for it. A dirty flag, raised by control edits, detail
 * changes and the model's ItemChanged events, drives the title asterisk, the save buttons and the
 * save prompt asked before New and before closing.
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
    /// Ficha de una jornada (tipo de día de trabajo) con sus periodos e incidencias.
    /// </summary>
    [BrowseRight(typeof(WorkDayType))]
    public class WorkDaysDetailForm : Form, IDetailControl<WorkDayType>
    {
        #region Fields

        /// <summary>
        /// This is the Windows key-down message; ProcessCmdKey handles its shortcuts only for this
        /// message.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Static caption; SetDirty appends an asterisk to it while there are unsaved changes.
        /// </summary>
        private static string title = "Jornada";

        /// <summary>
        /// Mirrors the last SetDirty call; when it is false, SaveChangesIfDirty asks nothing.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Every save and delete goes through this model, and its ItemChanged event keeps the dirty
        /// flag in step for the item on display.
        /// </summary>
        private Model<WorkDayType> model;
        private BindingManager<WorkDayType> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private GradientPanel gradientPanel1;
        private TextBox txtDescription;
        private ColorCombo comboColor;
        private CheckBox checkIsFlexible;
        private NullableComboBox comboDefaultWorkPeriodType;
        private NullableComboBox comboExcessWorkPeriodType;
        private TabControl tabDetails;
        private DataGridView gridPeriods;
        private DataGridView gridIncidences;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds its own model over WorkDayTypesDb.Adapter; the other constructor takes a model
        /// supplied by the caller.
        /// </summary>
        public WorkDaysDetailForm()
            : this(new Model<WorkDayType>(WorkDayTypesDb.Adapter))
        {
        }

        public WorkDaysDetailForm(Model<WorkDayType> model)
        {
            // The controls must exist before Init sets the combo data sources and binds them, and
            // the ItemChanged handler is attached before any item is shown.
            InitializeComponent();
            this.model = model;
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Setting this rebinds the controls, reloads the detail grids and takes the dirty state
        /// from the item itself, so a null or unchanged item leaves the save buttons disabled.
        /// Unsaved changes of the previous item are not asked about here.
        /// </summary>
        public WorkDayType Current
        {
            get { return bindingManager.Current; }
            set
            {
                bindingManager.Current = value;
                ShowDetails();
                SetDirty(value != null && value.IsDirty);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows a fresh day type from the adapter without any save prompt, because buttonNew_Click
        /// asks first. Errors go to the shared exception handler.
        /// </summary>
        public void New()
        {
            try
            {
                Current = WorkDayTypesDb.Adapter.NewItem();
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

        /// <summary>
        /// For example, SetDirty(true) gives the title "Jornada*" and enables both save buttons,
        /// while SetDirty(false) gives "Jornada" and disables them.
        /// </summary>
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
            // Each combo gets a list of its own, since two combos over one list share its current
            // position in the form's binding context and would move together.
            comboExcessWorkPeriodType.DataSource = WorkDayPeriodTypesDb.Load();
            comboDefaultWorkPeriodType.DataSource = WorkDayPeriodTypesDb.Load();
            WorkPeriodsGridStyles.Apply(gridPeriods);
            // Incidences are only shown here; they are added from the toolbar and edited by double
            // click in IncidencesDetailForm.
            gridIncidences.AutoGenerateColumns = false;
            gridIncidences.ReadOnly = true;
            gridIncidences.AllowUserToAddRows = false;
            gridIncidences.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridIncidences.Columns.Add(GridUtil.CreateTextBoxColumn("Tipo", "IncidenceTypeDescription", DataGridViewAutoSizeColumnMode.Fill));
            gridIncidences.Columns.Add(GridUtil.CreateTextBoxColumn("Inicio", "StartTime", 60, "HH:mm"));
            gridIncidences.Columns.Add(GridUtil.CreateTextBoxColumn("Minutos", "Minutes", 60));

            // The description is required before Save, and any edit in a bound control marks the
            // form dirty. Each binding pairs a control property with a WorkDayType property.
            bindingManager = new BindingManager<WorkDayType>();
            bindingManager.AddValidation(new RequiredValidation(txtDescription));
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(txtDescription, "Text", "Description");
            bindingManager.AddBinding(comboColor, "SelectedArgb", "Color");
            bindingManager.AddBinding(checkIsFlexible, "Checked", "IsFlexible");
            bindingManager.AddBinding(comboDefaultWorkPeriodType, "SelectedId", "DefaultWorkPeriodType");
            bindingManager.AddBinding(comboExcessWorkPeriodType, "SelectedId", "ExcessWorkPeriodType");
        }

        /// <summary>
        /// Changes to other items of the model are ignored.
        /// </summary>
        private void model_ItemChanged(object sender, EventArgs<WorkDayType> e)
        {
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        /// <summary>
        /// Returns false and saves nothing when validation fails. With no current item, a new one
        /// is created and filled from the controls. WorkCalendarUtil.Reset runs only after
        /// model.Save returns, and exceptions reach the caller.
        /// </summary>
        private bool Save()
        {
            if (!bindingManager.Validate())
                return false;

            WorkDayType item = Current;
            if (item == null)
            {
                item = WorkDayTypesDb.Adapter.NewItem();
                bindingManager.UpdateCurrent(item, UpdateType.UpdateSource);
            }
            model.Save(item);
            WorkCalendarUtil.Reset(item);
            SetDirty(false);
            return true;
        }

        /// <summary>
        /// True means go on: there is nothing to save, the user chose No, or the user chose Yes and
        /// the save succeeded. Cancel, a failed validation or an exception give false.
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
        /// The dialog result is OK only after a successful save; a failed validation leaves the
        /// form open.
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
        /// System day types are refused before any confirmation. A new or missing item has nothing
        /// in the database, so only the controls are cleared and the form stays open. A saved item
        /// is deleted through the model and the form closes.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                WorkDayType item = Current;
                if (item != null && item.IsSystem)
                {
                    AppMsgBox.ShowInfo("La jornada es de sistema y no se puede eliminar");
                    return;
                }
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    model.Delete(item);
                    // Clearing the flag first keeps OnFormClosing from offering to save the item
                    // just deleted.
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
        /// Muestra los periodos y las incidencias de la jornada, leídos de la base de datos la
        /// primera vez que se abre una jornada guardada.
        /// </summary>
        private void ShowDetails()
        {
            // Detaching first leaves both grids empty when there is no current item.
            gridPeriods.DataSource = null;
            gridIncidences.DataSource = null;
            WorkDayType item = Current;
            if (item == null)
                return;
            // A saved item with both collections empty is read from the database, and for one that
            // truly has no periods or incidences this read repeats each time the details are
            // shown. New items are never read.
            if (!item.IsNew && item.WorkPeriods.Count == 0 && item.Incidences.Count == 0)
            {
                WorkDayPeriodsDb.Fill(item.WorkPeriods, "workDayId", item.Id);
                IncidencesDb.Fill(item.Incidences, "workDayId", item.Id);
            }
            gridPeriods.DataSource = item.WorkPeriods.GetDefaultView();
            gridIncidences.DataSource = item.Incidences.GetDefaultView();
        }

        /// <summary>
        /// The dialog edits the period object itself, and a new period joins Current.WorkPeriods
        /// only when the dialog returns OK. The change reaches the database only with the next
        /// Save.
        /// </summary>
        private void EditPeriod(WorkDayPeriod period, bool isNew)
        {
            if (Current == null || period == null)
                return;
            using (WorkPeriodsDetailForm form = new WorkPeriodsDetailForm(period))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
            }
            if (isNew)
                Current.WorkPeriods.Add(period);
            SetDirty(true);
            ShowDetails();
        }

        private void EditIncidence(Incidence incidence, bool isNew)
        {
            if (Current == null || incidence == null)
                return;
            using (IncidencesDetailForm form = new IncidencesDetailForm(incidence))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
            }
            if (isNew)
                Current.Incidences.Add(incidence);
            SetDirty(true);
            ShowDetails();
        }

        private void buttonNewPeriod_Click(object sender, EventArgs e)
        {
            if (Current == null)
                return;
            // The new period is linked to the day type both by id and by reference before the
            // dialog sees it; EditPeriod adds it to the collection only if the dialog is accepted.
            WorkDayPeriod period = WorkDayPeriodsDb.NewItem();
            period.WorkDayId = Current.Id;
            period.WorkDayType = Current;
            EditPeriod(period, true);
        }

        private void buttonNewIncidence_Click(object sender, EventArgs e)
        {
            if (Current == null)
                return;
            Incidence incidence = IncidencesDb.NewItem();
            incidence.WorkDayId = Current.Id;
            incidence.WorkDayType = Current;
            EditIncidence(incidence, true);
        }

        private void buttonDeleteDetail_Click(object sender, EventArgs e)
        {
            // Tab 0 holds the periods grid and any other tab the incidences grid. Only the first
            // selected row is used, and its entity is marked deleted, to be removed when the day
            // type is saved.
            DataGridView grid = tabDetails.SelectedIndex == 0 ? gridPeriods : gridIncidences;
            if (grid.SelectedRows.Count == 0)
                return;
            ((Entity)grid.SelectedRows[0].DataBoundItem).Delete();
            SetDirty(true);
            ShowDetails();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing is cancelled when the user picks Cancel in the save prompt or the requested
            // save fails.
            e.Cancel = !SaveChangesIfDirty();
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The model may come from the caller and outlive the form, so the handler is detached
            // to stop it calling into a disposed form.
            if (disposing)
                model.ItemChanged -= model_ItemChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Escape closes with Cancel, still passing through the save prompt in OnFormClosing.
        /// Ctrl+S saves, Ctrl+N starts a new item, Ctrl+A saves and closes, and Ctrl+D deletes.
        /// PerformClick does nothing on a disabled button, so Ctrl+S on a clean form is ignored.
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

        /// <summary>
        /// Double clicks on a grid header row have RowIndex -1 and are ignored; the form has a
        /// fixed size and opens centred on its parent.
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
            comboColor = new ColorCombo();
            comboColor.InitWithWebColors();
            checkIsFlexible = new CheckBox();
            checkIsFlexible.AutoSize = true;
            comboDefaultWorkPeriodType = new NullableComboBox();
            comboDefaultWorkPeriodType.DisplayMember = "Description";
            comboDefaultWorkPeriodType.ValueMember = "Id";
            comboExcessWorkPeriodType = new NullableComboBox();
            comboExcessWorkPeriodType.DisplayMember = "Description";
            comboExcessWorkPeriodType.ValueMember = "Id";
            tabDetails = new TabControl();
            tabDetails.Dock = DockStyle.Bottom;
            tabDetails.Height = 220;
            TabPage tabPeriods = new TabPage("Periodos de trabajo");
            TabPage tabIncidences = new TabPage("Incidencias");
            tabDetails.TabPages.Add(tabPeriods);
            tabDetails.TabPages.Add(tabIncidences);
            gridPeriods = new DataGridView();
            gridPeriods.Dock = DockStyle.Fill;
            gridPeriods.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) EditPeriod(GridUtil.GetDataBountItem(gridPeriods, e.RowIndex) as WorkDayPeriod, false); };
            tabPeriods.Controls.Add(gridPeriods);
            gridIncidences = new DataGridView();
            gridIncidences.Dock = DockStyle.Fill;
            gridIncidences.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) EditIncidence(GridUtil.GetDataBountItem(gridIncidences, e.RowIndex) as Incidence, false); };
            tabIncidences.Controls.Add(gridIncidences);
            toolStrip1.Items.Add(new ToolStripSeparator());
            toolStrip1.Items.Add(new ToolStripButton("Nuevo periodo", null, buttonNewPeriod_Click));
            toolStrip1.Items.Add(new ToolStripButton("Nueva incidencia", null, buttonNewIncidence_Click));
            toolStrip1.Items.Add(new ToolStripButton("Quitar periodo o incidencia", null, buttonDeleteDetail_Click));
            ControlUtil.AddField(gradientPanel1, "Descripción", txtDescription, 12, 12, 250, 110);
            ControlUtil.AddField(gradientPanel1, "Color", comboColor, 12, 40, 150, 110);
            ControlUtil.AddField(gradientPanel1, "Flexible", checkIsFlexible, 12, 68, 20, 110);
            ControlUtil.AddField(gradientPanel1, "Tipo de hora", comboDefaultWorkPeriodType, 12, 96, 200, 110);
            ControlUtil.AddField(gradientPanel1, "Horas de exceso", comboExcessWorkPeriodType, 12, 124, 200, 110);
            Controls.Add(gradientPanel1);
            Controls.Add(tabDetails);
            Controls.Add(toolStrip1);
            ClientSize = new Size(520, 420);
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
