/*
 * An employee edit dialog: a BindingManager ties the controls on the tabs to the current Employee,
 * and ShowDetails fills the data that hangs off it (one cost row per work-day period type, the
 * justified absences and the employee's own calendar). Setting Current rebinds the controls and
 * takes the dirty state from the item. Control edits, cost-grid edits and calendar edits all mark
 * the form dirty, which enables the save buttons and adds an asterisk to the title. Save
 * validates, stamps each cost row with the employee id and saves through the model. New and
 * closing ask first whether to save pending changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.SystemBase;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ficha del empleado: datos personales y laborales, costes por tipo de hora, ausencias
    /// justificadas y calendario laboral propio, que se guardan con el empleado.
    /// </summary>
    [BrowseRight(typeof(Employee))]
    public class EmployeesDetailForm : Form, IDetailControl<Employee>
    {
        #region Fields

        private const int WM_KEYDOWN = 0x100;
        private static string title = "Empleado";

        /// <summary>
        /// This flag decides whether SaveChangesIfDirty asks the user anything.
        /// </summary>
        private bool isDirty;
        private Model<Employee> model;
        /// <summary>
        /// Created in Init, so Current and Save are usable only after the constructor has run.
        /// </summary>
        private BindingManager<Employee> bindingManager;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private TabControl tabControl1;
        private TabPage tabPersonal;
        private TabPage tabWork;
        private TabPage tabCosts;
        private TabPage tabJustifications;
        private TabPage tabCalendar;
        private TextBox txtName;
        private TextBox txtLogin;
        private TextBox txtCif;
        private TextBox txtSocialSecurityNumber;
        private CheckBox checkMale;
        private NullableDateTimePicker dateBirthday;
        private TextBox txtAddressLine1;
        private TextBox txtAddressLine2;
        private TextBox txtPostalCode;
        private TextBox txtPhone1;
        private TextBox txtPhone2;
        private TextBox txtMail1;
        private TextBox txtComments;
        private TextBox txtIdLocal;
        private TextBox txtPrivilege;
        private TextBox txtPassword;
        private NullableComboBox comboDepartment;
        private NullableComboBox comboEmployeeStatus;
        private NullableComboBox comboContractType;
        private NullableComboBox comboProfessionalCategory;
        private DateTimePicker dateHireDate;
        private NullableDateTimePicker dateEndOfContract;
        private NullableDateTimePicker dateTerminationDate;
        private TextBox txtTerminationComments;
        private CheckBox checkActive;
        private TextBox txtCostPerHour;
        private TextBox txtCostPerExtraHour;
        private CheckBox checkUseCustomCosts;
        private DataGridView gridCosts;
        private DataGridView gridJustifications;
        private WorkCalendarCtrl calendarCtrl;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Without an outside model, the form builds its own over a new EmployeesAdapter.
        /// </summary>
        public EmployeesDetailForm()
            : this(new Model<Employee>(new EmployeesAdapter()))
        {
        }

        /// <summary>
        /// The model may come from outside and outlive the form, which is why Dispose removes this
        /// handler.
        /// </summary>
        public EmployeesDetailForm(Model<Employee> model)
        {
            InitializeComponent();
            this.model = model;
            this.model.ItemChanged += model_ItemChanged;
            Init();
        }

        #endregion Constructors

        #region Properties

        public Employee Current
        {
            get { return bindingManager.Current; }
            set
            {
                // Order matters: controls are bound first, ShowDetails then reads the new Current,
                // and the dirty state is set last so that changes raised during binding do not
                // decide it.
                bindingManager.Current = value;
                ShowDetails();
                SetDirty(value != null && value.IsDirty);
            }
        }

        #endregion Properties

        #region Methods

        public void New()
        {
            try
            {
                Current = EmployeesDb.NewItem();
                // The form is forced clean even if the new item reports itself dirty, so an
                // untouched new employee does not prompt a save.
                SetDirty(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Only the wait cursor shows the busy state; the controls stay enabled.
        /// </summary>
        public void SetBussy(bool value)
        {
            UseWaitCursor = value;
        }

        public void SetDirty(bool value)
        {
            isDirty = value;
            // When the form is clean, concatenating null leaves just the title.
            Text = title + (value ? "*" : null);
            buttonSave.Enabled = value;
            buttonSaveAndClose.Enabled = value;
            // El ID en terminal forma parte de la clave del empleado, con la que se asignan sus marcajes.
            txtIdLocal.ReadOnly = Current != null && !Current.IsNew;
        }

        private void Init()
        {
            Icon = Global.Icon;
            Text = title;

            // The combo lists are loaded once, when the form opens, and are not refreshed
            // afterwards.
            comboDepartment.DataSource = OrganizationsDb.Load();
            comboEmployeeStatus.DataSource = EmployeeStatusesDb.Load();
            comboContractType.DataSource = ContractTypesDb.Load();
            comboProfessionalCategory.DataSource = ProfessionalCategoriesDb.Load();
            EconomicCostsGridStyles.Apply(gridCosts);
            EmployeeJustificationGridStyles.Apply(gridJustifications);

            bindingManager = new BindingManager<Employee>();
            // Save stops and returns false when the name or the terminal ID is empty.
            bindingManager.AddValidation(new RequiredValidation(txtName));
            bindingManager.AddValidation(new RequiredValidation(txtIdLocal));
            // Any edit in a bound control marks the form dirty.
            bindingManager.ControlChanged += delegate { SetDirty(true); };
            bindingManager.AddBinding(txtName, "Text", "Name");
            bindingManager.AddBinding(txtLogin, "Text", "Login");
            bindingManager.AddBinding(txtCif, "Text", "Cif");
            bindingManager.AddBinding(txtSocialSecurityNumber, "Text", "SocialSecurityNumber");
            bindingManager.AddBinding(checkMale, "Checked", "Male");
            bindingManager.AddBinding(dateBirthday, "BindableValue", "Birthday");
            bindingManager.AddBinding(txtAddressLine1, "Text", "AddressLine1");
            bindingManager.AddBinding(txtAddressLine2, "Text", "AddressLine2");
            bindingManager.AddBinding(txtPostalCode, "Text", "PostalCode");
            bindingManager.AddBinding(txtPhone1, "Text", "Phone1");
            bindingManager.AddBinding(txtPhone2, "Text", "Phone2");
            bindingManager.AddBinding(txtMail1, "Text", "Mail1");
            bindingManager.AddBinding(txtComments, "Text", "Comments");
            bindingManager.AddBinding(txtIdLocal, "Text", "IdLocal");
            bindingManager.AddBinding(txtPrivilege, "Text", "Privilege");
            bindingManager.AddBinding(txtPassword, "Text", "Password");
            // SelectedId reads the combo's ValueMember, which NewCombo sets to "Id".
            bindingManager.AddBinding(comboDepartment, "SelectedId", "Department");
            bindingManager.AddBinding(comboEmployeeStatus, "SelectedId", "EmployeeStatus");
            bindingManager.AddBinding(comboContractType, "SelectedId", "ContractType");
            bindingManager.AddBinding(comboProfessionalCategory, "SelectedId", "ProfessionalCategory");
            bindingManager.AddBinding(dateHireDate, "Value", "HireDate");
            bindingManager.AddBinding(dateEndOfContract, "BindableValue", "EndOfContract");
            bindingManager.AddBinding(dateTerminationDate, "BindableValue", "TerminationDate");
            bindingManager.AddBinding(txtTerminationComments, "Text", "TerminationComments");
            bindingManager.AddBinding(checkActive, "Checked", "Active");
            bindingManager.AddBinding(txtCostPerHour, "Text", "CostPerHour");
            bindingManager.AddBinding(txtCostPerExtraHour, "Text", "CostPerExtraHour");
            bindingManager.AddBinding(checkUseCustomCosts, "Checked", "UseCustomCosts");

            gridCosts.CellValueChanged += delegate { SetDirty(true); };
            comboProfessionalCategory.SelectedIndexChanged += delegate
            {
                // When the binding manager itself sets the combo while loading an employee, this
                // is skipped; ShowDetails computes the category costs anyway.
                if (!bindingManager.IsUpdatingControl)
                    ShowCategoryCosts();
            };
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
        }

        /// <summary>
        /// Muestra lo que cuelga del empleado: un coste por cada tipo de hora, sus ausencias y su
        /// calendario.
        /// </summary>
        private void ShowDetails()
        {
            Employee employee = Current;
            // The grids are unbound first, so a null Current leaves them empty and rebinding later
            // shows the new lists.
            gridCosts.DataSource = null;
            gridJustifications.DataSource = null;
            if (employee == null)
                return;

            // Costs are read from the database only for a saved employee whose list is still
            // empty, so a list that is already loaded or edited is not reloaded.
            if (!employee.IsNew && employee.WorkPeriodCosts.Count == 0)
                EmployeeWorkPeriodCostsDb.Fill(employee.WorkPeriodCosts, "employee", employee.Id);
            // Adds a blank cost for each period type with no row yet. For example, with types 1, 2
            // and 3 and stored costs for 1 and 3, only a row for type 2 is added.
            foreach (WorkDayPeriodType type in WorkDayPeriodTypesDb.Load())
            {
                bool found = false;
                foreach (EmployeeWorkPeriodCost cost in employee.WorkPeriodCosts)
                    found |= cost.WorkPeriodType == type.Id;
                if (!found)
                {
                    EmployeeWorkPeriodCost cost = EmployeeWorkPeriodCostsDb.NewItem();
                    cost.WorkPeriodType = type.Id;
                    cost.WorkPeriodTypeDescription = type.Description;
                    employee.WorkPeriodCosts.Add(cost);
                }
            }
            // Category costs are set before binding, so the grid shows them from the start.
            ShowCategoryCosts();
            gridCosts.DataSource = employee.WorkPeriodCosts;

            // A new employee has no stored absences, so that grid stays unbound.
            if (!employee.IsNew)
                gridJustifications.DataSource = JustificationsDb.Load("employee", employee.Id);

            // The calendar control exists only once its tab has been opened; until then there is
            // nothing to refresh.
            if (calendarCtrl != null)
                calendarCtrl.Current = GetCalendar(employee);
        }

        /// <summary>
        /// Each row also shows what its hour type costs in the professional category chosen in the form.
        /// </summary>
        private void ShowCategoryCosts()
        {
            if (Current == null)
                return;
            // Read from the combo, so the costs follow a category change before it is saved. A
            // null id gives 0 on every row.
            object category = comboProfessionalCategory.SelectedId;
            foreach (EmployeeWorkPeriodCost cost in Current.WorkPeriodCosts)
            {
                // This makes one lookup per cost row. A category with no cost for that period type
                // also gives 0.
                ProfessionalCategoryCost categoryCost = category != null
                    ? ProfessionalCategoryCostsDb.LoadFirst("professionalCategory", category, "workPeriodType", cost.WorkPeriodType) : null;
                cost.ProfessionalCategoryCost = categoryCost == null ? 0 : categoryCost.Cost;
            }
        }

        /// <summary>
        /// El calendario propio del empleado: el guardado, o uno nuevo que se guarda con él.
        /// </summary>
        private static WorkCalendar GetCalendar(Employee employee)
        {
            // The stored calendar is loaded only once; after that the employee keeps it in its
            // Calendar property.
            if (employee.Calendar == null && !string.IsNullOrEmpty(employee.CalendarId))
            {
                employee.Calendar = WorkCalendarsDb.LoadById(employee.CalendarId);
                if (employee.Calendar != null)
                    WorkCalendarsDetailForm.FillCalendar(employee.Calendar);
            }
            // Reached when CalendarId is empty or no calendar was found for it. The new calendar
            // takes the employee's name and is flagged as an employee calendar.
            if (employee.Calendar == null)
            {
                WorkCalendar calendar = WorkCalendarsDb.NewItem();
                calendar.Description = employee.Name;
                calendar.IsEmployeeCalendar = true;
                employee.Calendar = calendar;
            }
            return employee.Calendar;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // El calendario se construye la primera vez que se abre su pestaña.
            if (tabControl1.SelectedTab != tabCalendar || calendarCtrl != null || Current == null)
                return;
            // The control is built once; later openings of the tab reuse it, and ShowDetails keeps
            // it up to date.
            calendarCtrl = new WorkCalendarCtrl();
            calendarCtrl.Dock = DockStyle.Fill;
            calendarCtrl.ViewType = WorkCalendarCtrl.ViewTypes.PrivateCalendar;
            // Calendar edits mark the whole form dirty, so saving or closing covers them too.
            calendarCtrl.DirtyChanged += delegate { SetDirty(true); };
            tabCalendar.Controls.Add(calendarCtrl);
            calendarCtrl.Current = GetCalendar(Current);
        }

        private void model_ItemChanged(object sender, EventArgs<Employee> e)
        {
            // Changes to other items in the model leave this form's dirty state alone.
            if (e.Item == Current)
                SetDirty(e.Item.IsDirty);
        }

        private bool Save()
        {
            // On a validation failure nothing is written, and the false result keeps Save and
            // Close from closing.
            if (!bindingManager.Validate())
                return false;

            Employee employee = Current;
            if (employee == null)
            {
                // With no current item, a new employee is created and filled from the controls.
                employee = EmployeesDb.NewItem();
                bindingManager.UpdateCurrent(employee, UpdateType.UpdateSource);
            }
            // Commits any cell still being edited in the cost grid, so its value is included in
            // the save.
            gridCosts.EndEdit();
            // Each cost row gets the employee's Id before model.Save.
            foreach (EmployeeWorkPeriodCost cost in employee.WorkPeriodCosts)
                cost.Employee = employee.Id;
            model.Save(employee);
            // If model.Save throws, these lines do not run and the form stays dirty.
            if (calendarCtrl != null)
                calendarCtrl.IsDirty = false;
            SetDirty(false);
            return true;
        }

        private bool SaveChangesIfDirty()
        {
            // Returns true when the caller may go on: no changes, the user chose No, or the save
            // succeeded.
            if (!isDirty)
                return true;
            DialogResult answer = AppMsgBox.ShowYesNoCancelQuestion(AppResources.QuestionSaveChanges);
            // Cancel stops the caller; No discards the changes; Yes returns whatever Save returns,
            // and an exception counts as false.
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
                // The result is ignored; after a validation failure the form just stays dirty and
                // open.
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
                Employee item = Current;
                // The question is asked even when there is no current item or the item is new.
                if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                // A missing or unsaved employee is only cleared from the controls; nothing is
                // deleted from the database.
                if (item == null || item.IsNew)
                    bindingManager.Clear();
                else
                {
                    // The rights check comes before the delete; if it throws, the handler below
                    // reports it and nothing is deleted.
                    AppSecurity.AssertRights(BuiltInRight.Delete, typeof(Employee));
                    EmployeesDb.Delete(item);
                    model.List.Remove(item);
                    // The form is cleared before Close, so OnFormClosing does not offer to save
                    // the deleted employee.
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
            // Closing goes ahead only when SaveChangesIfDirty allows it, so Cancel in the question
            // keeps the form open.
            e.Cancel = !SaveChangesIfDirty();
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks from a model that may outlive this form.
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
                        // Close still runs OnFormClosing, so unsaved changes are asked about even
                        // with Escape.
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                    case Keys.Control | Keys.S:
                        buttonSave.PerformClick();
                        return true;
                    case Keys.Control | Keys.N:
                        buttonNew.PerformClick();
                        return true;
                    // Ctrl+A saves and closes.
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

        private static NullableComboBox NewCombo()
        {
            NullableComboBox combo = new NullableComboBox();
            // The combo shows each item's Description and returns its Id through SelectedId.
            combo.DisplayMember = "Description";
            combo.ValueMember = "Id";
            return combo;
        }

        /// <summary>
        /// The tab control is added before the toolbar so that the top-docked toolbar is placed
        /// first and the tabs fill what remains. The cost grid and costs panel follow the same
        /// rule.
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

            tabControl1 = new TabControl();
            tabControl1.Dock = DockStyle.Fill;
            tabPersonal = new TabPage("Datos personales");
            tabWork = new TabPage("Datos laborales");
            tabCosts = new TabPage("Costes");
            tabJustifications = new TabPage("Ausencias justificadas");
            tabCalendar = new TabPage("Calendario");
            tabControl1.TabPages.AddRange(new TabPage[] { tabPersonal, tabWork, tabCosts, tabJustifications, tabCalendar });

            txtName = new TextBox();
            txtLogin = new TextBox();
            txtCif = new TextBox();
            txtSocialSecurityNumber = new TextBox();
            checkMale = new CheckBox();
            dateBirthday = new NullableDateTimePicker();
            txtAddressLine1 = new TextBox();
            txtAddressLine2 = new TextBox();
            txtPostalCode = new TextBox();
            txtPhone1 = new TextBox();
            txtPhone2 = new TextBox();
            txtMail1 = new TextBox();
            txtComments = new TextBox();
            txtComments.Multiline = true;
            txtComments.Height = 50;
            ControlUtil.AddField(tabPersonal, "Nombre", txtName, 10, 10, 300, 120);
            ControlUtil.AddField(tabPersonal, "Dni", txtLogin, 10, 36, 120, 120);
            ControlUtil.AddField(tabPersonal, "Cif", txtCif, 10, 62, 120, 120);
            ControlUtil.AddField(tabPersonal, "Nº Seguridad Social", txtSocialSecurityNumber, 10, 88, 160, 120);
            ControlUtil.AddField(tabPersonal, "Varón", checkMale, 10, 114, 20, 120);
            ControlUtil.AddField(tabPersonal, "Fecha de nacimiento", dateBirthday, 10, 140, 120, 120);
            ControlUtil.AddField(tabPersonal, "Dirección", txtAddressLine1, 10, 166, 300, 120);
            ControlUtil.AddField(tabPersonal, "", txtAddressLine2, 10, 192, 300, 120);
            ControlUtil.AddField(tabPersonal, "Código postal", txtPostalCode, 10, 218, 80, 120);
            ControlUtil.AddField(tabPersonal, "Teléfono", txtPhone1, 10, 244, 120, 120);
            ControlUtil.AddField(tabPersonal, "Móvil", txtPhone2, 260, 244, 120, 120);
            ControlUtil.AddField(tabPersonal, "E-mail", txtMail1, 10, 270, 300, 120);
            ControlUtil.AddField(tabPersonal, "Observaciones", txtComments, 10, 296, 380, 120);
            txtIdLocal = new TextBox();
            txtPrivilege = new TextBox();
            txtPassword = new TextBox();
            comboDepartment = NewCombo();
            comboEmployeeStatus = NewCombo();
            comboContractType = NewCombo();
            comboProfessionalCategory = NewCombo();
            dateHireDate = new DateTimePicker();
            dateEndOfContract = new NullableDateTimePicker();
            dateTerminationDate = new NullableDateTimePicker();
            txtTerminationComments = new TextBox();
            checkActive = new CheckBox();
            ControlUtil.AddField(tabWork, "ID en terminal", txtIdLocal, 10, 10, 80, 120);
            ControlUtil.AddField(tabWork, "Privilegio", txtPrivilege, 10, 36, 80, 120);
            ControlUtil.AddField(tabWork, "Contraseña", txtPassword, 10, 62, 120, 120);
            ControlUtil.AddField(tabWork, "Organización", comboDepartment, 10, 88, 250, 120);
            ControlUtil.AddField(tabWork, "Situación laboral", comboEmployeeStatus, 10, 114, 250, 120);
            ControlUtil.AddField(tabWork, "Tipo de contrato", comboContractType, 10, 140, 250, 120);
            ControlUtil.AddField(tabWork, "Categoría profesional", comboProfessionalCategory, 10, 166, 250, 120);
            ControlUtil.AddField(tabWork, "Fecha de alta", dateHireDate, 10, 192, 120, 120);
            ControlUtil.AddField(tabWork, "Fin de contrato", dateEndOfContract, 10, 218, 120, 120);
            ControlUtil.AddField(tabWork, "Fecha de baja", dateTerminationDate, 10, 244, 120, 120);
            ControlUtil.AddField(tabWork, "Motivo de la baja", txtTerminationComments, 10, 270, 300, 120);
            ControlUtil.AddField(tabWork, "Activo", checkActive, 10, 296, 20, 120);
            txtCostPerHour = new TextBox();
            txtCostPerExtraHour = new TextBox();
            checkUseCustomCosts = new CheckBox();
            checkUseCustomCosts.Text = "Usar costes personalizados";
            checkUseCustomCosts.AutoSize = true;
            Panel costsPanel = new Panel();
            costsPanel.Dock = DockStyle.Top;
            costsPanel.Height = 90;
            ControlUtil.AddField(costsPanel, "Coste por hora", txtCostPerHour, 10, 8, 80, 120);
            ControlUtil.AddField(costsPanel, "Coste por hora extra", txtCostPerExtraHour, 10, 34, 80, 120);
            checkUseCustomCosts.Location = new Point(10, 62);
            costsPanel.Controls.Add(checkUseCustomCosts);
            gridCosts = new DataGridView();
            gridCosts.Dock = DockStyle.Fill;
            tabCosts.Controls.Add(gridCosts);
            tabCosts.Controls.Add(costsPanel);

            gridJustifications = new DataGridView();
            gridJustifications.Dock = DockStyle.Fill;
            tabJustifications.Controls.Add(gridJustifications);

            Controls.Add(tabControl1);
            Controls.Add(toolStrip1);
            ClientSize = new Size(640, 420);
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        #endregion Methods
    }
}
