using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.SystemBase;
using Role = Sellario.SystemBase.Role;
using Xunit;

namespace PresenceControl.Tests
{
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
			Assert.False(AppSecurity.User.HasSecurityRight(BuiltInRight.Delete, typeof(Province)));
		}

		[Fact]
		public void GroupDenyingBrowseOnAnEntityClosesItsModules()
		{
			ShellTests.UseShell();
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
			role.Rights[0].Allowed = false;
			RolesDb.Update(role);

			Assert.True(RoleRightsDb.LoadFirst("roleId", "Editores").Denied);
		}

		// Deleting the current country from the middle of the list makes the next one current, with the position
		// events; a save that an ItemUpdating handler refuses is reported as the adapter's error.
		[Fact]
		public void DeletedCurrentCountryHandsOverToTheNextAndARefusedSaveIsAnAdapterError()
		{
			ShellTests.UseShell();
			CountriesAdapter adapter = new CountriesAdapter();
			Model<Country> model = new Model<Country>(adapter);
			foreach (string id in new[] { "AAX", "BBX", "CCX" })
			{
				Country country = adapter.NewItem();
				country.Id = id;
				country.Description = id;
				model.Save(country);
			}
			model.Position = 0;
			Country next = null;
			model.PositionChanged += (sender, e) => next = e.NewItem;
			model.Delete(model.Current);
			Assert.Equal("BBX", next.Id);

			adapter.ItemUpdating += delegate { throw new InvalidOperationException(); };
			Country refused = adapter.NewItem();
			refused.Id = "DDX";
			Assert.Throws<AdapterException>(() => model.Save(refused));
		}

		[Fact]
		public void OrganizationTreeIsBuiltFromTheSavedParentsAndChildren()
		{
			ShellTests.UseShell();
			Organization parent = SaveOrganization("Fábrica", null);
			Organization child = SaveOrganization("Montaje", parent.Id);

			Assert.Equal(child.Id, Assert.Single(OrganizationsDb.Load("parentOrganizationItem", parent.Id)).Id);
			// A unit whose parent is gone is shown at the root; under lazy loading a parent shows its children only.
			Organization orphan = SaveOrganization("Sin matriz", -1);
			using (OrganizationTreeControl tree = new OrganizationTreeControl())
			{
				tree.LazyLoad = true;
				tree.LoadItems();
				TreeNode node = tree.FindNode(child.Id);
				Assert.Equal(parent.Id, ((Organization)node.Parent.Tag).Id);
				Assert.All(node.Parent.Nodes.Cast<TreeNode>(), n => Assert.IsType<Organization>(n.Tag));
				Assert.Null(tree.FindNode(orphan.Id).Parent);
			}
		}

		// "Eliminar" on a group, answered Sí: its user loses the link with it and logs in.
		[Fact]
		public void DeletedGroupsUserLogsInWithoutIt()
		{
			ShellTests.UseShell();
			Role role = SaveRole("Temporal", false, BuiltInRight.Browse, false);
			SaveUser("lucas", role);
			SecurityManager.SecurityScopes = SecurityManager.GetScopes(typeof(Role).Assembly);
			using (RolesListControl roles = new RolesListControl())
			{
				roles.Current = role;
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
				editor.Controls.Find("txtCompanyName", true)[0].Text = "Talleres Sur";
				Assert.True(editor.IsDirty);
				Assert.True(editor.SaveChanges());
			}

			Assert.Contains("Talleres Sur", File.ReadAllText(Global.ConfigFileLocation));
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
			Assert.Equal(saved, Global.Config.LicenseConfig.CustomerCode);
		}
	}
}
