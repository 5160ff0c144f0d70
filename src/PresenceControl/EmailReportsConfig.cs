/*
 * Lets the user edit the SMTP settings in Config.SmtpConfig and its list of scheduled report
 * sends. Text boxes and check boxes are tied to SmtpConfig properties through a BindingManager.
 * The list view is rebuilt from ScheduledSmtpItems after every add, remove or edit. SaveChanges
 * ends the edit and restarts AppSynchronizer when mail is enabled. The test button sends the
 * current day report to every address in the list, and the enable box turns the other controls on
 * or off.
 */
using System;
using Sellario.DatabaseApp.WinForms;
using Sellario.Net;
using Sellario.SystemBase;
using Sellario.WinForms;
using static Sellario.DatabaseApp.Global;

namespace Sellario.PresenceControl
{
    public partial class EmailReportsConfig : System.Windows.Forms.UserControl, IConfigurationEditor
    {
        /// <summary>
        /// Set to true by the add, remove and edit handlers and by any binding change. Nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool isDirty = false;

        /// <summary>
        /// Created in InitBindingManager, which runs from the constructor, so it is ready before
        /// SaveChanges or the password KeyUp handler can use it.
        /// </summary>
        WinForms.BindingManager<SmtpConfig> bindingManager;

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        public EmailReportsConfig()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it attaches handlers to the designer's
            // controls and adds columns to them.
            Init();
        }

        void Init()
        {
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(txtPassword_KeyUp);
            checkBoxMailEnabled.CheckedChanged += new EventHandler(checkBoxMailEnabled_CheckedChanged);
            listView.ItemDoubleClick += new EventHandler<Sellario.WinForms.ListViewItemEventArgs>(listView_ItemDoubleClick);

            // Column order matches the subitem array built in UpdateSendMailItems: an empty first
            // column, then Time, then Addresses.
            listView.Columns.Add("", 26);
            listView.Columns.Add("Hora", 50);
            listView.Columns.Add("Direcciones", 220);
            ListViewUtil.AutoSizeLastColumn(listView);

            InitBindingManager();

            UpdateSendMailItems();
        }

        #region IConfigurationEditor Members

        public int Index
        {
            get { return 50; }
        }

        private void SetDirty(bool value)
        {
            isDirty = value;
        }

        public bool SaveChanges()
        {
            try
            {
                // EndEdit runs first, so the bound SmtpConfig holds the form's values before the
                // synchronizer is reset.
                bindingManager.EndEdit();
                AppSynchronizer.Reset();
                // Reset runs on every save. Init runs again only when the enable box is checked.
                if (checkBoxMailEnabled.Checked)
                {
                    AppSynchronizer.Init();
                }
                return true;
            }
            catch (Exception ex)
            {
                // On any failure the error is reported and the method returns false instead of
                // true.
                Sellario.DatabaseApp.WinForms.ExceptionHandler.OnException(ex);
            }
            return false;
        }

        public string Description
        {
            get { return "Informes por Email"; }
        }

        public string Path
        {
            get { return "EmailReports"; }
        }

        #endregion

        private void buttonTestMail_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Application.UseWaitCursor = true;
                buttonTestMail.Enabled = false;
                // DoEvents lets the wait cursor and the disabled button show before the sends,
                // which may take a while.
                System.Windows.Forms.Application.DoEvents();

                SmtpManager.SetConfig(Config.SmtpConfig);

                foreach (System.Windows.Forms.ListViewItem item in listView.Items)
                {
                    // Tag is set to the ScheduledSmtpItem for each row in UpdateSendMailItems.
                    ScheduledSmtpItem scheduledSmtpItem = item.Tag as ScheduledSmtpItem;

                    var body = new MovementsReport().CreateDayReport(DateTime.Now);

                    // Addresses are separated by ';' and empty entries are dropped. For example,
                    // "a@x;;b@x;" gives two sends.
                    var addresses = scheduledSmtpItem.Addresses.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    // Send email to each of the specified addresses.
                    foreach (var address in addresses)
                    {
                        SmtpManager.Send(address, "Prueba de Envio de Informe", body);
                    }
                }
                
                AppMsgBox.ShowInfo("Prueba realizada con éxito");
            }
            catch (Exception ex)
            {
                AppMsgBox.ShowError(ex.Message);
            }
            finally
            {
                // Runs on success and on failure, so the cursor and the button are always
                // restored.
                System.Windows.Forms.Application.UseWaitCursor = false;
                buttonTestMail.Enabled = true;
            }
        }

        private void buttonAddItem_Click(object sender, EventArgs e)
        {
            SendMailItemForm form = new SendMailItemForm();
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The new item goes into the shared config list, not only into the view, and the
                // view is then rebuilt from that list.
                Config.SmtpConfig.ScheduledSmtpItems.Add(form.ScheduledSmtpItem);
                UpdateSendMailItems();
                SetDirty(true);
            }
        }

        private void buttonRemoveItem_Click(object sender, EventArgs e)
        {
            // With no row selected, the click does nothing and the page is not marked dirty.
            if (listView.SelectedItem == null)
                return;

            Config.SmtpConfig.ScheduledSmtpItems.Remove((ScheduledSmtpItem)listView.SelectedItem.Tag);
            UpdateSendMailItems();
            SetDirty(true);
        }

        void txtPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The password binding uses manual push, so the text is written to the config on each
            // key release.
            bindingManager.UpdateCurrent(txtPassword);
        }

        void InitBindingManager()
        {
            bindingManager = new BindingManager<SmtpConfig>();
            // Any change the user makes marks the page, so Aceptar saves it.
            bindingManager.ControlChanged += delegate { SetDirty(true); };

            bindingManager.AddBinding(this.txtDisplayName, "Text", "SenderDisplayName");
            bindingManager.AddBinding(this.txtUser, "Text", "UserName");
            bindingManager.AddBinding(this.txtPassword, "Text", "Password", PushMode.Manual);
            bindingManager.AddBinding(this.txtSmtpServer, "Text", "SmtpServer");
            bindingManager.AddBinding(this.txtPort, "Text", "Port");
            bindingManager.AddBinding(this.checkSSL, "Checked", "EnableSsl", PushMode.EndEdit);
            bindingManager.AddBinding(this.txtSendAccount, "Text", "SenderAddress");
            bindingManager.AddBinding(this.checkBoxMailEnabled, "Checked", "SendMail", PushMode.EndEdit);

            // Current is assigned only after all the bindings have been added.
            bindingManager.Current = Config.SmtpConfig;

            // The initial enabled state comes from SendMail, because CheckedChanged may not fire
            // when the loaded value matches the designer's checked default.
            EnableControls(bindingManager.Current.SendMail);
        }

        void UpdateSendMailItems()
        {
            // The view is cleared and rebuilt in full, so it always mirrors
            // Config.SmtpConfig.ScheduledSmtpItems.
            listView.Items.Clear();

            foreach (ScheduledSmtpItem item in Config.SmtpConfig.ScheduledSmtpItems)
            {
                var listViewItem = new System.Windows.Forms.ListViewItem(new[] { "", item.Time, item.Addresses }, 0);
                listViewItem.Tag = item;
                listView.Items.Add(listViewItem);
            }
        }

        void listView_ItemDoubleClick(object sender, Sellario.WinForms.ListViewItemEventArgs e)
        {
            ScheduledSmtpItem scheduledSmtpItem = e.Item.Tag as ScheduledSmtpItem;
            SendMailItemForm form = new SendMailItemForm();
            form.ScheduledSmtpItem = scheduledSmtpItem;
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                scheduledSmtpItem = form.ScheduledSmtpItem;
                // Rebuilding from the config shows whatever the form left in the stored items.
                UpdateSendMailItems();
                SetDirty(true);
            }
        }

        void checkBoxMailEnabled_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = checkBoxMailEnabled.Checked;
            EnableControls(enabled);
        }

        private void EnableControls(bool value)
        {
            foreach (System.Windows.Forms.Control ctrl in this.gradientPanel1.Controls)
            {
                // Every child of the panel except the enable box itself is switched, so mail can
                // always be turned back on.
                if (!object.ReferenceEquals(ctrl, checkBoxMailEnabled))
                    ctrl.Enabled = value;
            }
        }
    }
}
