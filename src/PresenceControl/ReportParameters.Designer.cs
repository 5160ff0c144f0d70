namespace Sellario.PresenceControl
{
    partial class ReportParameters
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportParameters));
            this.lblReportName = new System.Windows.Forms.Label();
            this.buttonGenerateReport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.organizationTreeControl1 = new Sellario.SystemBase.OrganizationTreeControl();
            this.dateTimeEnd = new Sellario.WinForms.DateAndTimePicker();
            this.dateTimeStart = new Sellario.WinForms.DateAndTimePicker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButtonSummarizedReport = new System.Windows.Forms.RadioButton();
            this.radioButtonDetailReport = new System.Windows.Forms.RadioButton();
            this.groupSeparator3 = new Sellario.WinForms.Controls.GroupSeparator();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.line1 = new Sellario.WinForms.Controls.Line();
            this.groupSeparator2 = new Sellario.WinForms.Controls.GroupSeparator();
            this.groupSeparator1 = new Sellario.WinForms.Controls.GroupSeparator();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReportName
            // 
            this.lblReportName.AutoSize = true;
            this.lblReportName.BackColor = System.Drawing.Color.Transparent;
            this.lblReportName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportName.Location = new System.Drawing.Point(84, 12);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(345, 25);
            this.lblReportName.TabIndex = 16;
            this.lblReportName.Text = "Seleccione los Parámetros del Informe";
            // 
            // buttonGenerateReport
            // 
            this.buttonGenerateReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGenerateReport.Location = new System.Drawing.Point(495, 507);
            this.buttonGenerateReport.Name = "buttonGenerateReport";
            this.buttonGenerateReport.Size = new System.Drawing.Size(98, 23);
            this.buttonGenerateReport.TabIndex = 4;
            this.buttonGenerateReport.Text = "Generar Informe";
            this.buttonGenerateReport.UseVisualStyleBackColor = true;
            this.buttonGenerateReport.Click += new System.EventHandler(this.buttonGenerateReport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(599, 507);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cerrar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.White;
            this.gradientPanel1.Controls.Add(this.button1);
            this.gradientPanel1.Controls.Add(this.organizationTreeControl1);
            this.gradientPanel1.Controls.Add(this.dateTimeEnd);
            this.gradientPanel1.Controls.Add(this.dateTimeStart);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.lblReportName);
            this.gradientPanel1.Controls.Add(this.radioButtonSummarizedReport);
            this.gradientPanel1.Controls.Add(this.radioButtonDetailReport);
            this.gradientPanel1.Controls.Add(this.groupSeparator3);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.buttonCancel);
            this.gradientPanel1.Controls.Add(this.buttonGenerateReport);
            this.gradientPanel1.Controls.Add(this.line1);
            this.gradientPanel1.Controls.Add(this.groupSeparator2);
            this.gradientPanel1.Controls.Add(this.groupSeparator1);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 90F;
            this.gradientPanel1.Size = new System.Drawing.Size(686, 541);
            this.gradientPanel1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(121, 471);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(113, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Seleccionar Todos";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // organizationTreeControl1
            // 
            this.organizationTreeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.organizationTreeControl1.EditMode = false;
            this.organizationTreeControl1.LazyLoad = false;
            this.organizationTreeControl1.Location = new System.Drawing.Point(121, 168);
            this.organizationTreeControl1.Name = "organizationTreeControl1";
            this.organizationTreeControl1.SelectedItem = null;
            this.organizationTreeControl1.SelectMode = Sellario.SystemBase.SelectMode.None;
            this.organizationTreeControl1.Size = new System.Drawing.Size(547, 301);
            this.organizationTreeControl1.TabIndex = 19;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.BackColor = System.Drawing.Color.Transparent;
            this.dateTimeEnd.Date = null;
            this.dateTimeEnd.Location = new System.Drawing.Point(159, 113);
            this.dateTimeEnd.MaximumSize = new System.Drawing.Size(128, 22);
            this.dateTimeEnd.MinimumSize = new System.Drawing.Size(128, 22);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.ReadOnly = false;
            this.dateTimeEnd.Size = new System.Drawing.Size(128, 22);
            this.dateTimeEnd.TabIndex = 18;
            this.dateTimeEnd.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.BackColor = System.Drawing.Color.Transparent;
            this.dateTimeStart.Date = null;
            this.dateTimeStart.Location = new System.Drawing.Point(159, 88);
            this.dateTimeStart.MaximumSize = new System.Drawing.Size(128, 22);
            this.dateTimeStart.MinimumSize = new System.Drawing.Size(128, 22);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.ReadOnly = false;
            this.dateTimeStart.Size = new System.Drawing.Size(128, 22);
            this.dateTimeStart.TabIndex = 17;
            this.dateTimeStart.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // radioButtonSummarizedReport
            // 
            this.radioButtonSummarizedReport.AutoSize = true;
            this.radioButtonSummarizedReport.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSummarizedReport.Location = new System.Drawing.Point(437, 111);
            this.radioButtonSummarizedReport.Name = "radioButtonSummarizedReport";
            this.radioButtonSummarizedReport.Size = new System.Drawing.Size(110, 17);
            this.radioButtonSummarizedReport.TabIndex = 14;
            this.radioButtonSummarizedReport.Text = "Informe Resumido";
            this.radioButtonSummarizedReport.UseVisualStyleBackColor = false;
            // 
            // radioButtonDetailReport
            // 
            this.radioButtonDetailReport.AutoSize = true;
            this.radioButtonDetailReport.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonDetailReport.Checked = true;
            this.radioButtonDetailReport.Location = new System.Drawing.Point(437, 88);
            this.radioButtonDetailReport.Name = "radioButtonDetailReport";
            this.radioButtonDetailReport.Size = new System.Drawing.Size(108, 17);
            this.radioButtonDetailReport.TabIndex = 13;
            this.radioButtonDetailReport.TabStop = true;
            this.radioButtonDetailReport.Text = "Informe Detallado";
            this.radioButtonDetailReport.UseVisualStyleBackColor = false;
            // 
            // groupSeparator3
            // 
            this.groupSeparator3.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator3.Caption = "Detalle";
            this.groupSeparator3.Location = new System.Drawing.Point(379, 60);
            this.groupSeparator3.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator3.Name = "groupSeparator3";
            this.groupSeparator3.Size = new System.Drawing.Size(289, 22);
            this.groupSeparator3.TabIndex = 12;
            this.groupSeparator3.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(118, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Fin";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(118, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Inicio";
            // 
            // line1
            // 
            this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line1.Location = new System.Drawing.Point(-24, 497);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(710, 2);
            this.line1.TabIndex = 3;
            this.line1.Text = "line1";
            // 
            // groupSeparator2
            // 
            this.groupSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator2.Caption = "Empleados";
            this.groupSeparator2.Location = new System.Drawing.Point(101, 140);
            this.groupSeparator2.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator2.Name = "groupSeparator2";
            this.groupSeparator2.Size = new System.Drawing.Size(567, 22);
            this.groupSeparator2.TabIndex = 2;
            this.groupSeparator2.TabStop = false;
            // 
            // groupSeparator1
            // 
            this.groupSeparator1.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator1.Caption = "Fechas";
            this.groupSeparator1.Location = new System.Drawing.Point(101, 60);
            this.groupSeparator1.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator1.Name = "groupSeparator1";
            this.groupSeparator1.Size = new System.Drawing.Size(272, 22);
            this.groupSeparator1.TabIndex = 1;
            this.groupSeparator1.TabStop = false;
            // 
            // ReportParameters
            // 
            this.AcceptButton = this.buttonGenerateReport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(686, 541);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Informes";
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
        private Sellario.WinForms.Controls.GroupSeparator groupSeparator2;
        private Sellario.WinForms.Controls.GroupSeparator groupSeparator1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonGenerateReport;
        private Sellario.WinForms.Controls.Line line1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonSummarizedReport;
        private System.Windows.Forms.RadioButton radioButtonDetailReport;
        private Sellario.WinForms.Controls.GroupSeparator groupSeparator3;
        private System.Windows.Forms.Label lblReportName;
        private Sellario.WinForms.DateAndTimePicker dateTimeEnd;
        private Sellario.WinForms.DateAndTimePicker dateTimeStart;
        private Sellario.SystemBase.OrganizationTreeControl organizationTreeControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button1;
    }
}
