/*
 * Edits an AccessReader's connection settings and runs operations against the fingerprint
 * terminal: connection test, clock sync, movement download, listing and deleting terminal users,
 * and copying users with their fingerprints between the terminal and the program's database. The
 * connection test, clock sync and movement download go through StartAsync, which runs an AsyncTask
 * on a BackgroundWorker and handles its ReaderReturnValue in worker_RunWorkerCompleted, including
 * any FinishTask. Listing, deleting and transferring users run synchronously in the click handlers
 * while ControlUtil.SetBussy marks the form busy. The reader is shared state: the text-box
 * handlers write into it and set isDirty, and SaveChanges stores it only when dirty. The
 * initializing flag holds those writes back while Init loads values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.IdentificationDevices.Microdynamics.F10
{
    internal partial class F10ManagerForm : Form, IDetailControl<AccessReader>
    {
        /// <summary>
        /// Work run on the worker thread by worker_DoWork; its return value becomes
        /// RunWorkerCompletedEventArgs.Result.
        /// </summary>
        private delegate ReaderReturnValue AsyncTask();

        /// <summary>
        /// True only while Init copies the reader into the controls, so the TextChanged handlers
        /// neither write those values back nor set isDirty.
        /// </summary>
        private bool initializing;
        /// <summary>
        /// Set by the text handlers and by CommunicationModeChanged; SaveChanges writes the reader
        /// only while it is true, and nothing here resets it after saving.
        /// </summary>
        private bool isDirty;

        private DatabaseAppFramework dbAppFramework;
        private AccessReader reader;

        /// <summary>
        /// Replaced on every StartAsync. SetTerminalWorking disables the three buttons that start a
        /// task, so a second task cannot start while one runs.
        /// </summary>
        BackgroundWorker worker;

        public DatabaseAppFramework DbAppFramework
        {
            get { return this.dbAppFramework; }
            set { this.dbAppFramework = value; }
        }

        public bool IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }

        /// <summary>
        /// InitializeComponent must run before Init, because Init sets controls and list columns.
        /// The progress bar stays hidden until SetTerminalWorking shows it.
        /// </summary>
        public F10ManagerForm(DatabaseAppFramework dbAppFramework, AccessReader reader)
        {
            this.reader = reader;
            this.dbAppFramework = dbAppFramework;
            InitializeComponent();
            progressBar.Visible = false;
            this.Init();
        }

        /// <summary>
        /// With a null reader, the radios and boxes keep their designer state (TCP checked, empty
        /// boxes), but the columns and the database list are still set up.
        /// </summary>
        void Init()
        {
            if (this.reader != null)
            {
                this.initializing = true;
                // Only COMET_FSERIES_COM selects serial mode; any other type shows TCP.
                if (reader.Type == AccessReader.COMET_FSERIES_COM)
                {
                    this.radioSerial.Checked = true;
                }
                else
                {
                    this.radioTcpIp.Checked = true;
                }
                // This comes after the radio is set. Changing the radio runs
                // CommunicationModeChanged, which fills the boxes with defaults, and these two
                // lines then put the reader's stored values back.
                this.txtIP.Text = this.reader.IpAddress;
                // In serial mode IpPort holds the baud rate and IpAddress the COM port number, as
                // New and CommunicationModeChanged store them.
                this.txtPort.Text = this.reader.IpPort.ToString();
                this.initializing = false;
            }

            // The empty 25-pixel first column sits beside each row's checkbox; column 1 shows the
            // ID.
            usersList.Columns.Add("", 25);
            usersList.Columns.Add("ID", 50);
            usersList.Columns.Add("Nivel de seguridad");
            ListViewUtil.AutoSizeLastColumn(usersList);

            dbList.Columns.Add("", 25);
            dbList.Columns.Add("ID", 50);
            dbList.Columns.Add("Nombre");
            ListViewUtil.AutoSizeLastColumn(dbList);

            this.UpdateDbList();
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. It reads the device clock through an
        /// F10DeviceManager built from the reader, which already holds any edits from the text
        /// boxes. A null time and any exception both give the same "not found" error.
        /// </summary>
        private ReaderReturnValue CheckConnection()
        {
            ReaderReturnValue ret = new ReaderReturnValue();
            try
            {
                F10DeviceManager manager = new F10DeviceManager(this.reader);
                DateTime? current = manager.GetDeviceTime();
                if (current == null)
                {
                    ret.Message = "No se encuentra el equipo";
                    ret.Error = true;
                }
                else
                    ret.Message = "Conexión realizada con éxito.\r\n\r\nLa fecha del lector es: " +
                        current.Value.ToString(@"dddd dd \de MMMM \de yyyy, HH:mm");
            }
            catch 
            {
                ret.Message = "No se encuentra el equipo";
                ret.Error = true;
            }
            return ret;
        }

        private void SetDirty(bool value)
        {
            this.isDirty = value;
        }

        /// <summary>
        /// Returns true when nothing is dirty or the update succeeds. On an exception it reports
        /// through ExceptionHandler and returns false, so buttonOk leaves the dialog open.
        /// </summary>
        public bool SaveChanges()
        {
            try
            {
                if (this.isDirty)
                {
                    new AccessReadersAdapter().Update(this.reader);
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
            return false;
        }

        /// <summary>
        /// Copies every keystroke straight into the reader.
        /// </summary>
        private void txtIp_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.initializing && this.reader != null)
            {
                this.reader.IpAddress = this.txtIP.Text;
                this.SetDirty(true);
            }
        }

        /// <summary>
        /// Text that is not an integer is replaced with the reader's last good port. For example,
        /// typing "80a" after "80" keeps IpPort at 80 and resets the box to "80", which raises this
        /// handler again with valid text. Clearing the box gives the same reset, so an empty port
        /// box stays empty only with a null reader.
        /// </summary>
        private void txtPort_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.initializing && this.reader != null)
            {
                int result;
                if (int.TryParse(this.txtPort.Text, out result))
                {
                    this.reader.IpPort = result;
                }
                else
                {
                    this.txtPort.Text = this.reader.IpPort.ToString();
                }
                this.SetDirty(true);
            }
        }

        /// <summary>
        /// buttonOk is also the form's AcceptButton. The dialog closes with OK only after both
        /// boxes are non-empty and SaveChanges succeeds.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.txtIP.Text.Length == 0)
            {
                AppMsgBox.ShowError("Por favor, rellene la dirección IP del terminal");
                return;
            }
            if (this.txtPort.Text.Length == 0)
            {
                AppMsgBox.ShowError("Por favor, rellene el puerto");
                return;
            }
            if (this.SaveChanges())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The designer wires this to toolStripButton4, the download-movements button.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.StartAsync(DownloadLogs);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.StartAsync(this.CheckConnection);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.StartAsync(this.SyncTime);
        }

        /// <summary>
        /// Unlike the other terminal actions, this calls DownloadUsers on the UI thread, so the
        /// form blocks while it runs. It fills the list from ReturnValue itself and does not use
        /// FinishTask.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            ReaderReturnValue ret = this.DownloadUsers();
            if (!ret.Error)
            {
                List<F10User> users = ret.ReturnValue as List<F10User>;
                UpdateUsersListView(users);
            }
            else
                AppMsgBox.ShowError(ret.Message);
        }

        /// <summary>
        /// The task is passed as the worker's argument so that worker_DoWork can call it.
        /// SetTerminalWorking runs before RunWorkerAsync, so the buttons are disabled before any
        /// work starts.
        /// </summary>
        void StartAsync(AsyncTask task)
        {
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            this.SetTerminalWorking(true);
            worker.RunWorkerAsync(task);
        }

        /// <summary>
        /// The true branch disables the toolbar buttons and buttons 1 to 3 and shows a marquee bar;
        /// false restores them. The transfer and select-all buttons are not touched here.
        /// </summary>
        void SetTerminalWorking(bool value)
        {
            if (value)
            {
                ControlUtil.SetBussy(this, true);
                toolStripButton2.Enabled = false;
                toolStripButton4.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                progressBar.Style = ProgressBarStyle.Marquee;
                progressBar.Visible = true;
            }
            else
            {
                ControlUtil.SetBussy(this, false);
                toolStripButton2.Enabled = true;
                toolStripButton4.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = true;
                button3.Enabled = true;
                progressBar.Style = ProgressBarStyle.Blocks;
                progressBar.Visible = false;
            }
        }

        /// <summary>
        /// The controls are restored first so that every return path below leaves the form usable.
        /// e.Error carries exceptions that escape a task. Tasks that catch their own errors report
        /// them through result.Error. A success message is shown before FinishTask runs.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.SetTerminalWorking(false);

            if (e.Error != null)
            {
                AppMsgBox.ShowError("Error:" + e.Error.Message);
                return;
            }

            ReaderReturnValue result = e.Result as ReaderReturnValue;
            if (result != null)
            {
                if (result.Error)
                {
                    AppMsgBox.ShowError(result.Message);
                    return;
                }
                if (!string.IsNullOrEmpty(result.Message))
                {
                    AppMsgBox.ShowInfo(result.Message);
                }
                if (result.FinishTask != null)
                {
                    result.FinishTask();
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. A task must not touch controls here, which is why list
        /// updates are left to FinishTask.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            AsyncTask task = e.Argument as AsyncTask;
            e.Result = task();
        }

        /// <summary>
        /// A false result from UpdateDeviceTime gives a fixed error message; an exception's own
        /// message is shown as it is.
        /// </summary>
        private ReaderReturnValue SyncTime()
        {
            ReaderReturnValue ret = new ReaderReturnValue();
            try
            {
                F10DeviceManager manager = new F10DeviceManager(this.reader);
                bool success = manager.UpdateDeviceTime();
                if (success)
                {
                    ret.Message = "Hora sincronizada correctamente";
                }
                else
                {
                    ret.Message = "Error sincronizando la hora";
                    ret.Error = true;
                }
            }
            catch (Exception ex)
            {
                ret.Message = ex.Message;
                ret.Error = true;
            }
            return ret;
        }

        /// <summary>
        /// Fill is not called here because this runs off the UI thread. The lambda is run later by
        /// worker_RunWorkerCompleted, and it refreshes only when the application's current module
        /// is a MovementsListCtrl.
        /// </summary>
        private ReaderReturnValue DownloadLogs()
        {
            ReaderReturnValue ret = new ReaderReturnValue();

            try
            {
                F10DeviceManager manager = new F10DeviceManager(this.reader);
                bool success = manager.ReadMovements();
                if (success)
                {
                    ret.Message = "Movimientos descargados con éxito";
                    //refrescar la lista de movimientos en la aplicacion
                    ret.FinishTask = () =>
                    {
                        if (dbAppFramework != null)
                        {
                            MovementsListCtrl ctrl = dbAppFramework.CurrentModule as MovementsListCtrl;
                            if (ctrl != null) ctrl.Fill();
                        }
                    };
                }
                else
                {
                    ret.Message = "Error descargando movimientos del terminal";
                    ret.Error = true;
                }
            }
            catch (Exception ex)
            {
                ret.Message = ex.Message;
                ret.Error = true;
            }

            return ret;
        }

        /// <summary>
        /// Reads the text boxes rather than the reader. In serial mode txtIP is parsed as the port
        /// number and txtPort as the baud rate. int.Parse throws on non-numeric text, and the
        /// callers' try blocks catch that.
        /// </summary>
        private F10Manager CreateManager()
        {
            F10Manager manager;
            if (this.radioSerial.Checked)
            {
                manager = new F10Manager(int.Parse(this.txtIP.Text), int.Parse(this.txtPort.Text));
            }
            else
            {
                manager = new F10Manager(this.txtIP.Text, int.Parse(this.txtPort.Text));
            }
            return manager;
        }

        /// <summary>
        /// Application.DoEvents lets the busy state paint before the blocking device calls. A false
        /// OpenDevice is turned into an exception and reported by ExceptionHandler. The finally
        /// block closes the device, ignoring close errors, and always clears the busy state.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (usersList.CheckedItems.Count == 0)
            {
                AppMsgBox.ShowInfo("Seleccione los usuarios que desea borrar");
                return;
            }

            string question = "¿Borrar los usuarios seleccionados?";

            if (AppMsgBox.ShowAlertQuestion(question) == DialogResult.Yes)
            {
                F10Manager manager = null;
                try
                {
                    ControlUtil.SetBussy(this, true);
                    Application.DoEvents();
                    manager = CreateManager();
                    if (!manager.OpenDevice())
                        throw new IdentificationDeviceException("No se puede conectar con el terminal");
                    string message = "";
                    // A copy is walked, since removing from the list being walked skips items.
                    foreach (ListViewItem item in new System.Collections.ArrayList(this.usersList.Items))
                    {
                        if (item.Checked)
                        {
                            // Tag holds the F10User set by UpdateUsersListView.
                            F10User user = item.Tag as F10User;
                            if (!manager.DeleteUser(user.Id))
                            {
                                // Failed ids are collected one per line and their rows stay in the
                                // list; only rows whose delete succeeds are removed.
                                message += user.Id.ToString() + Environment.NewLine;
                            }
                            else
                            {
                                item.Remove();
                            }
                        }
                    }
                    if (message.Length > 0)
                    {
                        AppMsgBox.ShowError("Error borrando los usuarios:" + Environment.NewLine + message);
                    }
                    else
                    {
                        AppMsgBox.ShowInfo("Operación realizada con éxito");
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.OnException(ex);
                }
                finally
                {
                    if (manager != null)
                    {
                        try
                        {
                            manager.CloseDevice();
                        }
                        catch
                        {
                        }
                    }
                    ControlUtil.SetBussy(this, false);
                }
            }
        }

        /// <summary>
        /// Sets both ReturnValue, which button3_Click uses, and FinishTask, which a run through
        /// StartAsync would use. Any exception gives one fixed message, and ReturnValue stays
        /// unset.
        /// </summary>
        ReaderReturnValue DownloadUsers()
        {
            ReaderReturnValue ret = new ReaderReturnValue();
            try
            {
                F10DeviceManager manager = new F10DeviceManager(this.reader);
                List<F10User> users = manager.GetUsers();

                ret.ReturnValue = users;
                ret.FinishTask = () => UpdateUsersListView(users);
            }
            catch
            {
                ret.Message = "Error descargando los usuarios del terminal";
                ret.Error = true;
            }
            return ret;
        }

        /// <summary>
        /// Sorts the caller's list in place, then rebuilds every row; each row's Tag keeps its
        /// F10User for delete and transfer.
        /// </summary>
        void UpdateUsersListView(List<F10User> users)
        {
            users.Sort();
            usersList.Items.Clear();
            foreach (F10User user in users)
            {
                string[] items = new string[] { "", user.Id.ToString(), user.SecurityLevelDescription };
                ListViewItem item = new ListViewItem(items, 0);
                item.Tag = user;
                usersList.Items.Add(item);
            }
        }

        /// <summary>
        /// Reloads all employees, ordered by IdLocal. Each row's Tag holds its Employee, which
        /// buttonSendToTerminal_Click reads.
        /// </summary>
        void UpdateDbList()
        {
            dbList.Items.Clear();
            EntityList<Employee> users = new EmployeesAdapter().Load();
            users.Sort("IdLocal");
            foreach (Employee user in users)
            {
                string[] items = new string[] { "", user.IdLocal.ToString(), user.Name };
                ListViewItem item = new ListViewItem(items, 0);
                item.Tag = user;
                dbList.Items.Add(item);
            }
        }

        private void usersList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region IDetailControl<AccessReader> Members


        /// <summary>
        /// The setter swaps the reader without refreshing the controls; only the constructor runs
        /// Init.
        /// </summary>
        public AccessReader Current
        {
            get { return reader; }
            set { reader = value; }
        }

        /// <summary>
        /// Creates a serial-mode reader with the default baud rate in IpPort and the default COM
        /// port number, as text, in IpAddress, the layout the serial branch of CreateManager
        /// parses. The controls are not updated.
        /// </summary>
        public void New()
        {
            this.reader = new AccessReadersAdapter().NewItem();
            this.reader.Type = AccessReader.COMET_FSERIES_COM;
            this.reader.IpPort = F10Manager.DEFAULT_BAUDRATE;
            this.reader.IpAddress = F10Manager.DEFAULT_COM_PORT.ToString();
        }

        #endregion

        /// <summary>
        /// For each checked terminal user, finds the employee whose idLocal matches the terminal id
        /// or creates one named after that id. It then replaces that employee's fingerprint rows
        /// with the terminal's. An employee that already exists keeps its name and privilege. The
        /// inner catches rethrow, so any failure stops the loop: earlier users stay written, and
        /// ExceptionHandler reports the error.
        /// </summary>
        private void buttonGetFromTerminal_Click(object sender, EventArgs e)
        {
            if (usersList.CheckedItems.Count == 0)
            {
                AppMsgBox.ShowInfo("Seleccione los usuarios que desea transferir");
                return;
            }

            string question = "¿Transferir los usuarios seleccionados a la base de datos del programa?";

            if (AppMsgBox.ShowAlertQuestion(question) == DialogResult.Yes)
            {
                try
                {
                    ControlUtil.SetBussy(this, true);
                    Application.DoEvents();
                    EmployeesAdapter employeeAdapter = new EmployeesAdapter();
                    IdentificationAttributesAdapter identAdapter = new IdentificationAttributesAdapter();
                    foreach (ListViewItem item in this.usersList.CheckedItems)
                    {
                        if (item.Checked)
                        {
                            F10User terminalUser = item.Tag as F10User;
                            Employee employee = null;

                            try
                            {
                                employee = employeeAdapter.LoadFirst("idLocal", terminalUser.Id);
                            }
                            catch(Exception ex)
                            {
                                throw;
                            }

                            if (employee == null)
                            {
                                try
                                {
                                    employee = employeeAdapter.NewItem();
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }

                                employee.IdLocal = terminalUser.Id;
                                employee.Name = "Usuario id " + terminalUser.Id.ToString();
                                employee.Privilege = terminalUser.SecurityLevel;
                                try
                                {
                                    employeeAdapter.Update(employee);
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }
                            }
                            try
                            {
                                // Fingerprints are replaced, not merged, so running the transfer
                                // again does not duplicate rows.
                                AppPersistence.DbProvider.ExecuteNonQuery(
                                    "DELETE FROM IdentificationAttributes WHERE employeeId=@employeeId " +
                                    " AND identificationType = @identificationType",
                                    "employeeId", employee.Id,
                                    "identificationType", PresenceControl.IdentificationAttribute.FingerPrint);
                            }
                            catch (Exception ex)
                            {
                                throw;
                            }
                            foreach (F10EnrollData fingerprint in terminalUser.EnrollData)
                            {
                                // Only entries with enroll data or a nonzero password are stored.
                                // For example, a terminal user with two enrolled fingers and one
                                // empty entry ends up with exactly two FingerPrint rows.
                                if ((!string.IsNullOrEmpty(fingerprint.EnrollData)) || (fingerprint.Password != 0))
                                {
                                    IdentificationAttribute ident = null;
                                    try
                                    {
                                        ident = identAdapter.NewItem();
                                    }
                                    catch (Exception ex)
                                    {
                                        throw;
                                    }
                                    try
                                    {
                                        ident.EmployeeId = employee.Id;
                                        ident.IdentificationType = PresenceControl.IdentificationAttribute.FingerPrint;
                                        ident.BackupNumber = fingerprint.BackupNumber;
                                        ident.EnrollData = fingerprint.EnrollData;
                                        ident.Password = fingerprint.Password;
                                        identAdapter.Update(ident);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                    }
                    this.UpdateDbList();
                    AppMsgBox.ShowInfo("Operación realizada con éxito");
                }
                catch (Exception ex)
                {
                    ExceptionHandler.OnException(ex);
                }
                finally
                {
                    ControlUtil.SetBussy(this, false);
                }
            }
        }

        /// <summary>
        /// Builds an F10User from each checked employee, with IdLocal as the terminal id and all of
        /// that employee's FingerPrint attributes as enroll data. Each user is sent with
        /// SetEnrollData over one open connection. The user list is then reloaded from the same
        /// manager before the finally block closes it.
        /// </summary>
        private void buttonSendToTerminal_Click(object sender, EventArgs e)
        {
            if (dbList.CheckedItems.Count == 0)
            {
                AppMsgBox.ShowInfo("Seleccione los usuarios que desea transferir");
                return;
            }

            string question = "¿Transferir los usuarios seleccionados al terminal?";

            if (AppMsgBox.ShowAlertQuestion(question) == DialogResult.Yes)
            {
                F10Manager manager = null;
                try
                {
                    ControlUtil.SetBussy(this, true);
                    Application.DoEvents();
                    manager = CreateManager();
                    if (!manager.OpenDevice())
                        throw new IdentificationDeviceException("No se puede conectar con el terminal");
                    IdentificationAttributesAdapter identAdapter = new IdentificationAttributesAdapter();
                    foreach (ListViewItem item in this.dbList.CheckedItems)
                    {
                        Employee employee = item.Tag as Employee;
                        F10User user = new F10User();
                        user.EnrollMachineNo = 1;
                        user.Id = employee.IdLocal;
                        user.Name = employee.Name;
                        user.SecurityLevel = employee.Privilege;
                        IList<IdentificationAttribute> fingerprints = identAdapter.Load("employeeId", employee.Id, "identificationType", IdentificationAttribute.FingerPrint);
                        foreach (IdentificationAttribute ident in fingerprints)
                        {
                            F10EnrollData enrollData = new F10EnrollData();
                            enrollData.BackupNumber = ident.BackupNumber;
                            enrollData.EnrollData = ident.EnrollData;
                            enrollData.Password = ident.Password;
                            user.EnrollData.Add(enrollData);
                        }
                        manager.SetEnrollData(user);
                    }
                    this.UpdateUsersListView(manager.GetUsers());
                    AppMsgBox.ShowInfo("Operación realizada con éxito");
                }
                catch (Exception ex)
                {
                    ExceptionHandler.OnException(ex);
                }
                finally
                {
                    if (manager != null)
                    {
                        try
                        {
                            manager.CloseDevice();
                        }
                        catch
                        {
                        }
                    }
                    ControlUtil.SetBussy(this, false);
                }
            }
        }

        /// <summary>
        /// Buttons 4 and 5 check and clear every database row; buttons 7 and 6 do the same for the
        /// terminal list.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in dbList.Items)
            {
                item.Checked = true;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in dbList.Items)
            {
                item.Checked = false;
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in usersList.Items)
            {
                item.Checked = true;
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in usersList.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Changing the choice raises CheckedChanged on both radios, so CommunicationModeChanged
        /// can run twice. Each run reads radioTcpIp.Checked at that moment, and the last run sets
        /// the final values.
        /// </summary>
        private void radioTcpIp_CheckedChanged(object sender, EventArgs e)
        {
            CommunicationModeChanged();
        }

        private void radioSerial_CheckedChanged(object sender, EventArgs e)
        {
            CommunicationModeChanged();
        }

        /// <summary>
        /// This overwrites both boxes with the defaults for the mode and discards typed values.
        /// Those TextChanged handlers then write the defaults into the reader. A null reader is
        /// left as it is, as they leave it.
        /// </summary>
        void CommunicationModeChanged()
        {
            // isDirty is set even when the reader is null.
            this.SetDirty(true);
            if (radioTcpIp.Checked)
            {
                if (this.reader != null)
                    this.reader.Type = AccessReader.COMET_FSERIES_TCP;
                this.lblIp.Text = "Dirección IP";
                this.lblPort.Text = "Puerto";
                this.txtIP.Text = "192.168.1.224";
                this.txtPort.Text = F10Manager.DEFAULT_TCP_PORT.ToString();
            }
            else
            {
                if (this.reader != null)
                    this.reader.Type = AccessReader.COMET_FSERIES_COM;
                // In serial mode the same two boxes carry the COM port number and the baud rate,
                // so only the labels change.
                this.lblIp.Text = "Nº Puerto Serie";
                this.lblPort.Text = "Baudios";
                this.txtIP.Text = F10Manager.DEFAULT_COM_PORT.ToString();
                this.txtPort.Text = F10Manager.DEFAULT_BAUDRATE.ToString();
            }
        }
    }
}
