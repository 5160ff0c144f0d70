using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp.WinForms;
using Sellario.Net;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Edits one scheduled e-mail of "Informes por Email": the time it is sent at ("HH:mm") and
    /// its addresses, separated by ';'. An item handed in is changed in place on Aceptar.
    /// </summary>
    public class SendMailItemForm : Form
    {
        private ScheduledSmtpItem scheduledSmtpItem;

        public ScheduledSmtpItem ScheduledSmtpItem
        {
            get { return scheduledSmtpItem; }
            set
            {
                scheduledSmtpItem = value;
                txtTime.Text = value == null ? string.Empty : value.Time;
                txtAddresses.Text = value == null ? string.Empty : value.Addresses;
            }
        }

        public SendMailItemForm()
        {
            InitializeComponent();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Time time;
            try
            {
                time = new Time(txtTime.Text.Trim());
            }
            catch (ArgumentException)
            {
                AppMsgBox.ShowError("Por favor, indique la hora con el formato HH:mm");
                return;
            }
            if (txtAddresses.Text.Trim().Length == 0)
            {
                AppMsgBox.ShowError("Por favor, indique las direcciones de correo");
                return;
            }
            if (scheduledSmtpItem == null)
            {
                scheduledSmtpItem = new ScheduledSmtpItem();
            }
            scheduledSmtpItem.Time = time.ToShortTimeString();
            scheduledSmtpItem.Addresses = txtAddresses.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Designer

        private GradientPanel gradientPanel1;
        private Label labelTime;
        private TextBox txtTime;
        private Label labelAddresses;
        private TextBox txtAddresses;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.gradientPanel1 = new GradientPanel();
            this.labelTime = new Label();
            this.txtTime = new TextBox();
            this.labelAddresses = new Label();
            this.txtAddresses = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.BackColor = Color.Transparent;
            this.labelTime.Location = new Point(12, 18);
            this.labelTime.Name = "labelTime";
            this.labelTime.Text = "Hora (HH:mm)";
            // 
            // txtTime
            // 
            this.txtTime.Location = new Point(110, 15);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new Size(60, 20);
            this.txtTime.TabIndex = 0;
            // 
            // labelAddresses
            // 
            this.labelAddresses.AutoSize = true;
            this.labelAddresses.BackColor = Color.Transparent;
            this.labelAddresses.Location = new Point(12, 48);
            this.labelAddresses.Name = "labelAddresses";
            this.labelAddresses.Text = "Direcciones (;)";
            // 
            // txtAddresses
            // 
            this.txtAddresses.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAddresses.Location = new Point(110, 45);
            this.txtAddresses.Name = "txtAddresses";
            this.txtAddresses.Size = new Size(300, 20);
            this.txtAddresses.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new Point(254, 85);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Aceptar";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(335, 85);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            // The panel gets the dialog's size before its right-anchored controls are added.
            this.gradientPanel1.Size = new Size(422, 120);
            this.gradientPanel1.Controls.Add(this.labelTime);
            this.gradientPanel1.Controls.Add(this.txtTime);
            this.gradientPanel1.Controls.Add(this.labelAddresses);
            this.gradientPanel1.Controls.Add(this.txtAddresses);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.buttonCancel);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.GradientColor = Color.FromArgb(210, 210, 224);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 90F;
            // 
            // SendMailItemForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(422, 120);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendMailItemForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Envío programado";
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
