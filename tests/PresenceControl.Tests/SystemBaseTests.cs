using System;
using System.IO;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.SystemBase;
using Role = Sellario.SystemBase.Role;
using Xunit;

namespace PresenceControl.Tests
{
	/// <summary>
	/// Shares the "Shell" collection with StartTests, so the two never run at the same time on the
	/// shared configuration and database.
	/// </summary>
	[Collection("Shell")]
	public class SystemBaseTests
	{
		/// <summary>
		/// A security group with one right on Province, saved with its rights through RolesDb.
		/// </summary>
		static Role SaveRole(string id, bool onlyGrantExplicitRights, BuiltInRight right, bool denied)
		{
			Role role = RolesDb.NewItem();
			role.Id = id;
			role.Description = id;
			role.OnlyGrantExplicitRights = onlyGrantExplicitRights;
			RoleRight roleRight = RoleRightsDb.NewItem();
			roleRight.RoleId = id;
			roleRight.Scope = typeof(Province).FullName;
			roleRight.BuiltInRight = right;
			roleRight.Denied = denied;
			role.Rights.Add(roleRight);
			RolesDb.Update(role);
			return role;
		}

		/// <summary>
		/// A back-office user in the given group, saved with the link through UsersDb.
		/// </summary>
		static User SaveUser(string login, Role role)
		{
			// Every user saved here has the password "clave", which the logins below rely on.
			User user = UsersDb.NewItem();
			user.Login = login;
			user.Password = "clave";
			user.Name = login;
			user.Active = true;
			user.Department = 1;
			UserRole userRole = UserRolesDb.NewItem();
			userRole.UserId = user.Id;
			userRole.RoleId = role.Id;
			user.Roles.Add(userRole);
			UsersDb.Update(user);
			return user;
		}

		static Organization SaveOrganization(string description, int? parent)
		{
			Organization organization = OrganizationsDb.NewItem();
			organization.Description = description;
			// A null parent makes a top-level unit.
			organization.ParentOrganizationItem = parent;
			OrganizationsDb.Update(organization);
			return organization;
		}

		[Fact]
		public void UserSavedWithAGroupLogsInWithThatGroupsRights()
		{
			ShellTests.UseShell();
			Role role = SaveRole("Provincias", true, BuiltInRight.Browse, false);
			SaveUser("luis", role);

			Assert.True(AppSecurity.Login("luis", "clave"));
			Assert.True(AppSecurity.User.HasSecurityRight(BuiltInRight.Browse, typeof(Province)));
			// With only explicit rights granted, Delete, which is not listed, is refused.
			Assert.False(AppSecurity.User.HasSecurityRight(BuiltInRight.Delete, typeof(Province)));
		}

		[Fact]
		public void GroupDenyingBrowseOnAnEntityClosesItsModules()
		{
			ShellTests.UseShell();
			// Explicit rights are off, so entities other than Province stay open, as Countries
			// shows.
			Role role = SaveRole("SinProvincias", false, BuiltInRight.Browse, true);
			SaveUser("marta", role);

			Assert.True(AppSecurity.Login("marta", "clave"));
			Assert.False(AppSecurity.RequestBrowseRight(typeof(ProvincesListCtrl)));
			Assert.True(AppSecurity.RequestBrowseRight(typeof(CountriesListCtrl)));
		}

		// Ticking "Permitido" off marks the right changed, so saving the group stores it denied.
		[Fact]
		public void AllowedChangeOfAGroupsRightIsSaved()
		{
			ShellTests.UseShell();
			SaveRole("Editores", true, BuiltInRight.Edit, false);
			Role role = RolesDb.LoadById("Editores");
			RoleRightsDb.Fill(role.Rights, "roleId", role.Id);
			// Index 0 relies on SaveRole storing exactly one right.
			role.Rights[0].Allowed = false;
			RolesDb.Update(role);

			Assert.True(RoleRightsDb.LoadFirst("roleId", "Editores").Denied);
		}

		[Fact]
		public void OrganizationTreeIsBuiltFromTheSavedParentsAndChildren()
		{
			ShellTests.UseShell();
			Organization parent = SaveOrganization("Fábrica", null);
			Organization child = SaveOrganization("Montaje", parent.Id);

			// Single also checks that the parent has exactly one child.
			Assert.Equal(child.Id, Assert.Single(OrganizationsDb.Load("parentOrganizationItem", parent.Id)).Id);
			using (OrganizationTreeControl tree = new OrganizationTreeControl())
			{
				tree.LoadItems();
				TreeNode node = tree.FindNode(child.Id);
				Assert.Equal(parent.Id, ((Organization)node.Parent.Tag).Id);
			}
		}

		// "Eliminar" on a group, answered Sí: its user loses the link with it and logs in.
		[Fact]
		public void DeletedGroupsUserLogsInWithoutIt()
		{
			ShellTests.UseShell();
			Role role = SaveRole("Temporal", false, BuiltInRight.Browse, false);
			SaveUser("lucas", role);
			// The scope list must be set before RolesListControl is created.
			SecurityManager.SecurityScopes = SecurityManager.GetScopes(typeof(Role).Assembly);
			using (RolesListControl roles = new RolesListControl())
			{
				roles.Current = role;
				// Setting DialogResult on a modal closes it with that answer.
				StartTests.Answering(box => box.DialogResult = DialogResult.Yes,
					() => roles.ToolStrip.Items["buttonDelete"].PerformClick());
			}

			Assert.True(AppSecurity.Login("lucas", "clave"));
			Assert.False(AppSecurity.User.IsInRole("Temporal"));
		}

		// "Eliminar Elemento" on a unit, answered Sí: its sub-units go too, and a new tree shows the others.
		[Fact]
		public void DeletedUnitTakesItsSubUnitsWithIt()
		{
			ShellTests.UseShell();
			Organization unit = SaveOrganization("Almacén", null);
			Organization dock = SaveOrganization("Muelle", unit.Id);
			Organization other = SaveOrganization("Ventas", null);
			using (OrganizationTreeControl tree = new OrganizationTreeControl())
			{
				tree.EditMode = true;
				tree.LoadItems();
				// Removing the selected unit must also take Muelle, its sub-unit.
				tree.SelectId(unit.Id);
				StartTests.Answering(box => box.DialogResult = DialogResult.Yes,
					() => PresenceUiTests.Field<ToolStripMenuItem>(tree, "eliminarElementoToolStripMenuItem").PerformClick());
			}

			Assert.Null(OrganizationsDb.LoadById(dock.Id));
			using (OrganizationTreeControl tree = new OrganizationTreeControl())
			{
				tree.LoadItems();
				Assert.NotNull(tree.FindNode(other.Id));
			}
		}

		// The "General" page writes the company name into the configuration and saves config.xml.
		[Fact]
		public void ConfigurationEditorsChangeReachesTheConfigurationFile()
		{
			ShellTests.UseShell();
			using (SystemBaseConfig editor = new SystemBaseConfig())
			{
				// The search covers nested controls, and [0] throws if the box is not found.
				editor.Controls.Find("txtCompanyName", true)[0].Text = "Talleres Sur";
				Assert.True(editor.IsDirty);
				Assert.True(editor.SaveChanges());
			}

			Assert.Contains("Talleres Sur", File.ReadAllText(Global.ConfigFileLocation));
			// The configuration is reloaded from the file, not read from Global.Config. The
			// company name is stored as CustomerCode.
			Assert.Equal("Talleres Sur", Global.LoadConfiguration().LicenseConfig.CustomerCode);
		}

		// A name typed on the "General" page, then Cancelar: the configuration is the one saved.
		[Fact]
		public void CancelledChangeLeavesTheConfigurationAsSaved()
		{
			ShellTests.UseShell();
			string saved = Global.LoadConfiguration().LicenseConfig.CustomerCode;
			SystemBaseConfig page = new SystemBaseConfig();
			using (ConfigurationForm form = ShellTests.ConfigurationFormWith(page))
			{
				// The timer stops on its first tick, so it types and cancels only once, while
				// ShowDialog is open.
				Timer timer = new Timer { Interval = 100 };
				timer.Tick += delegate
				{
					timer.Stop();
					page.Controls.Find("txtCompanyName", true)[0].Text = "Sin guardar";
					((Button)form.CancelButton).PerformClick();
				};
				timer.Start();
				form.ShowDialog();
			}
			// The in-memory configuration must still hold the value read from the file.
			Assert.Equal(saved, Global.Config.LicenseConfig.CustomerCode);
		}
	}
}
