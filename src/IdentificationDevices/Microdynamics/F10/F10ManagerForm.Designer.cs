using System.Windows.Forms;
using System.Drawing;
using Sellario.WinForms.Controls;

namespace Sellario.IdentificationDevices.Microdynamics.F10
{
    partial class F10ManagerForm
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F10ManagerForm));
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.gradientPanel1 = new GradientPanel();
            this.radioSerial = new RadioButton();
            this.radioTcpIp = new RadioButton();
            this.button6 = new Button();
            this.button7 = new Button();
            this.button5 = new Button();
            this.button4 = new Button();
            this.buttonSendToTerminal = new Button();
            this.buttonGetFromTerminal = new Button();
            this.groupSeparator3 = new GroupSeparator();
            this.dbList = new ListView();
            this.progressBar = new ProgressBar();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.groupSeparator1 = new GroupSeparator();
            this.usersList = new ListView();
            this.groupSeparator2 = new GroupSeparator();
            this.line1 = new Line();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton4 = new ToolStripButton();
            this.lblPort = new Label();
            this.txtPort = new TextBox();
            this.lblIp = new Label();
            this.txtIP = new TextBox();
            this.gradientPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(412, 537);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 34;
            this.buttonOk.Text = "Aceptar";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(493, 537);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 35;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            this.gradientPanel1.Controls.Add(this.radioSerial);
            this.gradientPanel1.Controls.Add(this.radioTcpIp);
            this.gradientPanel1.Controls.Add(this.button6);
            this.gradientPanel1.Controls.Add(this.button7);
            this.gradientPanel1.Controls.Add(this.button5);
            this.gradientPanel1.Controls.Add(this.button4);
            this.gradientPanel1.Controls.Add(this.buttonSendToTerminal);
            this.gradientPanel1.Controls.Add(this.buttonGetFromTerminal);
            this.gradientPanel1.Controls.Add(this.groupSeparator3);
            this.gradientPanel1.Controls.Add(this.dbList);
            this.gradientPanel1.Controls.Add(this.progressBar);
            this.gradientPanel1.Controls.Add(this.button3);
            this.gradientPanel1.Controls.Add(this.button2);
            this.gradientPanel1.Controls.Add(this.button1);
            this.gradientPanel1.Controls.Add(this.groupSeparator1);
            this.gradientPanel1.Controls.Add(this.usersList);
            this.gradientPanel1.Controls.Add(this.groupSeparator2);
            this.gradientPanel1.Controls.Add(this.line1);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.buttonCancel);
            this.gradientPanel1.Controls.Add(this.toolStrip1);
            this.gradientPanel1.Controls.Add(this.lblPort);
            this.gradientPanel1.Controls.Add(this.txtPort);
            this.gradientPanel1.Controls.Add(this.lblIp);
            this.gradientPanel1.Controls.Add(this.txtIP);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.GradientColor = Color.FromArgb(210, 210, 224);
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 85F;
            this.gradientPanel1.Size = new System.Drawing.Size(587, 572);
            this.gradientPanel1.TabIndex = 0;
            // 
            // radioSerial
            // 
            this.radioSerial.AutoSize = true;
            this.radioSerial.BackColor = Color.Transparent;
            this.radioSerial.Location = new System.Drawing.Point(31, 80);
            this.radioSerial.Name = "radioSerial";
            this.radioSerial.Size = new System.Drawing.Size(83, 17);
            this.radioSerial.TabIndex = 66;
            this.radioSerial.Text = "Puerto Serie";
            this.radioSerial.UseVisualStyleBackColor = false;
            this.radioSerial.CheckedChanged += new System.EventHandler(this.radioSerial_CheckedChanged);
            // 
            // radioTcpIp
            // 
            this.radioTcpIp.AutoSize = true;
            this.radioTcpIp.BackColor = Color.Transparent;
            this.radioTcpIp.Checked = true;
            this.radioTcpIp.Location = new System.Drawing.Point(31, 57);
            this.radioTcpIp.Name = "radioTcpIp";
            this.radioTcpIp.Size = new System.Drawing.Size(64, 17);
            this.radioTcpIp.TabIndex = 65;
            this.radioTcpIp.TabStop = true;
            this.radioTcpIp.Text = "TCP /IP";
            this.radioTcpIp.UseVisualStyleBackColor = false;
            this.radioTcpIp.CheckedChanged += new System.EventHandler(this.radioTcpIp_CheckedChanged);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(425, 486);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(136, 23);
            this.button6.TabIndex = 64;
            this.button6.Text = "Des seleccionar Todo";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(318, 486);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(101, 23);
            this.button7.TabIndex = 63;
            this.button7.Text = "Seleccionar Todo";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(136, 457);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(120, 23);
            this.button5.TabIndex = 62;
            this.button5.Text = "Des seleccionar Todo";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(28, 457);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(102, 23);
            this.button4.TabIndex = 61;
            this.button4.Text = "Seleccionar Todo";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonSendToTerminal
            // 
            this.buttonSendToTerminal.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonSendToTerminal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSendToTerminal.BackgroundImage")));
            this.buttonSendToTerminal.BackgroundImageLayout = ImageLayout.Center;
            this.buttonSendToTerminal.Location = new System.Drawing.Point(262, 212);
            this.buttonSendToTerminal.Name = "buttonSendToTerminal";
            this.buttonSendToTerminal.Size = new System.Drawing.Size(50, 23);
            this.buttonSendToTerminal.TabIndex = 60;
            this.buttonSendToTerminal.UseVisualStyleBackColor = true;
            this.buttonSendToTerminal.Click += new System.EventHandler(this.buttonSendToTerminal_Click);
            // 
            // buttonGetFromTerminal
            // 
            this.buttonGetFromTerminal.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonGetFromTerminal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGetFromTerminal.BackgroundImage")));
            this.buttonGetFromTerminal.BackgroundImageLayout = ImageLayout.Center;
            this.buttonGetFromTerminal.Location = new System.Drawing.Point(262, 183);
            this.buttonGetFromTerminal.Name = "buttonGetFromTerminal";
            this.buttonGetFromTerminal.Size = new System.Drawing.Size(50, 23);
            this.buttonGetFromTerminal.TabIndex = 59;
            this.buttonGetFromTerminal.UseVisualStyleBackColor = true;
            this.buttonGetFromTerminal.Click += new System.EventHandler(this.buttonGetFromTerminal_Click);
            // 
            // groupSeparator3
            // 
            this.groupSeparator3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupSeparator3.BackColor = Color.Transparent;
            this.groupSeparator3.Caption = "Base de datos";
            this.groupSeparator3.Location = new System.Drawing.Point(18, 112);
            this.groupSeparator3.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator3.Name = "groupSeparator3";
            this.groupSeparator3.Size = new System.Drawing.Size(238, 22);
            this.groupSeparator3.TabIndex = 58;
            this.groupSeparator3.TabStop = false;
            // 
            // dbList
            // 
            this.dbList.CheckBoxes = true;
            this.dbList.FullRowSelect = true;
            this.dbList.Location = new System.Drawing.Point(28, 140);
            this.dbList.Name = "dbList";
            this.dbList.Size = new System.Drawing.Size(228, 311);
            this.dbList.TabIndex = 57;
            this.dbList.UseCompatibleStateImageBehavior = false;
            this.dbList.View = View.Details;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(47, 545);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(83, 13);
            this.progressBar.TabIndex = 56;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(318, 457);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(101, 23);
            this.button3.TabIndex = 55;
            this.button3.Text = "Obtener Usuarios";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(356, 75);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(95, 22);
            this.button2.TabIndex = 54;
            this.button2.Text = "Probar Conexión";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(425, 457);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(136, 23);
            this.button1.TabIndex = 53;
            this.button1.Text = "Borrar Seleccionados";
            this.button1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupSeparator1
            // 
            this.groupSeparator1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupSeparator1.BackColor = Color.Transparent;
            this.groupSeparator1.Caption = "Comunicación";
            this.groupSeparator1.Location = new System.Drawing.Point(12, 33);
            this.groupSeparator1.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator1.Name = "groupSeparator1";
            this.groupSeparator1.Size = new System.Drawing.Size(555, 22);
            this.groupSeparator1.TabIndex = 52;
            this.groupSeparator1.TabStop = false;
            // 
            // usersList
            // 
            this.usersList.CheckBoxes = true;
            this.usersList.FullRowSelect = true;
            this.usersList.Location = new System.Drawing.Point(318, 140);
            this.usersList.Name = "usersList";
            this.usersList.Size = new System.Drawing.Size(243, 311);
            this.usersList.TabIndex = 51;
            this.usersList.UseCompatibleStateImageBehavior = false;
            this.usersList.View = View.Details;
            this.usersList.SelectedIndexChanged += new System.EventHandler(this.usersList_SelectedIndexChanged);
            // 
            // groupSeparator2
            // 
            this.groupSeparator2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupSeparator2.BackColor = Color.Transparent;
            this.groupSeparator2.Caption = "Terminal";
            this.groupSeparator2.Location = new System.Drawing.Point(300, 112);
            this.groupSeparator2.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator2.Name = "groupSeparator2";
            this.groupSeparator2.Size = new System.Drawing.Size(267, 22);
            this.groupSeparator2.TabIndex = 50;
            this.groupSeparator2.TabStop = false;
            // 
            // line1
            // 
            this.line1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.line1.BorderStyle = BorderStyle.Fixed3D;
            this.line1.Location = new System.Drawing.Point(-234, 527);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(840, 2);
            this.line1.TabIndex = 36;
            this.line1.Text = "line1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripButton4});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(587, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(105, 22);
            this.toolStripButton2.Text = "Sincronizar Hora";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(138, 22);
            this.toolStripButton4.Text = "Descargar Movimientos";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.BackColor = Color.Transparent;
            this.lblPort.Location = new System.Drawing.Point(278, 61);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(38, 13);
            this.lblPort.TabIndex = 3;
            this.lblPort.Text = "Puerto";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(281, 77);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(69, 20);
            this.txtPort.TabIndex = 1;
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            // 
            // lblIp
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.BackColor = Color.Transparent;
            this.lblIp.Location = new System.Drawing.Point(130, 61);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(65, 13);
            this.lblIp.TabIndex = 1;
            this.lblIp.Text = "Dirección IP";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(133, 77);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(137, 20);
            this.txtIP.TabIndex = 0;
            this.txtIP.TextChanged += new System.EventHandler(this.txtIp_TextChanged);
            // 
            // F10ManagerForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(587, 572);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F10ManagerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Terminal Biometrico";
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Button buttonOk;
        private Button buttonCancel;
        private GradientPanel gradientPanel1;
        private Line line1;
        private ListView dbList;
        private ProgressBar progressBar;
        private Button button3;
        private Button button2;
        private Button button1;
        private ListView usersList;
        private GroupSeparator groupSeparator2;
        private GroupSeparator groupSeparator1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator1;
        private Label lblPort;
        private TextBox txtPort;
        private Label lblIp;
        private TextBox txtIP;
        private ToolStripButton toolStripButton2;
        private GroupSeparator groupSeparator3;
        private Button buttonSendToTerminal;
        private Button buttonGetFromTerminal;
        private Button button6;
        private Button button7;
        private Button button5;
        private Button button4;
        private RadioButton radioSerial;
        private RadioButton radioTcpIp;
    }
}
