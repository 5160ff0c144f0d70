/*
 * Lists the security roles on the left and edits the selected one on the right, with the model
 * loading and saving them. Showing a saved role reloads its rights and its user names from the
 * database; the rights grid then lists, for the scope chosen in the combo, one entry per built-in
 * right, adding missing entries to the role's rights collection as it goes. Save copies the fields
 * back, stamps the role id on every right and saves through the model. The current field and the
 * list selection are kept in step so selection events do not reload the same role twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Grupos de seguridad: alta, edición y baja de grupos, sus permisos por ámbito (una fila por
	/// permiso de cada ámbito de SecurityManager.SecurityScopes) y los usuarios que pertenecen a
	/// cada grupo. Los permisos se guardan con el grupo (RolesAdapter.OnItemUpdated).
	/// </summary>
	[BrowseRight(typeof(Role))]
	public class RolesListControl : UserControl, IDatabaseAppModule
	{
		static string title = "Grupos de Seguridad";

		Model<Role> model;
		Role current;

		#region Designer

		private CaptionPane captionPane1;
		private ToolStripPanel toolStripPanel1;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton buttonNew;
		private ToolStripButton buttonSave;
		private ToolStripButton buttonDelete;
		private SplitContainer splitContainer;
		private ListBox listRoles;
		private TextBox txtId;
		private TextBox txtDescription;
		private CheckBox checkOnlyGrantExplicitRights;
		private ComboBox comboScopes;
		private DataGridView gridRights;
		private ListBox listUsers;

		private static Label CreateLabel(string text, int x, int y)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(x, y);
			label.Text = text;
			return label;
		}

		private void InitializeComponent()
		{
			this.captionPane1 = new CaptionPane();
			this.toolStripPanel1 = new ToolStripPanel();
			this.menuStrip1 = new MenuStrip();
			this.toolStrip1 = new ToolStrip();
			this.buttonNew = new ToolStripButton("Nuevo", null, buttonNew_Click, "buttonNew");
			this.buttonSave = new ToolStripButton("Guardar", null, buttonSave_Click, "buttonSave");
			this.buttonDelete = new ToolStripButton("Eliminar", null, buttonDelete_Click, "buttonDelete");
			this.splitContainer = new SplitContainer();
			this.listRoles = new ListBox();
			this.txtId = new TextBox();
			this.txtDescription = new TextBox();
			this.checkOnlyGrantExplicitRights = new CheckBox();
			this.comboScopes = new ComboBox();
			this.gridRights = new DataGridView();
			this.listUsers = new ListBox();
			this.SuspendLayout();
			this.captionPane1.AllowActive = false;
			this.captionPane1.Dock = DockStyle.Top;
			this.captionPane1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.captionPane1.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
			this.captionPane1.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
			this.captionPane1.Size = new Size(870, 26);
			this.menuStrip1.Dock = DockStyle.None;
			this.toolStrip1.Dock = DockStyle.None;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] { buttonNew, buttonSave, buttonDelete });
			this.toolStripPanel1.Dock = DockStyle.Top;
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
			this.toolStripPanel1.Controls.Add(this.menuStrip1);
			this.listRoles.Dock = DockStyle.Fill;
			this.listRoles.DisplayMember = "Description";
			this.listRoles.SelectedIndexChanged += new EventHandler(listRoles_SelectedIndexChanged);
			this.splitContainer.Dock = DockStyle.Fill;
			this.splitContainer.Panel1.Controls.Add(this.listRoles);
			this.txtId.Location = new Point(110, 8);
			this.txtId.MaxLength = 20;
			this.txtId.Size = new Size(120, 20);
			this.txtDescription.Location = new Point(110, 34);
			this.txtDescription.MaxLength = 50;
			this.txtDescription.Size = new Size(300, 20);
			this.checkOnlyGrantExplicitRights.AutoSize = true;
			this.checkOnlyGrantExplicitRights.Location = new Point(110, 60);
			this.checkOnlyGrantExplicitRights.Text = "Conceder sólo los permisos marcados como permitidos";
			this.comboScopes.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboScopes.Location = new Point(110, 88);
			this.comboScopes.Size = new Size(300, 21);
			this.comboScopes.SelectedIndexChanged += new EventHandler(comboScopes_SelectedIndexChanged);
			this.gridRights.Location = new Point(110, 115);
			this.gridRights.Size = new Size(300, 150);
			this.gridRights.CurrentCellDirtyStateChanged += new EventHandler(gridRights_CurrentCellDirtyStateChanged);
			this.listUsers.Location = new Point(110, 275);
			this.listUsers.Size = new Size(300, 95);
			this.splitContainer.Panel2.Controls.AddRange(new Control[] {
				CreateLabel("Referencia", 8, 11), txtId,
				CreateLabel("Nombre", 8, 37), txtDescription, checkOnlyGrantExplicitRights,
				CreateLabel("Permisos", 8, 91), comboScopes, gridRights,
				CreateLabel("Usuarios", 8, 275), listUsers });
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.captionPane1);
			this.Controls.Add(this.toolStripPanel1);
			this.Name = "RolesListControl";
			this.Size = new Size(870, 420);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Eventos

		public event EventHandler BackgroundWorkStarted;
		public event EventHandler BackgroundWorkCompleted;

		#endregion

		#region Propiedades Publicas

		public string Title
		{
			get { return title; }
		}

		public ToolStrip ToolStrip
		{
			get { return toolStrip1; }
		}

		public MenuStrip MenuStrip
		{
			get { return menuStrip1; }
		}

		/// <summary>
		/// Grupo mostrado
		/// </summary>
		public Role Current
		{
			get { return current; }
			set
			{
				// Changing the selection can already show the role through
				// listRoles_SelectedIndexChanged, which sets current; the check then skips a
				// second reload.
				listRoles.SelectedItem = value;
				if (current != value)
				{
					ShowRole(value);
				}
			}
		}

		public EntityList<Role> List
		{
			get { return model.List; }
		}

		#endregion

		#region Constructor

		public RolesListControl()
		{
			InitializeComponent();
			this.Text = title;
			menuStrip1.Visible = false;
			captionPane1.Text = title;
			RoleRightsGridStyles.Apply(gridRights);
			foreach (Scope scope in SecurityManager.SecurityScopes)
			{
				// Each combo entry keeps the scope object in Value; its text is the scope type
				// description, a colon and the scope description.
				comboScopes.Items.Add(new NullableComboBoxItem { Value = scope, DisplayName = SecurityManager.GetScopeTypeDescription(scope.ScopeType) + ": " + scope.Description });
			}
			model = new Model<Role>(RolesDb.Adapter);
			Fill();
		}

		#endregion

		#region Métodos

		public void Fill()
		{
			try
			{
				model.Search();
				listRoles.Items.Clear();
				foreach (Role role in model.List)
				{
					listRoles.Items.Add(role);
				}
				// The first role is shown after a load, or nothing when the list is empty.
				Current = model.List.Count > 0 ? model.List[0] : null;
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		/// <summary>
		/// Shows the group with its rights, loaded from the database for a saved group, and its users.
		/// </summary>
		private void ShowRole(Role role)
		{
			current = role;
			listUsers.Items.Clear();
			txtId.Text = role == null ? null : role.Id;
			// The id can be typed only for a role not yet saved; a saved role's key stays locked.
			txtId.ReadOnly = role == null || !role.IsNew;
			txtDescription.Text = role == null ? null : role.Description;
			checkOnlyGrantExplicitRights.Checked = role != null && role.OnlyGrantExplicitRights;
			if (role != null && !role.IsNew)
			{
				// Clearing and refilling drops entries that GetRight created only for display and
				// that were never saved.
				role.Rights.Clear();
				RoleRightsDb.Fill(role.Rights, "roleId", role.Id);
				foreach (Row row in RolesDb.LoadUsers(role.Id).Rows)
				{
					listUsers.Items.Add(row["name"]);
				}
			}
			// Picks the first scope once if none is chosen, so the grid has something to show.
			if (comboScopes.SelectedIndex < 0 && comboScopes.Items.Count > 0)
			{
				comboScopes.SelectedIndex = 0;
			}
			ShowRights();
		}

		/// <summary>
		/// One row for each right of the selected scope. A right the group has no row for yet gets a
		/// new one, added to the group's rights, that shows what applies without it.
		/// </summary>
		private void ShowRights()
		{
			EntityList<RoleRight> rows = new EntityList<RoleRight>();
			NullableComboBoxItem item = comboScopes.SelectedItem as NullableComboBoxItem;
			if (current != null && item != null)
			{
				Scope scope = (Scope)item.Value;
				foreach (BuiltInRight right in SecurityManager.GetRights(scope.ScopeType))
				{
					rows.Add(GetRight(current, scope.Type.FullName, right));
				}
			}
			gridRights.DataSource = rows;
		}

		private static RoleRight GetRight(Role role, string scope, BuiltInRight right)
		{
			foreach (RoleRight roleRight in role.Rights)
			{
				if (roleRight.Scope == scope && roleRight.BuiltInRight == right)
				{
					return roleRight;
				}
			}
			RoleRight newRight = RoleRightsDb.NewItem();
			newRight.RoleId = role.Id;
			newRight.Scope = scope;
			newRight.BuiltInRight = right;
			// A right with no stored entry starts denied when the role's stored flag is set,
			// otherwise allowed; with the flag set, every right created here shows as denied.
			newRight.Denied = role.OnlyGrantExplicitRights;
			role.Rights.Add(newRight);
			return newRight;
		}

		/// <summary>
		/// Copies the fields into the group and saves it with its rights.
		/// </summary>
		public bool Save()
		{
			if (current == null)
			{
				return false;
			}
			if (string.IsNullOrEmpty(txtId.Text) || string.IsNullOrEmpty(txtDescription.Text))
			{
				AppMsgBox.ShowError("La referencia y el nombre son obligatorios");
				return false;
			}
			// EndEdit pushes a pending grid edit into its RoleRight before the rights are saved.
			gridRights.EndEdit();
			if (current.IsNew)
			{
				// The id comes from the text box only for a new role, since it is read-only
				// otherwise.
				current.Id = txtId.Text;
			}
			current.Description = txtDescription.Text;
			current.OnlyGrantExplicitRights = checkOnlyGrantExplicitRights.Checked;
			// Rights created while the role had no final id carry whatever id it had then; this
			// stamps the final one on every right.
			foreach (RoleRight right in current.Rights)
			{
				right.RoleId = current.Id;
			}
			// IsNew is read before saving, and the saved value decides whether the role joins the
			// list.
			bool isNew = current.IsNew;
			model.Save(current);
			if (isNew)
			{
				listRoles.Items.Add(current);
			}
			listRoles.SelectedItem = current;
			// Reloads the rights and users of the now stored role from the database.
			ShowRole(current);
			return true;
		}

		private void listRoles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips the reload when the selection already matches, as after the Current setter or
			// Save set it.
			if (listRoles.SelectedItem != current)
			{
				try
				{
					ShowRole(listRoles.SelectedItem as Role);
				}
				catch (Exception ex)
				{
					ExceptionHandler.OnException(ex);
				}
			}
		}

		private void comboScopes_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowRights();
		}

		/// <summary>
		/// A ticked check box is written into its right at once.
		/// </summary>
		private void gridRights_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (gridRights.IsCurrentCellDirty)
			{
				// A check box cell stays in edit mode until the cell is left; committing on the
				// dirty state writes the tick into its RoleRight at once.
				gridRights.CommitEdit(DataGridViewDataErrorContexts.Commit);
				gridRights.Refresh();
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			// Clearing fires the selection handler, which shows nothing, before the new role is
			// shown.
			listRoles.ClearSelected();
			ShowRole(RolesDb.NewItem());
			txtId.Focus();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			try
			{
				Save();
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				Role role = current;
				if (role == null || AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(role)) != DialogResult.Yes)
				{
					return;
				}
				// A role never saved is only taken off the list.
				if (!role.IsNew)
				{
					// The rights and the users' links go with the group, in the same transaction.
					foreach (RoleRight right in role.Rights)
					{
						right.Delete();
					}
					model.Delete(role);
				}
				listRoles.Items.Remove(role);
				ShowRole(null);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		public void SetBussy(bool value)
		{
			// Raises BackgroundWorkStarted for true and BackgroundWorkCompleted for false.
			EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
		}

		public void SetDirty(bool value)
		{
		}

		public void SetCurrentItemActive(bool value)
		{
			buttonDelete.Enabled = value;
		}

		#endregion
	}
}
