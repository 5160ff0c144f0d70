namespace Sellario.PresenceControl
{
	partial class WorkCalendarDaysDetailForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkCalendarDaysDetailForm));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
			this.dateTimeDay = new System.Windows.Forms.DateTimePicker();
			this.txtActiveDays = new Sellario.WinForms.NumericTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupSeparator3 = new Sellario.WinForms.Controls.GroupSeparator();
			this.groupSeparator2 = new Sellario.WinForms.Controls.GroupSeparator();
			this.groupSeparator1 = new Sellario.WinForms.Controls.GroupSeparator();
			this.radioYesEnd = new System.Windows.Forms.RadioButton();
			this.radioNoEnd = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBoxSearchIcon = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.entitySelWorkDay = new Sellario.WinForms.EntitySelector();
			this.line1 = new Sellario.WinForms.Controls.Line();
			this.dateTimeEndDate = new Sellario.WinForms.NullableDateTimePicker();
			this.labelPeriodicMode = new System.Windows.Forms.Label();
			this.comboPeriodicMode = new Sellario.DatabaseApp.WinForms.NullableComboBox();
			this.txtInactiveDays = new Sellario.WinForms.NumericTextBox();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Location = new System.Drawing.Point(387, 285);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 7;
			this.buttonOk.Text = "Aceptar";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(468, 285);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancelar";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
			this.gradientPanel1.Controls.Add(this.dateTimeDay);
			this.gradientPanel1.Controls.Add(this.txtInactiveDays);
			this.gradientPanel1.Controls.Add(this.txtActiveDays);
			this.gradientPanel1.Controls.Add(this.label4);
			this.gradientPanel1.Controls.Add(this.label3);
			this.gradientPanel1.Controls.Add(this.groupSeparator3);
			this.gradientPanel1.Controls.Add(this.groupSeparator2);
			this.gradientPanel1.Controls.Add(this.groupSeparator1);
			this.gradientPanel1.Controls.Add(this.radioYesEnd);
			this.gradientPanel1.Controls.Add(this.radioNoEnd);
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Controls.Add(this.pictureBoxSearchIcon);
			this.gradientPanel1.Controls.Add(this.label2);
			this.gradientPanel1.Controls.Add(this.entitySelWorkDay);
			this.gradientPanel1.Controls.Add(this.line1);
			this.gradientPanel1.Controls.Add(this.buttonOk);
			this.gradientPanel1.Controls.Add(this.buttonCancel);
			this.gradientPanel1.Controls.Add(this.dateTimeEndDate);
			this.gradientPanel1.Controls.Add(this.labelPeriodicMode);
			this.gradientPanel1.Controls.Add(this.comboPeriodicMode);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Rotation = 80F;
			this.gradientPanel1.Size = new System.Drawing.Size(555, 320);
			this.gradientPanel1.TabIndex = 15;
			// 
			// dateTimeDay
			// 
			this.dateTimeDay.Location = new System.Drawing.Point(215, 35);
			this.dateTimeDay.Name = "dateTimeDay";
			this.dateTimeDay.Size = new System.Drawing.Size(200, 20);
			this.dateTimeDay.TabIndex = 72;
			// 
			// txtActiveDays
			// 
			this.txtActiveDays.Location = new System.Drawing.Point(215, 221);
			this.txtActiveDays.Name = "txtActiveDays";
			this.txtActiveDays.Size = new System.Drawing.Size(56, 20);
			this.txtActiveDays.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(125, 250);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 13);
			this.label4.TabIndex = 71;
			this.label4.Text = "Días inactivos";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(125, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(67, 13);
			this.label3.TabIndex = 70;
			this.label3.Text = "Días activos";
			// 
			// groupSeparator3
			// 
			this.groupSeparator3.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator3.Caption = "Alternancia";
			this.groupSeparator3.Location = new System.Drawing.Point(104, 193);
			this.groupSeparator3.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator3.Name = "groupSeparator3";
			this.groupSeparator3.Size = new System.Drawing.Size(440, 22);
			this.groupSeparator3.TabIndex = 69;
			this.groupSeparator3.TabStop = false;
			// 
			// groupSeparator2
			// 
			this.groupSeparator2.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator2.Caption = "Jornada";
			this.groupSeparator2.Location = new System.Drawing.Point(104, 12);
			this.groupSeparator2.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator2.Name = "groupSeparator2";
			this.groupSeparator2.Size = new System.Drawing.Size(440, 22);
			this.groupSeparator2.TabIndex = 68;
			this.groupSeparator2.TabStop = false;
			// 
			// groupSeparator1
			// 
			this.groupSeparator1.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator1.Caption = "Frecuencia e Intervalo";
			this.groupSeparator1.Location = new System.Drawing.Point(104, 90);
			this.groupSeparator1.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator1.Name = "groupSeparator1";
			this.groupSeparator1.Size = new System.Drawing.Size(440, 22);
			this.groupSeparator1.TabIndex = 67;
			this.groupSeparator1.TabStop = false;
			// 
			// radioYesEnd
			// 
			this.radioYesEnd.AutoSize = true;
			this.radioYesEnd.BackColor = System.Drawing.Color.Transparent;
			this.radioYesEnd.Location = new System.Drawing.Point(215, 168);
			this.radioYesEnd.Name = "radioYesEnd";
			this.radioYesEnd.Size = new System.Drawing.Size(77, 17);
			this.radioYesEnd.TabIndex = 3;
			this.radioYesEnd.Text = "Finalizar el:";
			this.radioYesEnd.UseVisualStyleBackColor = false;
			this.radioYesEnd.CheckedChanged += new System.EventHandler(this.radioYesEnd_CheckedChanged);
			// 
			// radioNoEnd
			// 
			this.radioNoEnd.AutoSize = true;
			this.radioNoEnd.BackColor = System.Drawing.Color.Transparent;
			this.radioNoEnd.Checked = true;
			this.radioNoEnd.Location = new System.Drawing.Point(215, 145);
			this.radioNoEnd.Name = "radioNoEnd";
			this.radioNoEnd.Size = new System.Drawing.Size(140, 17);
			this.radioNoEnd.TabIndex = 2;
			this.radioNoEnd.TabStop = true;
			this.radioNoEnd.Text = "Sin fecha de finalización";
			this.radioNoEnd.UseVisualStyleBackColor = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(125, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 13);
			this.label1.TabIndex = 65;
			this.label1.Text = "Día";
			// 
			// pictureBoxSearchIcon
			// 
			this.pictureBoxSearchIcon.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSearchIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSearchIcon.Image")));
			this.pictureBoxSearchIcon.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxSearchIcon.Name = "pictureBoxSearchIcon";
			this.pictureBoxSearchIcon.Size = new System.Drawing.Size(72, 72);
			this.pictureBoxSearchIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxSearchIcon.TabIndex = 62;
			this.pictureBoxSearchIcon.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(125, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 13);
			this.label2.TabIndex = 23;
			this.label2.Text = "Tipo de Jornada";
			// 
			// entitySelWorkDay
			// 
			this.entitySelWorkDay.BackColor = System.Drawing.Color.Transparent;
			this.entitySelWorkDay.DescriptionText = "";
			this.entitySelWorkDay.IdText = "";
			this.entitySelWorkDay.IdTextBoxVisible = false;
			this.entitySelWorkDay.Location = new System.Drawing.Point(215, 61);
			this.entitySelWorkDay.Name = "entitySelWorkDay";
			this.entitySelWorkDay.ReadOnly = false;
			this.entitySelWorkDay.SelectedItem = null;
			this.entitySelWorkDay.Size = new System.Drawing.Size(200, 21);
			this.entitySelWorkDay.TabIndex = 0;
			this.entitySelWorkDay.TextBoxesBackColor = System.Drawing.SystemColors.Window;
			this.entitySelWorkDay.TxtIdReadOnly = false;
			// 
			// line1
			// 
			this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.line1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.line1.Location = new System.Drawing.Point(-12, 277);
			this.line1.Name = "line1";
			this.line1.Size = new System.Drawing.Size(596, 2);
			this.line1.TabIndex = 21;
			this.line1.Text = "line1";
			// 
			// dateTimeEndDate
			// 
			this.dateTimeEndDate.Enabled = false;
			this.dateTimeEndDate.Location = new System.Drawing.Point(298, 167);
			this.dateTimeEndDate.Name = "dateTimeEndDate";
			this.dateTimeEndDate.ReadOnly = true;
			this.dateTimeEndDate.Size = new System.Drawing.Size(200, 20);
			this.dateTimeEndDate.TabIndex = 4;
			this.dateTimeEndDate.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
			// 
			// labelPeriodicMode
			// 
			this.labelPeriodicMode.AutoSize = true;
			this.labelPeriodicMode.BackColor = System.Drawing.Color.Transparent;
			this.labelPeriodicMode.Location = new System.Drawing.Point(125, 121);
			this.labelPeriodicMode.Name = "labelPeriodicMode";
			this.labelPeriodicMode.Size = new System.Drawing.Size(60, 13);
			this.labelPeriodicMode.TabIndex = 2;
			this.labelPeriodicMode.Text = "Frecuencia";
			// 
			// comboPeriodicMode
			// 
			this.comboPeriodicMode.DisplayMember = "Description";
			this.comboPeriodicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPeriodicMode.FirstItemNull = true;
			this.comboPeriodicMode.Location = new System.Drawing.Point(215, 118);
			this.comboPeriodicMode.Name = "comboPeriodicMode";
			this.comboPeriodicMode.SelectedId = null;
			this.comboPeriodicMode.SelectedTag = null;
			this.comboPeriodicMode.Size = new System.Drawing.Size(200, 21);
			this.comboPeriodicMode.TabIndex = 1;
			this.comboPeriodicMode.ValueMember = "Id";
			// 
			// txtInactiveDays
			// 
			this.txtInactiveDays.Location = new System.Drawing.Point(215, 247);
			this.txtInactiveDays.Name = "txtInactiveDays";
			this.txtInactiveDays.Size = new System.Drawing.Size(56, 20);
			this.txtInactiveDays.TabIndex = 6;
			// 
			// WorkCalendarDaysDetailForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(555, 320);
			this.Controls.Add(this.gradientPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WorkCalendarDaysDetailForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Sellario.WinForms.NullableDateTimePicker dateTimeEndDate;
		private System.Windows.Forms.Label labelPeriodicMode;
		private Sellario.DatabaseApp.WinForms.NullableComboBox comboPeriodicMode;
		private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
		private Sellario.WinForms.Controls.Line line1;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label2;
		private Sellario.WinForms.EntitySelector entitySelWorkDay;
		private System.Windows.Forms.PictureBox pictureBoxSearchIcon;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioYesEnd;
		private System.Windows.Forms.RadioButton radioNoEnd;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator3;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator2;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator1;
		private Sellario.WinForms.NumericTextBox txtActiveDays;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimeDay;
		private Sellario.WinForms.NumericTextBox txtInactiveDays;
	}
}
