using System.ComponentModel;
using Sellario.WinForms;

namespace Sellario.PresenceControl
{
    partial class EmailReportsConfig
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
            this.checkSSL = new System.Windows.Forms.CheckBox();
            this.groupSeparator6 = new Sellario.WinForms.Controls.GroupSeparator();
            this.buttonTestMail = new System.Windows.Forms.Button();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.listView = new Sellario.WinForms.ListViewExtended();
            this.buttonRemoveItem = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonAddItem = new System.Windows.Forms.Button();
            this.checkBoxMailEnabled = new System.Windows.Forms.CheckBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.groupSeparator2 = new Sellario.WinForms.Controls.GroupSeparator();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.txtSendAccount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
            this.gradientPanel1.Controls.Add(this.checkSSL);
            this.gradientPanel1.Controls.Add(this.groupSeparator6);
            this.gradientPanel1.Controls.Add(this.buttonTestMail);
            this.gradientPanel1.Controls.Add(this.txtPort);
            this.gradientPanel1.Controls.Add(this.listView);
            this.gradientPanel1.Controls.Add(this.buttonRemoveItem);
            this.gradientPanel1.Controls.Add(this.label10);
            this.gradientPanel1.Controls.Add(this.buttonAddItem);
            this.gradientPanel1.Controls.Add(this.checkBoxMailEnabled);
            this.gradientPanel1.Controls.Add(this.txtDisplayName);
            this.gradientPanel1.Controls.Add(this.groupSeparator2);
            this.gradientPanel1.Controls.Add(this.label3);
            this.gradientPanel1.Controls.Add(this.label9);
            this.gradientPanel1.Controls.Add(this.txtPassword);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.txtSmtpServer);
            this.gradientPanel1.Controls.Add(this.txtSendAccount);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.txtUser);
            this.gradientPanel1.Controls.Add(this.label4);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 85F;
            this.gradientPanel1.Size = new System.Drawing.Size(567, 429);
            this.gradientPanel1.TabIndex = 90;
            // 
            // checkSSL
            // 
            this.checkSSL.AutoSize = true;
            this.checkSSL.BackColor = System.Drawing.Color.Transparent;
            this.checkSSL.Enabled = false;
            this.checkSSL.Location = new System.Drawing.Point(125, 347);
            this.checkSSL.Name = "checkSSL";
            this.checkSSL.Size = new System.Drawing.Size(155, 17);
            this.checkSSL.TabIndex = 7;
            this.checkSSL.Text = "Usar Conexión Segura SSL";
            this.checkSSL.UseVisualStyleBackColor = false;
            // 
            // groupSeparator6
            // 
            this.groupSeparator6.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator6.Caption = "Destinatarios";
            this.groupSeparator6.Enabled = false;
            this.groupSeparator6.Location = new System.Drawing.Point(10, 36);
            this.groupSeparator6.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator6.Name = "groupSeparator6";
            this.groupSeparator6.Size = new System.Drawing.Size(450, 22);
            this.groupSeparator6.TabIndex = 55;
            this.groupSeparator6.TabStop = false;
            // 
            // buttonTestMail
            // 
            this.buttonTestMail.Enabled = false;
            this.buttonTestMail.Location = new System.Drawing.Point(381, 13);
            this.buttonTestMail.Name = "buttonTestMail";
            this.buttonTestMail.Size = new System.Drawing.Size(75, 23);
            this.buttonTestMail.TabIndex = 54;
            this.buttonTestMail.Text = "Prueba";
            this.buttonTestMail.UseVisualStyleBackColor = true;
            this.buttonTestMail.Click += new System.EventHandler(this.buttonTestMail_Click);
            // 
            // txtPort
            // 
            this.txtPort.Enabled = false;
            this.txtPort.Location = new System.Drawing.Point(408, 321);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(52, 20);
            this.txtPort.TabIndex = 6;
            // 
            // listView
            // 
            this.listView.DataSource = null;
            this.listView.Enabled = false;
            this.listView.FullRowSelect = true;
            this.listView.GroupingKeyProperty = null;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(26, 64);
            this.listView.Name = "listView";
            this.listView.SelectedItem = null;
            this.listView.ShowGroups = false;
            this.listView.Size = new System.Drawing.Size(434, 113);
            this.listView.TabIndex = 53;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.UseGroups = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // buttonRemoveItem
            // 
            this.buttonRemoveItem.Enabled = false;
            this.buttonRemoveItem.Location = new System.Drawing.Point(107, 183);
            this.buttonRemoveItem.Name = "buttonRemoveItem";
            this.buttonRemoveItem.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveItem.TabIndex = 52;
            this.buttonRemoveItem.Text = "Quitar";
            this.buttonRemoveItem.UseVisualStyleBackColor = true;
            this.buttonRemoveItem.Click += new System.EventHandler(this.buttonRemoveItem_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Enabled = false;
            this.label10.Location = new System.Drawing.Point(364, 324);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 48;
            this.label10.Text = "Puerto";
            // 
            // buttonAddItem
            // 
            this.buttonAddItem.Enabled = false;
            this.buttonAddItem.Location = new System.Drawing.Point(26, 183);
            this.buttonAddItem.Name = "buttonAddItem";
            this.buttonAddItem.Size = new System.Drawing.Size(75, 23);
            this.buttonAddItem.TabIndex = 51;
            this.buttonAddItem.Text = "Agregar";
            this.buttonAddItem.UseVisualStyleBackColor = true;
            this.buttonAddItem.Click += new System.EventHandler(this.buttonAddItem_Click);
            // 
            // checkBoxMailEnabled
            // 
            this.checkBoxMailEnabled.AutoSize = true;
            this.checkBoxMailEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxMailEnabled.Checked = true;
            this.checkBoxMailEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMailEnabled.Location = new System.Drawing.Point(38, 14);
            this.checkBoxMailEnabled.Name = "checkBoxMailEnabled";
            this.checkBoxMailEnabled.Size = new System.Drawing.Size(169, 17);
            this.checkBoxMailEnabled.TabIndex = 0;
            this.checkBoxMailEnabled.Text = "Enviar notificaciones por email";
            this.checkBoxMailEnabled.UseVisualStyleBackColor = false;
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Enabled = false;
            this.txtDisplayName.Location = new System.Drawing.Point(125, 243);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(335, 20);
            this.txtDisplayName.TabIndex = 1;
            // 
            // groupSeparator2
            // 
            this.groupSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator2.Caption = "Servidor de correo saliente SMTP";
            this.groupSeparator2.Enabled = false;
            this.groupSeparator2.Location = new System.Drawing.Point(10, 212);
            this.groupSeparator2.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator2.Name = "groupSeparator2";
            this.groupSeparator2.Size = new System.Drawing.Size(450, 22);
            this.groupSeparator2.TabIndex = 37;
            this.groupSeparator2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(23, 324);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 42;
            this.label3.Text = "Serivdor SMTP";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Enabled = false;
            this.label9.Location = new System.Drawing.Point(23, 246);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 13);
            this.label9.TabIndex = 46;
            this.label9.Text = "Nombre Remitente";
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(320, 295);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(140, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(37, 298);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "Usuario";
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer.Enabled = false;
            this.txtSmtpServer.Location = new System.Drawing.Point(125, 321);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(233, 20);
            this.txtSmtpServer.TabIndex = 5;
            // 
            // txtSendAccount
            // 
            this.txtSendAccount.Enabled = false;
            this.txtSendAccount.Location = new System.Drawing.Point(125, 269);
            this.txtSendAccount.Name = "txtSendAccount";
            this.txtSendAccount.Size = new System.Drawing.Size(335, 20);
            this.txtSendAccount.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(253, 298);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Contraseña";
            // 
            // txtUser
            // 
            this.txtUser.Enabled = false;
            this.txtUser.Location = new System.Drawing.Point(125, 295);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(122, 20);
            this.txtUser.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(23, 272);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 44;
            this.label4.Text = "Cuenta de envío";
            // 
            // EmailReportsConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Name = "EmailReportsConfig";
            this.Size = new System.Drawing.Size(567, 429);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.CheckBox checkSSL;
        private Sellario.WinForms.Controls.GroupSeparator groupSeparator6;
        private System.Windows.Forms.Button buttonTestMail;
        private System.Windows.Forms.TextBox txtPort;
        private ListViewExtended listView;
        private System.Windows.Forms.Button buttonRemoveItem;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonAddItem;
        private System.Windows.Forms.CheckBox checkBoxMailEnabled;
        private System.Windows.Forms.TextBox txtDisplayName;
        private Sellario.WinForms.Controls.GroupSeparator groupSeparator2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSmtpServer;
        private System.Windows.Forms.TextBox txtSendAccount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label label4;

    }
}
