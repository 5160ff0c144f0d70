/*
 * Dialog that edits one back-office user. The constructor fills the department combo and the role
 * check list once. Setting Current loads a saved user's role links and copies the user into the
 * controls, and Save copies everything back and hands the user to the model. Role ticks become
 * added or deleted UserRole entries in the user's Roles collection before saving. The photo is
 * kept as bytes in the picture field between Current, the double-click handler and Save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Sellario.Drawing;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Ficha de un usuario del backoffice: login, contraseña, nombre, activo, observaciones, foto,
	/// departamento y grupos de seguridad. Los grupos se guardan con el usuario (UsersAdapter.OnItemUpdated).
	/// </summary>
	[BrowseRight(typeof(User))]
	public class UsersDetailForm : Form, IDetailControl<User>
	{
		private static string title = "Usuario";

		private Model<User> model;
		private User current;
		/// <summary>
		/// Photo bytes of the shown user, replaced when a new file is chosen and written to the
		/// user on Save.
		/// </summary>
		private byte[] picture;

		private TextBox txtLogin;
		private TextBox txtPassword;
		private TextBox txtName;
		private CheckBox checkActive;
		private NullableComboBox comboDepartment;
		private TextBox txtComments;
		private PictureBox pictureBox;
		private CheckedListBox listRoles;
		private Button buttonOk;
		private Button buttonCancel;

		public UsersDetailForm() : this(new Model<User>(new UsersAdapter()))
		{
		}

		public UsersDetailForm(Model<User> model)
		{
			this.model = model;
			InitializeComponent();
			Icon = Global.Icon;
			Text = title;
			comboDepartment.ValueMember = "Id";
			comboDepartment.DisplayMember = "Description";
			comboDepartment.DataSource = OrganizationsDb.Load();
			listRoles.DisplayMember = "Description";
			foreach (Role role in RolesDb.Load())
			{
				listRoles.Items.Add(role);
			}
		}

		#region IDetailControl<User>

		/// <summary>
		/// Shows the user; a user loaded from the database gets its security groups loaded too.
		/// </summary>
		public User Current
		{
			get { return current; }
			set
			{
				current = value;
				if (value == null)
				{
					return;
				}
				if (!value.IsNew)
				{
					// Clearing before the fill keeps links from an earlier showing from piling up.
					value.Roles.Clear();
					UserRolesDb.Fill(value.Roles, "userId", value.Id);
				}
				txtLogin.Text = value.Login;
				txtPassword.Text = value.Password;
				txtName.Text = value.Name;
				checkActive.Checked = value.Active;
				comboDepartment.SelectedId = value.Department;
				txtComments.Text = value.Comments;
				picture = value.Picture;
				pictureBox.Image = value.Image;
				for (int i = 0; i < listRoles.Items.Count; i++)
				{
					// Ticks each role the user belongs to, matched by role id.
					listRoles.SetItemChecked(i, value.IsInRole(((Role)listRoles.Items[i]).Id));
				}
			}
		}

		public void New()
		{
			User user = UsersDb.NewItem();
			// New users start active.
			user.Active = true;
			Current = user;
		}

		#endregion

		/// <summary>
		/// Copies the fields into the user, adds or deletes its group links, and saves it all.
		/// </summary>
		public bool Save()
		{
			if (string.IsNullOrEmpty(txtLogin.Text) || string.IsNullOrEmpty(txtName.Text))
			{
				AppMsgBox.ShowError("El login y el nombre son obligatorios");
				return false;
			}
			User user = current;
			user.Login = txtLogin.Text;
			user.Password = txtPassword.Text;
			user.Name = txtName.Text;
			user.Active = checkActive.Checked;
			// No department selected is stored as 0.
			user.Department = comboDepartment.SelectedId == null ? 0 : (int)comboDepartment.SelectedId;
			user.Comments = txtComments.Text;
			user.Picture = picture;
			for (int i = 0; i < listRoles.Items.Count; i++)
			{
				Role role = (Role)listRoles.Items[i];
				bool isChecked = listRoles.GetItemChecked(i);
				// A ticked role gets a new link only when the user has none for it; ticking a role
				// the user already holds adds nothing.
				if (isChecked && !user.IsInRole(role.Id))
				{
					UserRole userRole = UserRolesDb.NewItem();
					userRole.UserId = user.Id;
					userRole.RoleId = role.Id;
					userRole.RoleDescription = role.Description;
					user.Roles.Add(userRole);
				}
				else if (!isChecked)
				{
					foreach (UserRole userRole in user.Roles)
					{
						if (userRole.RoleId == role.Id)
						{
							userRole.Delete();
						}
					}
				}
			}
			model.Save(user);
			return true;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (Save())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void pictureBox_DoubleClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Imágenes|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// The shown image comes from the chosen file, and picture takes its bytes so
					// Save stores the new photo.
					pictureBox.Image = ImageUtil.CloneImage(dialog.FileName);
					picture = ImageUtil.ToByteArray(pictureBox.Image);
				}
			}
		}

		#region Windows Form Designer generated code

		private Label AddLabel(string text, int y)
		{
			Label label = new Label();
			label.AutoSize = true;
			// Labels sit 3 pixels below the y of their field, so the text lines up with the box
			// beside it.
			label.Location = new Point(12, y + 3);
			label.Text = text;
			Controls.Add(label);
			return label;
		}

		private T AddField<T>(T control, int y, int width) where T : Control
		{
			// Every field starts at x = 110, to the right of the labels.
			control.Location = new Point(110, y);
			control.Width = width;
			Controls.Add(control);
			return control;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			AddLabel("Login", 12);
			txtLogin = AddField(new TextBox(), 12, 200);
			AddLabel("Contraseña", 38);
			txtPassword = AddField(new TextBox(), 38, 200);
			txtPassword.PasswordChar = '*';
			AddLabel("Nombre", 64);
			txtName = AddField(new TextBox(), 64, 300);
			checkActive = AddField(new CheckBox(), 90, 200);
			checkActive.Text = "Activo";
			AddLabel("Departamento", 116);
			comboDepartment = AddField(new NullableComboBox(), 116, 300);
			AddLabel("Observaciones", 142);
			txtComments = AddField(new TextBox(), 142, 300);
			txtComments.Multiline = true;
			txtComments.Height = 60;
			AddLabel("Grupos de seguridad", 210);
			listRoles = AddField(new CheckedListBox(), 210, 300);
			listRoles.CheckOnClick = true;
			listRoles.Height = 90;
			pictureBox = new PictureBox();
			pictureBox.BorderStyle = BorderStyle.FixedSingle;
			pictureBox.Location = new Point(420, 12);
			pictureBox.Size = new Size(96, 96);
			pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox.DoubleClick += new EventHandler(pictureBox_DoubleClick);
			new ToolTip().SetToolTip(pictureBox, "Doble clic para cambiar la foto");
			Controls.Add(pictureBox);
			buttonOk = new Button();
			buttonOk.Text = "Aceptar";
			buttonOk.Location = new Point(360, 315);
			buttonOk.Click += new EventHandler(buttonOk_Click);
			Controls.Add(buttonOk);
			buttonCancel = new Button();
			buttonCancel.Text = "Cancelar";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(441, 315);
			Controls.Add(buttonCancel);
			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(530, 350);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "UsersDetailForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
