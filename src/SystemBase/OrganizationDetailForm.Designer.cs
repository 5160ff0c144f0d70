namespace Sellario.SystemBase
{
	partial class OrganizationDetailForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganizationDetailForm));
			this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.comboProvince = new Sellario.DatabaseApp.WinForms.NullableComboBox();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.line1 = new Sellario.WinForms.Controls.Line();
			this.groupSeparator4 = new Sellario.WinForms.Controls.GroupSeparator();
			this.groupSeparator3 = new Sellario.WinForms.Controls.GroupSeparator();
			this.groupSeparator2 = new Sellario.WinForms.Controls.GroupSeparator();
			this.groupSeparator1 = new Sellario.WinForms.Controls.GroupSeparator();
			this.labelDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.labelContact = new System.Windows.Forms.Label();
			this.txtContact = new System.Windows.Forms.TextBox();
			this.labelPhone1 = new System.Windows.Forms.Label();
			this.txtPhone1 = new System.Windows.Forms.TextBox();
			this.labelPhone2 = new System.Windows.Forms.Label();
			this.txtPhone2 = new System.Windows.Forms.TextBox();
			this.labelPhone3 = new System.Windows.Forms.Label();
			this.txtPhone3 = new System.Windows.Forms.TextBox();
			this.labelFax = new System.Windows.Forms.Label();
			this.txtFax = new System.Windows.Forms.TextBox();
			this.labelMail1 = new System.Windows.Forms.Label();
			this.txtMail1 = new System.Windows.Forms.TextBox();
			this.labelMail2 = new System.Windows.Forms.Label();
			this.txtMail2 = new System.Windows.Forms.TextBox();
			this.labelWebPage = new System.Windows.Forms.Label();
			this.txtWebPage = new System.Windows.Forms.TextBox();
			this.labelWebPage2 = new System.Windows.Forms.Label();
			this.txtWebPage2 = new System.Windows.Forms.TextBox();
			this.labelAddressLine1 = new System.Windows.Forms.Label();
			this.txtAddressLine1 = new System.Windows.Forms.TextBox();
			this.labelAddressLine2 = new System.Windows.Forms.Label();
			this.txtAddressLine2 = new System.Windows.Forms.TextBox();
			this.labelProvince = new System.Windows.Forms.Label();
			this.labelPostalCode = new System.Windows.Forms.Label();
			this.txtPostalCode = new System.Windows.Forms.TextBox();
			this.txtComments = new System.Windows.Forms.TextBox();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
			this.gradientPanel1.Controls.Add(this.pictureBox1);
			this.gradientPanel1.Controls.Add(this.comboProvince);
			this.gradientPanel1.Controls.Add(this.buttonAccept);
			this.gradientPanel1.Controls.Add(this.buttonCancel);
			this.gradientPanel1.Controls.Add(this.line1);
			this.gradientPanel1.Controls.Add(this.groupSeparator4);
			this.gradientPanel1.Controls.Add(this.groupSeparator3);
			this.gradientPanel1.Controls.Add(this.groupSeparator2);
			this.gradientPanel1.Controls.Add(this.groupSeparator1);
			this.gradientPanel1.Controls.Add(this.labelDescription);
			this.gradientPanel1.Controls.Add(this.txtDescription);
			this.gradientPanel1.Controls.Add(this.labelContact);
			this.gradientPanel1.Controls.Add(this.txtContact);
			this.gradientPanel1.Controls.Add(this.labelPhone1);
			this.gradientPanel1.Controls.Add(this.txtPhone1);
			this.gradientPanel1.Controls.Add(this.labelPhone2);
			this.gradientPanel1.Controls.Add(this.txtPhone2);
			this.gradientPanel1.Controls.Add(this.labelPhone3);
			this.gradientPanel1.Controls.Add(this.txtPhone3);
			this.gradientPanel1.Controls.Add(this.labelFax);
			this.gradientPanel1.Controls.Add(this.txtFax);
			this.gradientPanel1.Controls.Add(this.labelMail1);
			this.gradientPanel1.Controls.Add(this.txtMail1);
			this.gradientPanel1.Controls.Add(this.labelMail2);
			this.gradientPanel1.Controls.Add(this.txtMail2);
			this.gradientPanel1.Controls.Add(this.labelWebPage);
			this.gradientPanel1.Controls.Add(this.txtWebPage);
			this.gradientPanel1.Controls.Add(this.labelWebPage2);
			this.gradientPanel1.Controls.Add(this.txtWebPage2);
			this.gradientPanel1.Controls.Add(this.labelAddressLine1);
			this.gradientPanel1.Controls.Add(this.txtAddressLine1);
			this.gradientPanel1.Controls.Add(this.labelAddressLine2);
			this.gradientPanel1.Controls.Add(this.txtAddressLine2);
			this.gradientPanel1.Controls.Add(this.labelProvince);
			this.gradientPanel1.Controls.Add(this.labelPostalCode);
			this.gradientPanel1.Controls.Add(this.txtPostalCode);
			this.gradientPanel1.Controls.Add(this.txtComments);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Rotation = 80F;
			this.gradientPanel1.Size = new System.Drawing.Size(841, 382);
			this.gradientPanel1.TabIndex = 17;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(7, 7);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(70, 70);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 38;
			this.pictureBox1.TabStop = false;
			// 
			// comboProvince
			// 
			this.comboProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboProvince.FirstItemNull = true;
			this.comboProvince.FormattingEnabled = true;
			this.comboProvince.Location = new System.Drawing.Point(225, 285);
			this.comboProvince.Name = "comboProvince";
			this.comboProvince.SelectedId = null;
			this.comboProvince.SelectedTag = null;
			this.comboProvince.Size = new System.Drawing.Size(226, 21);
			this.comboProvince.TabIndex = 8;
			// 
			// buttonAccept
			// 
			this.buttonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAccept.Location = new System.Drawing.Point(680, 350);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(75, 23);
			this.buttonAccept.TabIndex = 36;
			this.buttonAccept.Text = "Aceptar";
			this.buttonAccept.UseVisualStyleBackColor = true;
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(761, 350);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 35;
			this.buttonCancel.Text = "Cancelar";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// line1
			// 
			this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.line1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.line1.Location = new System.Drawing.Point(-21, 341);
			this.line1.Name = "line1";
			this.line1.Size = new System.Drawing.Size(871, 2);
			this.line1.TabIndex = 34;
			this.line1.Text = "line1";
			// 
			// groupSeparator4
			// 
			this.groupSeparator4.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator4.Caption = "Dirección";
			this.groupSeparator4.Location = new System.Drawing.Point(94, 205);
			this.groupSeparator4.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator4.Name = "groupSeparator4";
			this.groupSeparator4.Size = new System.Drawing.Size(357, 22);
			this.groupSeparator4.TabIndex = 19;
			this.groupSeparator4.TabStop = false;
			// 
			// groupSeparator3
			// 
			this.groupSeparator3.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator3.Caption = "Observaciones";
			this.groupSeparator3.Location = new System.Drawing.Point(459, 153);
			this.groupSeparator3.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator3.Name = "groupSeparator3";
			this.groupSeparator3.Size = new System.Drawing.Size(357, 22);
			this.groupSeparator3.TabIndex = 18;
			this.groupSeparator3.TabStop = false;
			// 
			// groupSeparator2
			// 
			this.groupSeparator2.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator2.Caption = "Web";
			this.groupSeparator2.Location = new System.Drawing.Point(459, 23);
			this.groupSeparator2.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator2.Name = "groupSeparator2";
			this.groupSeparator2.Size = new System.Drawing.Size(357, 22);
			this.groupSeparator2.TabIndex = 17;
			this.groupSeparator2.TabStop = false;
			// 
			// groupSeparator1
			// 
			this.groupSeparator1.BackColor = System.Drawing.Color.Transparent;
			this.groupSeparator1.Caption = "Principal";
			this.groupSeparator1.Location = new System.Drawing.Point(94, 23);
			this.groupSeparator1.MinimumSize = new System.Drawing.Size(100, 22);
			this.groupSeparator1.Name = "groupSeparator1";
			this.groupSeparator1.Size = new System.Drawing.Size(357, 22);
			this.groupSeparator1.TabIndex = 16;
			this.groupSeparator1.TabStop = false;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelDescription.Location = new System.Drawing.Point(115, 49);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(63, 13);
			this.labelDescription.TabIndex = 0;
			this.labelDescription.Text = "Descripción";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(225, 49);
			this.txtDescription.MaxLength = 50;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(226, 20);
			this.txtDescription.TabIndex = 0;
			// 
			// labelContact
			// 
			this.labelContact.AutoSize = true;
			this.labelContact.BackColor = System.Drawing.Color.Transparent;
			this.labelContact.Location = new System.Drawing.Point(115, 75);
			this.labelContact.Name = "labelContact";
			this.labelContact.Size = new System.Drawing.Size(50, 13);
			this.labelContact.TabIndex = 2;
			this.labelContact.Text = "Contacto";
			// 
			// txtContact
			// 
			this.txtContact.Location = new System.Drawing.Point(225, 75);
			this.txtContact.MaxLength = 100;
			this.txtContact.Name = "txtContact";
			this.txtContact.Size = new System.Drawing.Size(226, 20);
			this.txtContact.TabIndex = 1;
			// 
			// labelPhone1
			// 
			this.labelPhone1.AutoSize = true;
			this.labelPhone1.BackColor = System.Drawing.Color.Transparent;
			this.labelPhone1.Location = new System.Drawing.Point(115, 101);
			this.labelPhone1.Name = "labelPhone1";
			this.labelPhone1.Size = new System.Drawing.Size(58, 13);
			this.labelPhone1.TabIndex = 3;
			this.labelPhone1.Text = "Teléfono 1";
			// 
			// txtPhone1
			// 
			this.txtPhone1.Location = new System.Drawing.Point(225, 101);
			this.txtPhone1.MaxLength = 13;
			this.txtPhone1.Name = "txtPhone1";
			this.txtPhone1.Size = new System.Drawing.Size(226, 20);
			this.txtPhone1.TabIndex = 2;
			// 
			// labelPhone2
			// 
			this.labelPhone2.AutoSize = true;
			this.labelPhone2.BackColor = System.Drawing.Color.Transparent;
			this.labelPhone2.Location = new System.Drawing.Point(115, 130);
			this.labelPhone2.Name = "labelPhone2";
			this.labelPhone2.Size = new System.Drawing.Size(58, 13);
			this.labelPhone2.TabIndex = 4;
			this.labelPhone2.Text = "Teléfono 2";
			// 
			// txtPhone2
			// 
			this.txtPhone2.Location = new System.Drawing.Point(225, 127);
			this.txtPhone2.MaxLength = 13;
			this.txtPhone2.Name = "txtPhone2";
			this.txtPhone2.Size = new System.Drawing.Size(226, 20);
			this.txtPhone2.TabIndex = 3;
			// 
			// labelPhone3
			// 
			this.labelPhone3.AutoSize = true;
			this.labelPhone3.BackColor = System.Drawing.Color.Transparent;
			this.labelPhone3.Location = new System.Drawing.Point(115, 153);
			this.labelPhone3.Name = "labelPhone3";
			this.labelPhone3.Size = new System.Drawing.Size(58, 13);
			this.labelPhone3.TabIndex = 5;
			this.labelPhone3.Text = "Teléfono 3";
			// 
			// txtPhone3
			// 
			this.txtPhone3.Location = new System.Drawing.Point(225, 153);
			this.txtPhone3.MaxLength = 13;
			this.txtPhone3.Name = "txtPhone3";
			this.txtPhone3.Size = new System.Drawing.Size(226, 20);
			this.txtPhone3.TabIndex = 4;
			// 
			// labelFax
			// 
			this.labelFax.AutoSize = true;
			this.labelFax.BackColor = System.Drawing.Color.Transparent;
			this.labelFax.Location = new System.Drawing.Point(115, 182);
			this.labelFax.Name = "labelFax";
			this.labelFax.Size = new System.Drawing.Size(24, 13);
			this.labelFax.TabIndex = 6;
			this.labelFax.Text = "Fax";
			// 
			// txtFax
			// 
			this.txtFax.Location = new System.Drawing.Point(225, 179);
			this.txtFax.MaxLength = 13;
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new System.Drawing.Size(226, 20);
			this.txtFax.TabIndex = 5;
			// 
			// labelMail1
			// 
			this.labelMail1.AutoSize = true;
			this.labelMail1.BackColor = System.Drawing.Color.Transparent;
			this.labelMail1.Location = new System.Drawing.Point(480, 49);
			this.labelMail1.Name = "labelMail1";
			this.labelMail1.Size = new System.Drawing.Size(41, 13);
			this.labelMail1.TabIndex = 7;
			this.labelMail1.Text = "Email 1";
			// 
			// txtMail1
			// 
			this.txtMail1.Location = new System.Drawing.Point(590, 49);
			this.txtMail1.MaxLength = 70;
			this.txtMail1.Name = "txtMail1";
			this.txtMail1.Size = new System.Drawing.Size(226, 20);
			this.txtMail1.TabIndex = 10;
			// 
			// labelMail2
			// 
			this.labelMail2.AutoSize = true;
			this.labelMail2.BackColor = System.Drawing.Color.Transparent;
			this.labelMail2.Location = new System.Drawing.Point(480, 75);
			this.labelMail2.Name = "labelMail2";
			this.labelMail2.Size = new System.Drawing.Size(41, 13);
			this.labelMail2.TabIndex = 8;
			this.labelMail2.Text = "Email 2";
			// 
			// txtMail2
			// 
			this.txtMail2.Location = new System.Drawing.Point(590, 75);
			this.txtMail2.MaxLength = 70;
			this.txtMail2.Name = "txtMail2";
			this.txtMail2.Size = new System.Drawing.Size(226, 20);
			this.txtMail2.TabIndex = 11;
			// 
			// labelWebPage
			// 
			this.labelWebPage.AutoSize = true;
			this.labelWebPage.BackColor = System.Drawing.Color.Transparent;
			this.labelWebPage.Location = new System.Drawing.Point(480, 101);
			this.labelWebPage.Name = "labelWebPage";
			this.labelWebPage.Size = new System.Drawing.Size(72, 13);
			this.labelWebPage.TabIndex = 9;
			this.labelWebPage.Text = "Página web 1";
			// 
			// txtWebPage
			// 
			this.txtWebPage.Location = new System.Drawing.Point(590, 101);
			this.txtWebPage.MaxLength = 50;
			this.txtWebPage.Name = "txtWebPage";
			this.txtWebPage.Size = new System.Drawing.Size(226, 20);
			this.txtWebPage.TabIndex = 12;
			// 
			// labelWebPage2
			// 
			this.labelWebPage2.AutoSize = true;
			this.labelWebPage2.BackColor = System.Drawing.Color.Transparent;
			this.labelWebPage2.Location = new System.Drawing.Point(480, 127);
			this.labelWebPage2.Name = "labelWebPage2";
			this.labelWebPage2.Size = new System.Drawing.Size(72, 13);
			this.labelWebPage2.TabIndex = 10;
			this.labelWebPage2.Text = "Página web 2";
			// 
			// txtWebPage2
			// 
			this.txtWebPage2.Location = new System.Drawing.Point(590, 127);
			this.txtWebPage2.MaxLength = 50;
			this.txtWebPage2.Name = "txtWebPage2";
			this.txtWebPage2.Size = new System.Drawing.Size(226, 20);
			this.txtWebPage2.TabIndex = 13;
			// 
			// labelAddressLine1
			// 
			this.labelAddressLine1.AutoSize = true;
			this.labelAddressLine1.BackColor = System.Drawing.Color.Transparent;
			this.labelAddressLine1.Location = new System.Drawing.Point(115, 233);
			this.labelAddressLine1.Name = "labelAddressLine1";
			this.labelAddressLine1.Size = new System.Drawing.Size(71, 13);
			this.labelAddressLine1.TabIndex = 11;
			this.labelAddressLine1.Text = "Calle, número";
			// 
			// txtAddressLine1
			// 
			this.txtAddressLine1.Location = new System.Drawing.Point(225, 233);
			this.txtAddressLine1.MaxLength = 100;
			this.txtAddressLine1.Name = "txtAddressLine1";
			this.txtAddressLine1.Size = new System.Drawing.Size(226, 20);
			this.txtAddressLine1.TabIndex = 6;
			// 
			// labelAddressLine2
			// 
			this.labelAddressLine2.AutoSize = true;
			this.labelAddressLine2.BackColor = System.Drawing.Color.Transparent;
			this.labelAddressLine2.Location = new System.Drawing.Point(115, 259);
			this.labelAddressLine2.Name = "labelAddressLine2";
			this.labelAddressLine2.Size = new System.Drawing.Size(53, 13);
			this.labelAddressLine2.TabIndex = 12;
			this.labelAddressLine2.Text = "Localidad";
			// 
			// txtAddressLine2
			// 
			this.txtAddressLine2.Location = new System.Drawing.Point(225, 259);
			this.txtAddressLine2.MaxLength = 100;
			this.txtAddressLine2.Name = "txtAddressLine2";
			this.txtAddressLine2.Size = new System.Drawing.Size(226, 20);
			this.txtAddressLine2.TabIndex = 7;
			// 
			// labelProvince
			// 
			this.labelProvince.AutoSize = true;
			this.labelProvince.BackColor = System.Drawing.Color.Transparent;
			this.labelProvince.Location = new System.Drawing.Point(115, 285);
			this.labelProvince.Name = "labelProvince";
			this.labelProvince.Size = new System.Drawing.Size(51, 13);
			this.labelProvince.TabIndex = 13;
			this.labelProvince.Text = "Provincia";
			// 
			// labelPostalCode
			// 
			this.labelPostalCode.AutoSize = true;
			this.labelPostalCode.BackColor = System.Drawing.Color.Transparent;
			this.labelPostalCode.Location = new System.Drawing.Point(115, 311);
			this.labelPostalCode.Name = "labelPostalCode";
			this.labelPostalCode.Size = new System.Drawing.Size(72, 13);
			this.labelPostalCode.TabIndex = 14;
			this.labelPostalCode.Text = "Código Postal";
			// 
			// txtPostalCode
			// 
			this.txtPostalCode.Location = new System.Drawing.Point(225, 311);
			this.txtPostalCode.MaxLength = 5;
			this.txtPostalCode.Name = "txtPostalCode";
			this.txtPostalCode.Size = new System.Drawing.Size(226, 20);
			this.txtPostalCode.TabIndex = 9;
			// 
			// txtComments
			// 
			this.txtComments.AcceptsReturn = true;
			this.txtComments.Location = new System.Drawing.Point(483, 176);
			this.txtComments.MaxLength = 500;
			this.txtComments.Multiline = true;
			this.txtComments.Name = "txtComments";
			this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtComments.Size = new System.Drawing.Size(333, 155);
			this.txtComments.TabIndex = 14;
			// 
			// OrganizationDetailForm
			// 
			this.AcceptButton = this.buttonAccept;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(841, 382);
			this.Controls.Add(this.gradientPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OrganizationDetailForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Organización";
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator4;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator3;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator2;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator1;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label labelContact;
		private System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.Label labelPhone1;
		private System.Windows.Forms.TextBox txtPhone1;
		private System.Windows.Forms.Label labelPhone2;
		private System.Windows.Forms.TextBox txtPhone2;
		private System.Windows.Forms.Label labelPhone3;
		private System.Windows.Forms.TextBox txtPhone3;
		private System.Windows.Forms.Label labelFax;
		private System.Windows.Forms.TextBox txtFax;
		private System.Windows.Forms.Label labelMail1;
		private System.Windows.Forms.TextBox txtMail1;
		private System.Windows.Forms.Label labelMail2;
		private System.Windows.Forms.TextBox txtMail2;
		private System.Windows.Forms.Label labelWebPage;
		private System.Windows.Forms.TextBox txtWebPage;
		private System.Windows.Forms.Label labelWebPage2;
		private System.Windows.Forms.TextBox txtWebPage2;
		private System.Windows.Forms.Label labelAddressLine1;
		private System.Windows.Forms.TextBox txtAddressLine1;
		private System.Windows.Forms.Label labelAddressLine2;
		private System.Windows.Forms.TextBox txtAddressLine2;
		private System.Windows.Forms.Label labelProvince;
		private System.Windows.Forms.Label labelPostalCode;
		private System.Windows.Forms.TextBox txtPostalCode;
		private System.Windows.Forms.TextBox txtComments;
		private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.Button buttonCancel;
		private Sellario.WinForms.Controls.Line line1;
		private Sellario.DatabaseApp.WinForms.NullableComboBox comboProvince;
		private System.Windows.Forms.PictureBox pictureBox1;
    }
}
