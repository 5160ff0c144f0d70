/*
 * A settings page for the general options, hosted through IConfigurationEditor. It covers the
 * customer code, the company logo, starting minimized with Windows, the admin password and how
 * users log in. Init copies the current Global.Config values into the controls and only then
 * attaches most of the change handlers. From then on, each edit writes straight back into
 * Global.Config and marks the page dirty. SaveChanges persists the whole configuration only when
 * something changed.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;

using Sellario.DatabaseApp.WinForms;
using Sellario.DatabaseApp;
using Sellario.Drawing;
using Sellario.WinForms;
#endregion Using Directives

namespace Sellario.SystemBase
{
	/// <summary>
	/// Descripción breve de SystemConfig.
	/// </summary>
	public class SystemBaseConfig : System.Windows.Forms.UserControl, IConfigurationEditor
	{
		#region Fields (22) 

		/// <summary>
		/// True only while Init fills the controls. It makes checkStartWithWindows_CheckedChanged
		/// ignore that programmatic change instead of storing it, marking dirty and calling
		/// WindowsStart.RunOnWindowsStart.
		/// </summary>
		private bool initializing;
		/// <summary>
		/// Set by each edit handler and settable through IsDirty. SaveChanges calls
		/// Global.SaveConfiguration only while it is true.
		/// </summary>
		private bool isDirty = false;

		private System.ComponentModel.IContainer components;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator1;
		private System.Windows.Forms.TextBox txtCompanyName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonSearchPicture;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.PictureBox pictureBoxCompanyLogo;
		private System.Windows.Forms.Button buttonRemoveImage;
		private System.Windows.Forms.Label label1;
		private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.TextBox txtDefaultPassword;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDefaultLogin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAdminPwd;
		private System.Windows.Forms.Label label5;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator4;
		private System.Windows.Forms.RadioButton radioUseDefaultCredentials;
		private System.Windows.Forms.RadioButton radioUsersMustLogin;
		private Sellario.WinForms.Controls.GroupSeparator groupSeparator2;
		private System.Windows.Forms.CheckBox checkStartWithWindows;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBox1;

		#endregion Fields 

		#region Constructors (1) 

		public SystemBaseConfig()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must follow InitializeComponent, because Init fills the controls the designer code
			// creates.
			Init();
		}

		#endregion Constructors 

		#region Properties (9) 

		/// <summary>
		/// Fixed values the configuration host reads through IConfigurationEditor: Path and
		/// Description are both "General", and Index is 1.
		/// </summary>
		public string Path { get { return "General"; } }
		public bool IsDirty { get { return isDirty ; } set { isDirty = value ; } }
		public int Index { get { return 1 ; } }

		public string Description
		{
			get
			{
				return "General";
			}
		}


		#endregion Properties 
        
		
		private void InitializeComponent()
		{
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSearchPicture = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.pictureBoxCompanyLogo = new System.Windows.Forms.PictureBox();
            this.buttonRemoveImage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
            this.groupSeparator2 = new Sellario.WinForms.Controls.GroupSeparator();
            this.checkStartWithWindows = new System.Windows.Forms.CheckBox();
            this.radioUseDefaultCredentials = new System.Windows.Forms.RadioButton();
            this.radioUsersMustLogin = new System.Windows.Forms.RadioButton();
            this.txtDefaultPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDefaultLogin = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAdminPwd = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupSeparator1 = new Sellario.WinForms.Controls.GroupSeparator();
            this.groupSeparator4 = new Sellario.WinForms.Controls.GroupSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompanyLogo)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(119, 36);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(310, 20);
            this.txtCompanyName.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(20, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Nombre Empresa";
            // 
            // buttonSearchPicture
            // 
            this.buttonSearchPicture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSearchPicture.Location = new System.Drawing.Point(353, 62);
            this.buttonSearchPicture.Name = "buttonSearchPicture";
            this.buttonSearchPicture.Size = new System.Drawing.Size(76, 23);
            this.buttonSearchPicture.TabIndex = 1;
            this.buttonSearchPicture.Text = "Examinar";
            this.buttonSearchPicture.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSearchPicture.UseVisualStyleBackColor = true;
            this.buttonSearchPicture.Click += new System.EventHandler(this.buttonSearchPicture_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Enabled = false;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(482, 64);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(76, 23);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "Editar";
            this.buttonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Visible = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // pictureBoxCompanyLogo
            // 
            this.pictureBoxCompanyLogo.BackColor = System.Drawing.Color.White;
            this.pictureBoxCompanyLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxCompanyLogo.Location = new System.Drawing.Point(119, 62);
            this.pictureBoxCompanyLogo.Name = "pictureBoxCompanyLogo";
            this.pictureBoxCompanyLogo.Size = new System.Drawing.Size(228, 66);
            this.pictureBoxCompanyLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxCompanyLogo.TabIndex = 85;
            this.pictureBoxCompanyLogo.TabStop = false;
            // 
            // buttonRemoveImage
            // 
            this.buttonRemoveImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemoveImage.Location = new System.Drawing.Point(353, 91);
            this.buttonRemoveImage.Name = "buttonRemoveImage";
            this.buttonRemoveImage.Size = new System.Drawing.Size(76, 23);
            this.buttonRemoveImage.TabIndex = 3;
            this.buttonRemoveImage.Text = "Eliminar";
            this.buttonRemoveImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRemoveImage.UseVisualStyleBackColor = true;
            this.buttonRemoveImage.Click += new System.EventHandler(this.buttonRemoveImage_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(20, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "Logo Empresa";
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
            this.gradientPanel1.Controls.Add(this.checkBox1);
            this.gradientPanel1.Controls.Add(this.panel1);
            this.gradientPanel1.Controls.Add(this.groupSeparator2);
            this.gradientPanel1.Controls.Add(this.checkStartWithWindows);
            this.gradientPanel1.Controls.Add(this.txtAdminPwd);
            this.gradientPanel1.Controls.Add(this.label5);
            this.gradientPanel1.Controls.Add(this.groupSeparator1);
            this.gradientPanel1.Controls.Add(this.groupSeparator4);
            this.gradientPanel1.Controls.Add(this.buttonSearchPicture);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.buttonEdit);
            this.gradientPanel1.Controls.Add(this.label6);
            this.gradientPanel1.Controls.Add(this.pictureBoxCompanyLogo);
            this.gradientPanel1.Controls.Add(this.buttonRemoveImage);
            this.gradientPanel1.Controls.Add(this.txtCompanyName);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 85F;
            this.gradientPanel1.Size = new System.Drawing.Size(613, 395);
            this.gradientPanel1.TabIndex = 90;
            // 
            // groupSeparator2
            // 
            this.groupSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator2.Caption = "Inicio";
            this.groupSeparator2.Location = new System.Drawing.Point(9, 149);
            this.groupSeparator2.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator2.Name = "groupSeparator2";
            this.groupSeparator2.Size = new System.Drawing.Size(591, 22);
            this.groupSeparator2.TabIndex = 99;
            this.groupSeparator2.TabStop = false;
            // 
            // checkStartWithWindows
            // 
            this.checkStartWithWindows.AutoSize = true;
            this.checkStartWithWindows.BackColor = System.Drawing.Color.Transparent;
            this.checkStartWithWindows.Checked = true;
            this.checkStartWithWindows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkStartWithWindows.Location = new System.Drawing.Point(119, 177);
            this.checkStartWithWindows.Name = "checkStartWithWindows";
            this.checkStartWithWindows.Size = new System.Drawing.Size(208, 17);
            this.checkStartWithWindows.TabIndex = 98;
            this.checkStartWithWindows.Text = "Arrancar minimizado al iniciar Windows";
            this.checkStartWithWindows.UseVisualStyleBackColor = false;
            this.checkStartWithWindows.CheckedChanged += new System.EventHandler(this.checkStartWithWindows_CheckedChanged);
            // 
            // radioUseDefaultCredentials
            // 
            this.radioUseDefaultCredentials.AutoSize = true;
            this.radioUseDefaultCredentials.BackColor = System.Drawing.Color.Transparent;
            this.radioUseDefaultCredentials.Location = new System.Drawing.Point(3, 26);
            this.radioUseDefaultCredentials.Name = "radioUseDefaultCredentials";
            this.radioUseDefaultCredentials.Size = new System.Drawing.Size(221, 17);
            this.radioUseDefaultCredentials.TabIndex = 6;
            this.radioUseDefaultCredentials.Text = "Usar este Login y Contraseña por defecto";
            this.radioUseDefaultCredentials.UseVisualStyleBackColor = false;
            this.radioUseDefaultCredentials.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioUsersMustLogin
            // 
            this.radioUsersMustLogin.AutoSize = true;
            this.radioUsersMustLogin.BackColor = System.Drawing.Color.Transparent;
            this.radioUsersMustLogin.Checked = true;
            this.radioUsersMustLogin.Location = new System.Drawing.Point(3, 3);
            this.radioUsersMustLogin.Name = "radioUsersMustLogin";
            this.radioUsersMustLogin.Size = new System.Drawing.Size(306, 17);
            this.radioUsersMustLogin.TabIndex = 5;
            this.radioUsersMustLogin.TabStop = true;
            this.radioUsersMustLogin.Text = "Los usuarios deben introducir login y contraseña para entrar";
            this.radioUsersMustLogin.UseVisualStyleBackColor = false;
            // 
            // txtDefaultPassword
            // 
            this.txtDefaultPassword.Enabled = false;
            this.txtDefaultPassword.Location = new System.Drawing.Point(98, 75);
            this.txtDefaultPassword.Name = "txtDefaultPassword";
            this.txtDefaultPassword.Size = new System.Drawing.Size(243, 20);
            this.txtDefaultPassword.TabIndex = 8;
            this.txtDefaultPassword.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(31, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 97;
            this.label3.Text = "Contraseña";
            // 
            // txtDefaultLogin
            // 
            this.txtDefaultLogin.Enabled = false;
            this.txtDefaultLogin.Location = new System.Drawing.Point(98, 49);
            this.txtDefaultLogin.Name = "txtDefaultLogin";
            this.txtDefaultLogin.Size = new System.Drawing.Size(243, 20);
            this.txtDefaultLogin.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(31, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 95;
            this.label2.Text = "Login";
            // 
            // txtAdminPwd
            // 
            this.txtAdminPwd.Location = new System.Drawing.Point(119, 228);
            this.txtAdminPwd.Name = "txtAdminPwd";
            this.txtAdminPwd.Size = new System.Drawing.Size(243, 20);
            this.txtAdminPwd.TabIndex = 4;
            this.txtAdminPwd.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(20, 231);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 92;
            this.label5.Text = "Contraseña Admin";
            // 
            // groupSeparator1
            // 
            this.groupSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupSeparator1.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator1.Caption = "Seguridad";
            this.groupSeparator1.Location = new System.Drawing.Point(9, 200);
            this.groupSeparator1.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator1.Name = "groupSeparator1";
            this.groupSeparator1.Size = new System.Drawing.Size(591, 22);
            this.groupSeparator1.TabIndex = 91;
            this.groupSeparator1.TabStop = false;
            // 
            // groupSeparator4
            // 
            this.groupSeparator4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupSeparator4.BackColor = System.Drawing.Color.Transparent;
            this.groupSeparator4.Caption = "Principal";
            this.groupSeparator4.Location = new System.Drawing.Point(9, 8);
            this.groupSeparator4.MinimumSize = new System.Drawing.Size(100, 22);
            this.groupSeparator4.Name = "groupSeparator4";
            this.groupSeparator4.Size = new System.Drawing.Size(591, 22);
            this.groupSeparator4.TabIndex = 90;
            this.groupSeparator4.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.radioUsersMustLogin);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtDefaultLogin);
            this.panel1.Controls.Add(this.radioUseDefaultCredentials);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtDefaultPassword);
            this.panel1.Location = new System.Drawing.Point(119, 254);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(353, 116);
            this.panel1.TabIndex = 100;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Location = new System.Drawing.Point(379, 229);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(103, 17);
            this.checkBox1.TabIndex = 101;
            this.checkBox1.Text = "Ver contraseñas";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // SystemBaseConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Name = "SystemBaseConfig";
            this.Size = new System.Drawing.Size(613, 395);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompanyLogo)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#region Methods (26) 

		private void Init()
		{
			initializing = true;
			try
			{
				// In client mode panel1 is hidden, so the login-mode radios and default
				// credentials can't be edited from this page.
				if (Global.RunMode == AppRunMode.Client)
				{
					panel1.Visible = false ;
				}
				txtCompanyName.Text = Global.Config.LicenseConfig.CustomerCode ;
				checkStartWithWindows.Checked = Global.Config.SystemConfig.AutoStartMinimized ;
				txtAdminPwd.Text = Global.Config.Security.AdminPassword ;
				txtDefaultLogin.Text = Global.Config.Security.UserDefaultLogin ;
				txtDefaultPassword.Text = Global.Config.Security.UserDefaultPassword ;
				// radioButton2_CheckedChanged is wired in InitializeComponent, so checking the
				// default-credentials radio here also enables the default login fields.
				if ( Global.Config.Security.UsersMustLogin )
				{
					radioUsersMustLogin.Checked = true ;
				}
				else
				{
					radioUseDefaultCredentials.Checked = true ;
				}

				// The handlers that write into Global.Config are attached only after loading.
				// Filling the controls therefore neither changes the configuration nor marks the
				// page dirty.
				radioUsersMustLogin.CheckedChanged += new EventHandler(this.radioUsersMustLogin_CheckedChanged);

				txtAdminPwd.KeyUp += new System.Windows.Forms.KeyEventHandler(txtAdminPwd_KeyUp);
				txtCompanyName.TextChanged += new System.EventHandler(txtCompanyName_TextChanged);
				txtDefaultLogin.KeyUp += new System.Windows.Forms.KeyEventHandler(txtDefaultLogin_KeyUp);
				txtDefaultPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(txtDefaultPassword_KeyUp);
				UpdateLogo();
			}
			finally
			{
				initializing = false ;
			}
		}


		/// <summary>
		/// Runs on KeyUp, so the stored value follows the box after each key release.
		/// </summary>
		private void txtDefaultPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Global.Config.Security.UserDefaultPassword = txtDefaultPassword.Text;
			SetDirty(true);
		}

		private void txtDefaultLogin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Global.Config.Security.UserDefaultLogin= txtDefaultLogin.Text;
			SetDirty(true);
		}

		/// <summary>
		/// The company-name box is stored as LicenseConfig.CustomerCode.
		/// </summary>
		private void txtCompanyName_TextChanged(object sender, System.EventArgs e)
		{
			Global.Config.LicenseConfig.CustomerCode = txtCompanyName.Text ;
			SetDirty(true);
		}


		private void txtAdminPwd_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Global.Config.Security.AdminPassword = txtAdminPwd.Text ;
			SetDirty(true);
		}

		private void checkStartWithWindows_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !initializing )
			{
				// The startup setting is applied at once through WindowsStart rather than waiting
				// for SaveChanges.
				Global.Config.SystemConfig.AutoStartMinimized = checkStartWithWindows.Checked ;
				SetDirty(true);
				WindowsStart.RunOnWindowsStart(Global.Config.SystemConfig.AutoStartMinimized);
			}
		}

		private void radioUsersMustLogin_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radios sit in panel1, so this one handler sees every switch of login mode, in
			// either direction.
			Global.Config.Security.UsersMustLogin = radioUsersMustLogin.Checked;
			SetDirty(true);
		}

		private void buttonSearchPicture_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The inner catch reports copy or config failures after a file was picked; the
				// outer one reports failures from the dialog itself.
				using (OpenFileDialog dlg = new OpenFileDialog())
				{
					dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
					dlg.Filter = "Imágenes |*.BMP;*.JPG;*.GIF;*.PNG";
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						try
						{
							string name = System.IO.Path.GetFileName(dlg.FileName);
							// Picking C:\img\logo.png copies it to AppUtil.LocalApplicationData +
							// "\logo.png", overwriting any file of that name. Only "logo.png" is
							// stored as CompanyLogoFile.
							string dest = AppUtil.LocalApplicationData + "\\" + name;
							File.Copy(dlg.FileName, dest, true);
							Global.Config.Appearance.CompanyLogoFile = name;

							UpdateLogo();
							SetDirty(true);
						}
						catch (Exception ex)
						{
							ExceptionHandler.OnException(ex);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void SetDirty(bool value)
		{
			isDirty = value;
		}


		/// <summary>
		/// Reloads the preview from Appearance.CompanyLogo after any change to CompanyLogoFile.
		/// </summary>
		private void UpdateLogo(  )
		{
			pictureBoxCompanyLogo.Image = Global.Config.Appearance.CompanyLogo;
		}


		private void buttonRemoveImage_Click(object sender, System.EventArgs e)
		{
		    // A null file name clears the logo; UpdateLogo then shows whatever CompanyLogo returns
		    // for it.
		    Global.Config.Appearance.CompanyLogoFile = null;
			UpdateLogo();
			SetDirty(true);
		}

		/// <summary>
		/// Returns true when nothing was dirty or the save succeeded. Returns false after the
		/// exception has been passed to ExceptionHandler.
		/// </summary>
		public bool SaveChanges()
		{
			try
			{
				if ( isDirty )
				{
					Global.SaveConfiguration();
				}
				return true;
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
			return false;
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			if (Global.Config.Appearance.CompanyLogo != null)
			{
				// The editor receives a clone built from CompanyLogoFile. On OK its image is saved
				// back over that same file name and the preview is reloaded.
				using (ImageEditor editor = new ImageEditor(ImageUtil.CloneImage(Global.Config.Appearance.CompanyLogoFile)))
				{
					if (editor.ShowDialog() == DialogResult.OK)
					{
						try
						{
							editor.image.Save(Global.Config.Appearance.CompanyLogoFile);
							UpdateLogo();
							SetDirty(true);
						}
						catch (Exception ex)
						{
							ExceptionHandler.OnException(ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// The default login, password and their labels are enabled only while the
		/// default-credentials radio is checked.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( radioUseDefaultCredentials.Checked )
			{
				label2.Enabled = true ;
				label3.Enabled = true ;
				txtDefaultLogin.Enabled = true ;
				txtDefaultPassword.Enabled = true ;
			}
			else
			{
				label2.Enabled = false ;
				label3.Enabled = false ;
				txtDefaultLogin.Enabled = false ;
				txtDefaultPassword.Enabled = false ;
			}
		}

		/// <summary>
		/// Shows or masks both password boxes together; the default login box is never masked.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( checkBox1.Checked )
			{
				txtAdminPwd.UseSystemPasswordChar = false ;
				txtDefaultPassword.UseSystemPasswordChar = false ;
			}
			else
			{
				txtAdminPwd.UseSystemPasswordChar = true ;
				txtDefaultPassword.UseSystemPasswordChar = true ;
			}
		}

		#endregion Methods 

		/// <summary>
		/// Disposes the designer's component container along with the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
