/*
 * Builds the main window of the attendance application and routes its menus, toolbar buttons and
 * tray icon to the screens and tasks they open. The constructor reads Global.RunMode and fills
 * dbAppFramework with sections and items, so some run modes see many more screens than others. The
 * framework's events then apply a browse-right check before any screen other than StartControl is
 * shown, and configure screens as they are created. Downloading movements runs on a
 * BackgroundWorker, and SetTerminalWorking locks the terminal buttons until it finishes. Closing
 * is shared between FormClosing and ExitApplication through the appClosing flag, which decides
 * whether a close request prompts, minimizes or goes straight through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.SystemBase;
using Sellario.ResourcesManagement;
using Sellario.DatabaseApp.WinForms;
using Sellario.IdentificationDevices.Microdynamics;
using Sellario.WinForms;
using Sellario.WinForms.Controls;
using System.Security.Principal;
using System.IO;

namespace Sellario.PresenceControl
{
    public partial class MainForm : Form
    {
        #region Constants
        /// <summary>
        /// Name of the local database file. The backup handlers use it both as the default save
        /// name and, combined with AppUtil.LocalApplicationData, as the path of the live database.
        /// </summary>
        const string DATABASE_FILE = "data.db";
        #endregion

        #region Constructors

        /// <summary>
        /// Sets up branding, navigation and toolbar according to the run mode. The closing and
        /// window-state behaviour is taken from the system configuration.
        /// </summary>
        public MainForm()
		{
			// Must run first, because every control touched below is created here.
			InitializeComponent();

            // The designer leaves the tray icon visible. It is hidden here, and
            // dbAppFramework_Resize shows it again once the framework is resized.
            notifyIcon.Visible = false;
            // Only shown while a movement download is running (see SetTerminalWorking).
            progressBar.Visible = false;

            // The designer sets KeyPreview, so the form receives F1 even when a child control has
            // focus.
            this.KeyDown += new KeyEventHandler(MainForm_KeyDown);

            #region Fill the dbAppFramework
            
            // Stored in Global.Icon as well as on this form, so other code reading Global.Icon
            // gets the same icon.
            Global.Icon = ResourcesManager.LoadIcon("PresenceControl.Images.ktimer.ico");
            this.Icon = Global.Icon;
            // Lanrotor, Full and Advanced replace the left logo. Velrenor hides it and uses the
            // right banner instead. Any other mode keeps the designer images and title.
            if (Global.RunMode == AppRunMode.Lanrotor
                || Global.RunMode == AppRunMode.Full
                || Global.RunMode == AppRunMode.Advanced)
            {
                this.pictureBoxLogo.Image = ResourcesManager.LoadImage("PresenceControl.Images.LANROTOR_Logo.png");
                this.Text = "AccessControl - LANROTOR";
            }
			else if (Global.RunMode == AppRunMode.Velrenor)
            {
                this.pictureBoxLogo.Visible = false;
                this.pictureBox2.Image = ResourcesManager.LoadImage("PresenceControl.Images.Velrenor_banner-right.jpg");
                this.Text = "Velrenor Employee";
            }

            // Replaces the designer's placeholder text with the licensed customer code.
            lblCompanyName.Text = Global.Config.LicenseConfig.CustomerCode;

            // Icons for the top-level sections. Each image is used once in the Add calls that
            // follow.
            Image img1 = ResourcesManager.LoadImage("PresenceControl.Images.home.png");
            Image img2 = ResourcesManager.LoadImage("PresenceControl.Images.History 24.png");
            Image img3 = ResourcesManager.LoadImage("PresenceControl.Images.empleados 24.png");
            Image img4 = ResourcesManager.LoadImage("PresenceControl.Images.Calendario 24.png");
            Image img5 = ResourcesManager.LoadImage("PresenceControl.Images.ausencia justificada 24.png");
            Image img6 = ResourcesManager.LoadImage("PresenceControl.Images.Informes.png");
            Image img8 = ResourcesManager.LoadImage("PresenceControl.Images.Tutorial 2_24.png");
            Image img9 = ResourcesManager.LoadImage("PresenceControl.Images.linneighborhood_24.png");

            //Añade panel principal
            if (Global.RunMode == AppRunMode.Full
                || Global.RunMode == AppRunMode.Advanced
                || Global.RunMode == AppRunMode.Velrenor)
            {
                // The start section exists only in Full, Advanced and Velrenor. In other modes the
                // first section is Movimientos, which is also the one selected at the end of the
                // constructor.
                dbAppFramework.Add("Inicio", img1, typeof(StartControl));
            }
            // Movimientos, Empleados and Informes are added in every run mode. The mode-gated
            // sections are placed between them in the order shown.
            dbAppFramework.Add("Movimientos", img2, typeof(MovementsListCtrl));
            dbAppFramework.Add("Empleados", img3, typeof(EmployeesListCtrl));
			if (Global.RunMode == AppRunMode.Full
                || Global.RunMode == AppRunMode.Advanced
                || Global.RunMode == AppRunMode.Velrenor)
            {
                // These four sections are added in the same three modes that later receive their
                // items. As a result, no section is created that stays empty in one mode and
                // filled in another.
                dbAppFramework.Add("Curriculums", img8, typeof(CurriculumnsListCtrl));
				dbAppFramework.Add("Ausencias Justificadas", img5, typeof(JustificationsListCtrl));
				dbAppFramework.Add("Calendarios", img4, typeof(WorkCalendarsListCtrl));
                dbAppFramework.Add("Organización", img9, typeof(OrganizationWorkForceListControl));
            }

            // No items are added to the Informes section in this method in any mode.
            dbAppFramework.Add("Informes", img6, typeof(ReportsMenu));

			if (Global.RunMode == AppRunMode.Full
				|| Global.RunMode == AppRunMode.Advanced
				|| Global.RunMode == AppRunMode.Velrenor)
			{
				//Se añaden en la sección Inicio.
				dbAppFramework.Add("Inicio", 25, typeof(StartControl), "Inicio");
                // Each item gets a numeric image argument, a module type and the name of its
                // section. The section name must match a section added above. Every number used
                // here lies within 0–28, the range of the imageList that the designer assigns to
                // the framework.
                dbAppFramework.Add("Movimientos", 11, typeof(MovementsListCtrl), "Inicio");
                dbAppFramework.Add("Marcajes Incorrectos", 26, typeof(IncorrectAttendanceListCtrl), "Inicio");

                dbAppFramework.Add("Empleados", 10, typeof(EmployeesListCtrl), "Inicio");
				dbAppFramework.Add("Calendarios Genéricos", 14, typeof(WorkCalendarsListCtrl), "Inicio");
				dbAppFramework.Add("Jornadas", 15, typeof(WorkDaysListCtrl), "Inicio");
                dbAppFramework.Add("Informes", 18, typeof(ReportsMenu), "Inicio");
				dbAppFramework.Add("Ausencias Justificadas", 12, typeof(JustificationsListCtrl), "Inicio");
                dbAppFramework.Add("Organización", 22, typeof(OrganizationWorkForceListControl), "Inicio");
                dbAppFramework.Add("Usuarios Backoffice", 20, typeof(SystemBase.UsersListCtrl), "Inicio");
                dbAppFramework.Add("Grupos de Seguridad", 21, typeof(SystemBase.RolesListControl), "Inicio");
                // Marked as Terminales so the toolbar button can find the Organización entry by
                // name. That dotted name must stay in sync with the Add call for Terminales in the
                // Organización section.
                dbAppFramework.Add("Terminales", 21, typeof(AccessReadersListCtrl), "Inicio");
			}

            // Added in every mode, so even the smallest configuration has Movimientos and Marcajes
            // Incorrectos.
            dbAppFramework.Add("Movimientos", 11, typeof(MovementsListCtrl), "Movimientos");
            dbAppFramework.Add("Marcajes Incorrectos", 26, typeof(IncorrectAttendanceListCtrl), "Movimientos");

            //Añade panel adicional Empleados
            dbAppFramework.Add("Empleados", 10, typeof(EmployeesListCtrl), "Empleados");

			if (Global.RunMode == AppRunMode.Full
				|| Global.RunMode == AppRunMode.Advanced
				|| Global.RunMode == AppRunMode.Velrenor)
			{
                // The rest of the items are only for Full, Advanced and Velrenor. Solicitudes de
                // Vacaciones reuses image 10, the same image as Empleados.
                dbAppFramework.Add("Solicitudes de Vacaciones", 10, typeof(HolidayRequestsListCtrl), "Empleados");
                dbAppFramework.Add("Calendario por Empleados", 14, typeof(WorkCalendarByEmployeeCtrl), "Empleados");
				dbAppFramework.Add("Tipos de Situación Laboral", 8, typeof(EmployeeStatusesListCtrl), "Empleados");
				dbAppFramework.Add("Tipos de Contrato", 9, typeof(ContractTypesListCtrl), "Empleados");
				dbAppFramework.Add("Categorías Profesionales", 9, typeof(ProfessionalCategoriesListCtrl), "Empleados");
                // Uses the same module type as Empleados. dbAppFramework_ItemInitializating tells
                // the two apart by this exact text, so renaming the item changes what list it
                // shows.
                dbAppFramework.Add("Ex empleados", 23, typeof(EmployeesListCtrl), "Empleados");
                dbAppFramework.Add("Ausencias Justificadas", 12, typeof(JustificationsListCtrl), "Ausencias Justificadas");
                dbAppFramework.Add("Tipos de Justificaciones", 13, typeof(JustificationTypesListCtrl), "Ausencias Justificadas");
                dbAppFramework.Add("Calendarios Genéricos", 14, typeof(WorkCalendarsListCtrl), "Calendarios");
                dbAppFramework.Add("Jornadas", 15, typeof(WorkDaysListCtrl), "Calendarios");
                dbAppFramework.Add("Tipos de Horas de Trabajo", 16, typeof(WorkPeriodTypesListCtrl), "Calendarios");
                // The incidence types screen also depends on a configuration switch, checked only
                // when the constructor runs.
                if (Global.Config.SystemConfig.SupportIncidences)
				{
					dbAppFramework.Add("Tipos de Incidencias", 17, typeof(IncidenceTypesListCtrl), "Calendarios");
				}
                dbAppFramework.Add("Curriculums", 28, typeof(CurriculumnsListCtrl), "Curriculums");
                dbAppFramework.Add("Categorías", 28, typeof(CurriculumnCategoriesListCtrl), "Curriculums");
                dbAppFramework.Add("Categorías Formación", 28, typeof(TrainingCategoriesListCtrl), "Curriculums");
                dbAppFramework.Add("Categorías Experiencia", 28, typeof(ExperienceCategoriesListCtrl), "Curriculums");
                dbAppFramework.Add("Organización", 22, typeof(OrganizationWorkForceListControl), "Organización");

                // deviceConfigButton_Click2 selects this item through the dotted name
                // Organización.Terminales.
                dbAppFramework.Add("Terminales", 22, typeof(AccessReadersListCtrl), "Organización");
                dbAppFramework.Add("Usuarios Backoffice", 20, typeof(SystemBase.UsersListCtrl), "Organización");
                dbAppFramework.Add("Grupos de Seguridad", 21, typeof(SystemBase.RolesListControl), "Organización");
			}

            // Separates the buttons added here from whatever the framework already has in its tool
            // strip.
            ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
            dbAppFramework.AddToolStrip(toolStripSeparator);

            //Se añaden los botones iniciales
            syncReadersButton = new ToolStripButton("Descargar Movimientos");
            // syncReadersButton and deviceConfigButton are fields because SetTerminalWorking
            // enables and disables both of them.
            syncReadersButton.Image = ResourcesManager.LoadImage("PresenceControl.Images.Sync.gif");
            syncReadersButton.Click += new EventHandler(syncReadersButton_Click);
            dbAppFramework.AddToolStrip(syncReadersButton);

            // Full and Velrenor jump to the Terminales list. Every other mode, Advanced included,
            // opens the single-reader dialog through EditAccessReader.
            if (Global.RunMode == AppRunMode.Full || Global.RunMode == AppRunMode.Velrenor)
            {
                this.deviceConfigButton = new ToolStripButton("Terminales");
                deviceConfigButton.Image = ResourcesManager.LoadImage("PresenceControl.Images.run.png");
                deviceConfigButton.Click += new EventHandler(deviceConfigButton_Click2);
                dbAppFramework.AddToolStrip(deviceConfigButton);
            }
            else
            {
                this.deviceConfigButton = new ToolStripButton("Terminal");
                deviceConfigButton.Image = ResourcesManager.LoadImage("PresenceControl.Images.run.png");
                deviceConfigButton.Click += new EventHandler(deviceConfigButton_Click);
                dbAppFramework.AddToolStrip(deviceConfigButton);
            }

            // Called after both buttons have been added to the framework's tool strip.
            dbAppFramework.UpdateButtons();
            // The handlers are attached before the initial selection on the next lines, so they
            // are already in place for it.
            dbAppFramework.BeforeItemSelect += new EventHandler<CancelEventArgs<OutlookPanelItem>>(dbAppFramework_BeforeItemSelect);
            dbAppFramework.ItemInitializating += new EventHandler<DbModuleInitializeEventArgs>(dbAppFramework_ItemInitializating);
            // Starts on the Movimientos section, which is the one section present in every run
            // mode.
            dbAppFramework.SelectedItem = dbAppFramework.FindItem("Movimientos");
            this.Shown += new EventHandler(MainForm_Shown);
            #endregion

            // Attached in the constructor so that every close request goes through the
            // minimize/confirm logic.
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            // When AutoStartMinimized is set, no saved window placement is restored. Otherwise
            // saved preferences are applied, with Maximized as the fallback state.
            if (!Global.Config.SystemConfig.AutoStartMinimized)
                FormUtil.LoadPreferences(this, FormWindowState.Maximized);
        }

        /// <summary>
        /// Opens Help.chm from the application directory on F1, the same way as the Ayuda menu
        /// item.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Any other key passes through without effect.
            if (e.KeyCode == Keys.F1)
            {
                // Shows the busy state and lets the UI repaint before the process starts. The
                // finally block clears the busy state even if Process.Start throws.
                ControlUtil.SetBussy(this, true);
                Application.DoEvents();
                try
                {
                    string directory = AppUtil.AppDirectory;
                    string fileName = Path.Combine(directory, "Help.chm");
                    System.Diagnostics.Process.Start(fileName);
                }
                finally
                {
                    ControlUtil.SetBussy(this, false);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new BackgroundWorker on each click. Both terminal buttons are disabled before
        /// the worker starts, so these buttons cannot start a second download until
        /// RunWorkerCompleted re-enables them.
        /// </summary>
        private void syncReadersButton_Click(object sender, EventArgs e)
        {
             movementsDownloadThread = new System.ComponentModel.BackgroundWorker();
             movementsDownloadThread.DoWork += new System.ComponentModel.DoWorkEventHandler(movementsDownloadThread_DoWork);
             movementsDownloadThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(movementsDownloadThread_RunWorkerCompleted);
             this.SetTerminalWorking(true);
             movementsDownloadThread.RunWorkerAsync();
        }
        /// <summary>
        /// Toggles the UI between the downloading and idle states. true disables both terminal
        /// buttons and shows a marquee progress bar. false restores the buttons and hides the bar.
        /// </summary>
        private void SetTerminalWorking(bool value)
        {
            if (value)
            {
                this.syncReadersButton.Enabled = false;
                this.deviceConfigButton.Enabled = false;
                this.progressBar.Style = ProgressBarStyle.Marquee;
                this.progressBar.Visible = true;
            }
            else
            {
                this.syncReadersButton.Enabled = true;
                this.deviceConfigButton.Enabled = true;
                this.progressBar.Style = ProgressBarStyle.Blocks;
                this.progressBar.Visible = false;
            }
        }
        /// <summary>
        /// Runs once the download ends. The worker was created on the UI thread, so this handler
        /// can touch controls directly.
        /// </summary>
        private void movementsDownloadThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Buttons are re-enabled before any message box, so they are usable again whatever the
            // outcome.
            this.SetTerminalWorking(false);

            // An exception thrown inside DownloadLogs arrives here as e.Error and is shown with
            // its message. In that case the list is not refreshed.
            if (e.Error != null)
            {
                AppMsgBox.ShowError("Error descargando Movimientos" + Environment.NewLine + e.Error.Message);
            }
            else
            {
                // DownloadLogs returns a message string. Null or empty means success, and any
                // other text is shown as an error.
                if (e.Result == null || (string)e.Result == String.Empty)
                    AppMsgBox.ShowInfo("Movimientos descargados");
                else
                    AppMsgBox.ShowError((string)e.Result);

                // The list is refreshed whether or not the returned text reported an error, and
                // only when the screen currently shown is a MovementsListCtrl.
                if (this.dbAppFramework != null)
                {
                    MovementsListCtrl movementsListCtrl = this.dbAppFramework.CurrentModule as MovementsListCtrl;
                    if (movementsListCtrl != null)
                        movementsListCtrl.Fill();
                }
            }
        }
        /// <summary>
        /// Runs on a worker thread, so it only calls the download and hands its text to
        /// RunWorkerCompleted through e.Result. It does not touch controls.
        /// </summary>
        private void movementsDownloadThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string ret = AccessReadersManager.DownloadLogs() ;

            e.Result = ret;
        }
        /// <summary>
        /// Wired for run modes other than Full and Velrenor, where the button is labelled Terminal.
        /// </summary>
        private void deviceConfigButton_Click(object sender, EventArgs e)
        {
            this.EditAccessReader();
        }
        /// <summary>
        /// Wired for Full and Velrenor, where the button is labelled Terminales.
        /// </summary>
        private void deviceConfigButton_Click2(object sender, EventArgs e)
        {
            // The dotted path names the "Terminales" item of the "Organización" section, which is
            // added only in Full, Advanced and Velrenor. This handler is wired only in Full and
            // Velrenor.
            dbAppFramework.SelectedItem = dbAppFramework.FindItem("Organización.Terminales");
        }
        /// <summary>
        /// Edits the main reader in a modal dialog and saves it only if the dialog marked it dirty.
        /// Used by the Terminal toolbar button and the Terminal menu item.
        /// </summary>
        private void EditAccessReader()
        {
            try
            {
                // The reader object is passed to the dialog and checked afterwards, so any changes
                // the dialog makes are read from this same instance.
                AccessReader dev = AccessReadersManager.GetMainReader(true);
                using (IdentificationDevices.Microdynamics.F10.F10ManagerForm f10Form = new IdentificationDevices.Microdynamics.F10.F10ManagerForm(this.dbAppFramework, dev))
                {
                    f10Form.ShowDialog();
                    if (dev.IsDirty)
                    {
                        // Saving happens after ShowDialog returns and before the using block
                        // disposes the form.
                        new AccessReadersAdapter().Update(dev);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from loading, the dialog or saving, is passed to the shared
                // exception handler instead of escaping the click handler.
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Configures module instances as the framework creates them. StartControl gets a reference
        /// to the framework, and employee lists are filled.
        /// </summary>
        void dbAppFramework_ItemInitializating(object sender, DbModuleInitializeEventArgs e)
        {
            StartControl startControl = e.DbModule as StartControl;
            if (startControl != null)
            {
                startControl.Framework = this.dbAppFramework;
            }

            EmployeesListCtrl employeeListCtrl = e.DbModule as EmployeesListCtrl;
            if (employeeListCtrl != null)
            {
                // The Ex empleados item shares its type with Empleados. Its text switches the list
                // to inactive employees, and this must be set before Fill so the first load
                // already uses the filter.
                if(e.OutlookPanelItem.Text == "Ex empleados")
                {
                    employeeListCtrl.ShowOnlyInactiveUsers = true;
                }
                employeeListCtrl.Fill();
            }
        }

        /// <summary>
        /// Checks that the user may browse a screen before it is selected. Items whose Tag is not a
        /// Type, and StartControl, are never checked.
        /// </summary>
        void dbAppFramework_BeforeItemSelect(object sender, CancelEventArgs<OutlookPanelItem> e)
        {
            Type dbModuleType = e.Item.Tag as Type;
            if (dbModuleType != null && dbModuleType != typeof(StartControl))
            {
                // A denied right shows a message and cancels the selection, so the current screen
                // stays in place.
                if (!AppSecurity.RequestBrowseRight(dbModuleType))
                {
                    AppMsgBox.ShowInfo("No tiene permisos para realizar la acción");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Restores the normal cursor once the form is on screen.
        /// </summary>
        void MainForm_Shown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Evita que se cierre el programa completamente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are intercepted. Closes started by ExitApplication, which
            // sets appClosing, and closes with other CloseReason values pass straight through.
            if (!appClosing && e.CloseReason == CloseReason.UserClosing)
            {
                // When configured to start minimized, the close button only minimizes the window.
                // In that case the program ends only through ExitApplication.
                if (Global.Config.SystemConfig.AutoStartMinimized)
                {
                    this.WindowState = FormWindowState.Minimized;
                    e.Cancel = true;
                }
                else
                {
                    // Window preferences are saved only when the user confirms here. Closes
                    // through ExitApplication skip this block.
                    if (AppMsgBox.ShowQuestion("¿Salir del programa?") == DialogResult.Yes)
                    {
                        FormUtil.SavePreferences(this);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// Closes the form, which goes through MainForm_FormClosing like a click on the close
        /// button.
        /// </summary>
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the configuration dialog only if the user has the Edit right for
        /// ConfigurationForm. The busy state set before the check is cleared in finally.
        /// </summary>
        private void configuraciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlUtil.SetBussy(this, true);
            Application.DoEvents();
            try
            {
                if (AppSecurity.User.HasSecurityRight(BuiltInRight.Edit, typeof(ConfigurationForm)))
                {
                    ConfigurationForm dlg = new ConfigurationForm();
                    dlg.ShowDialog();
                }
                else
                {
                    AppMsgBox.ShowError(AppResources.ErrorRightNotGranted);
                }
            }
            finally
            {
                ControlUtil.SetBussy(this, false);
            }
        }

        /// <summary>
        /// Shows the About dialog modally.
        /// </summary>
        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About dlg = new About();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Opens the user list only for the Admin role. Errors raised while it is shown go to the
        /// shared exception handler.
        /// </summary>
        private void seguridadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AppSecurity.User.IsInRole("Admin"))
            {
                AppMsgBox.ShowError(AppResources.ErrorRightNotGranted);
                return;
            }
            try
            {
                UsersListForm securityForm = new UsersListForm();
                securityForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Menu entry for the same reader dialog as the Terminal toolbar button.
        /// </summary>
        private void lectorDeHuellasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditAccessReader();
        }

        /// <summary>
        /// Opens configuration based on the Admin role, unlike
        /// configuraciónToolStripMenuItem_Click, which checks the Edit right for ConfigurationForm.
        /// </summary>
        private void configraciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AppSecurity.User.IsInRole("Admin"))
            {
                AppMsgBox.ShowError(AppResources.ErrorRightNotGranted);
                return;
            }
            ConfigurationForm configForm = new ConfigurationForm();
            configForm.ShowDialog();
        }

        /// <summary>
        /// Shows the tray icon that the constructor hid. The framework fills the form, so resizing
        /// the form resizes it too.
        /// </summary>
        private void dbAppFramework_Resize(object sender, EventArgs e)
        {
            this.notifyIcon.Visible = true;
        }

        /// <summary>
        /// Copies the local database file to a location the user chooses. Only the Admin role may
        /// do this, and only when the local database is not SQL Server.
        /// </summary>
        private void realizarCopiaDeSeguridadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AppSecurity.User.IsInRole("Admin"))
            {
                AppMsgBox.ShowError(AppResources.ErrorRightNotGranted);
                return;
            }

            if (Global.Config.LocalDatabaseConfig.DatabaseType == Sellario.Data.DatabaseType.SqlServer)
            {
                AppMsgBox.ShowInfo("Utilice el programa de administración de SQL Server para realizar la copia de seguridad");
                return;
            }
            
            try
            {
                using (SaveFileDialog ofd = new SaveFileDialog())
                {
                    ofd.Title = "Seleccione el nombre del archivo de copia de seguridad";
                    // Starts the dialog in the user's personal documents folder.
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
                    // The filter offers only files named data.db, matching the default file name
                    // set on the next line.
                    ofd.Filter = "Database file |data.db";
                    ofd.FileName = DATABASE_FILE;
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        String localPath = Path.Combine(AppUtil.LocalApplicationData, DATABASE_FILE);
                        // Overwrites an existing file at the chosen path. A copy failure, for
                        // example from a locked file, goes to the exception handler.
                        File.Copy(localPath, ofd.FileName, true);
                        AppMsgBox.ShowInfo("Copia de seguridad realizada con éxito");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Replaces the local database with a chosen .db file, under the same Admin and non-SQL
        /// Server checks as the backup.
        /// </summary>
        private void restaurarCopiaDeSeguridadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AppSecurity.User.IsInRole("Admin"))
            {
                AppMsgBox.ShowError(AppResources.ErrorRightNotGranted);
                return;
            }

            if (Global.Config.LocalDatabaseConfig.DatabaseType == Sellario.Data.DatabaseType.SqlServer)
            {
                AppMsgBox.ShowInfo("Utilice el programa de administración de SQL Server para realizar la copia de seguridad");
                return;
            }
            
            try
            {
                //Seleccionar Archivo
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "Seleccione el nombre del archivo de copia de seguridad";
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
                    ofd.Filter = "Database file |*.db";
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        String localPath = Path.Combine(AppUtil.LocalApplicationData, DATABASE_FILE);
                        //Realiza paso de seguridad
                        if (File.Exists(localPath))
                        {
                            // The current database is kept by adding a _dd-MM-yyyy_HH-mm-ss suffix
                            // to its full file name. This copy does not overwrite, so a file with
                            // the same suffix already present makes it throw, and the restore
                            // stops before replacing anything.
                            String sec_bakPath;
                            String Date = DateTime.Now.ToString("_dd-MM-yyyy_HH-mm-ss");
                            sec_bakPath = localPath + Date;
                            File.Copy(localPath, sec_bakPath);
                        }
                        // The chosen file overwrites the live database only after the safety copy
                        // has succeeded.
                        File.Copy(ofd.FileName, localPath,true);
                        AppMsgBox.ShowInfo("Copia de seguridad restaurada con éxito");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
           
        }

        /// <summary>
        /// Same help launch as F1 in MainForm_KeyDown.
        /// </summary>
        private void ayudaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ControlUtil.SetBussy(this, true);
            Application.DoEvents();
            try
            {
                string directory = AppUtil.AppDirectory;
                string fileName = Path.Combine(directory, "Help.chm");
                System.Diagnostics.Process.Start(fileName);
            }
            finally
            {
                ControlUtil.SetBussy(this, false);
            }
        }

        /// <summary>
        /// Restores the window from the tray. Show is needed in case the form was hidden, and
        /// setting the state undoes a minimize.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// The Archivo &gt; Salir menu item, wired in the designer, ends the program through the
        /// confirmation in ExitApplication.
        /// </summary>
        private void salirToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.ExitApplication();
        }

        /// <summary>
        /// The only path in this form that sets appClosing. Setting the flag before Close makes
        /// MainForm_FormClosing let the close through instead of minimizing or asking again.
        /// </summary>
        private void ExitApplication()
        {
            if (AppMsgBox.ShowQuestion("¿Salir del programa?") == DialogResult.Yes)
            {
                this.appClosing = true;
                this.Close();
                // Ends the message loop after the form has closed.
                Application.Exit();
            }
        }

        /// <summary>
        /// Tray menu entry that does the same as double-clicking the tray icon.
        /// </summary>
        private void abrirProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Tray menu exit. It uses the same confirmation and flag as the Archivo menu.
        /// </summary>
        private void salirDelProgramaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExitApplication();
        }
        #endregion

        #region Properties


        #endregion

        #region Fields
        /// <summary>
        /// Set only by ExitApplication. While it is false, user close requests are minimized or
        /// confirmed in MainForm_FormClosing.
        /// </summary>
        private bool appClosing = false;
        /// <summary>
        /// Replaced with a new worker on each download click.
        /// </summary>
        private System.ComponentModel.BackgroundWorker movementsDownloadThread;
        private ToolStripButton syncReadersButton;
        private ToolStripButton deviceConfigButton;

        #endregion
	}
}
