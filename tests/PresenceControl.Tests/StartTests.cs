/*
 * Drives the main window through its real WinForms controls, reaching private fields and protected
 * handlers by reflection: login, a security group that denies a module, run modes, backup and
 * restore, and opening every module. Answering is the piece the other steps depend on. It runs a
 * blocking call, such as a login loop, a menu command or a module switch that may show a dialog,
 * while a timer finds the modal form that call opened and hands it to a callback. That callback
 * fills the form in or closes it. Every test first calls ShellTests.UseShell, so Admin is logged
 * in against the local database before any window is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl;
using Sellario.SystemBase;
using Sellario.WinForms;
using Role = Sellario.SystemBase.Role;
using Xunit;

namespace PresenceControl.Tests
{
	/// <summary>
	/// The "Shell" collection turns off parallel runs. These tests change AppSecurity.User,
	/// Global.Config and the local data.db, which other tests in the collection also use.
	/// </summary>
	[Collection("Shell")]
	public class StartTests
	{
		/// <summary>
		/// Runs the call while a timer hands the last modal window it opened to answer.
		/// </summary>
		internal static void Answering(Action<Form> answer, Action call)
		{
			// This is the WinForms timer, whose ticks come through the message loop. It therefore
			// fires only while call runs a modal loop or otherwise pumps messages, which is
			// exactly when a dialog is waiting for an answer.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// The scan keeps the last modal form in OpenForms. A message shown over a modal
				// dialog is therefore answered before the dialog beneath it.
				Form modal = null;
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal)
					{
						modal = form;
					}
				}
				// A tick with no modal form open does nothing. A form still open at a later tick
				// is passed to answer again, every 200 ms.
				if (modal != null)
				{
					answer(modal);
				}
			};
			timer.Start();
			try
			{
				call();
			}
			finally
			{
				// Disposing in finally stops the timer even when call throws. Otherwise the timer
				// would go on answering dialogs of later tests.
				timer.Dispose();
			}
		}

		/// <summary>
		/// Writes the path into the file dialog's name box and accepts it; closes any message.
		/// </summary>
		static Action<Form> ChoosingFile(string path)
		{
			// The exact-type check on a drop-down ComboBox picks the name box and passes over
			// combo subclasses. A modal form with no such box, such as a message, is simply
			// closed.
			return delegate(Form form)
			{
				foreach (Control control in form.Controls)
				{
					ComboBox name = control as ComboBox;
					if (name != null && name.DropDownStyle == ComboBoxStyle.DropDown && name.GetType() == typeof(ComboBox))
					{
						name.Text = path;
						// Going through BeginInvoke makes the click run after the tick handler
						// returns, so the dialog closes from its own loop.
						form.BeginInvoke(new MethodInvoker(((Button)form.AcceptButton).PerformClick));
						return;
					}
				}
				form.Close();
			};
		}

		/// <summary>
		/// Clicking the private menu item found by field name runs the same handler as the menu
		/// does.
		/// </summary>
		static void ClickMenu(MainForm form, string item)
		{
			((ToolStripMenuItem)typeof(MainForm).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
		}

		static DatabaseAppFramework Framework(MainForm form)
		{
			return (DatabaseAppFramework)typeof(MainForm).GetField("dbAppFramework", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void LoginRefusesAWrongPasswordAndLetsAdminIn()
		{
			ShellTests.UseShell();
			// Clearing the user and requiring login set up the state in which LoginForm.Login is
			// asked to show its window.
			AppSecurity.User = null;
			Global.Config.Security.UsersMustLogin = true;
			int refused = 0;
			int tries = 0;
			bool loggedIn = false;
			// The first try uses a wrong password. Any modal form that isn't the login form, which
			// is the refusal message, is counted and closed. The second try then succeeds, so
			// refused must end at 1.
			Answering(delegate(Form form)
			{
				if (!(form is LoginForm))
				{
					refused++;
					form.Close();
					return;
				}
				form.Controls["textBoxLogin"].Text = "Admin";
				// tries starts at 0, so the first pass sends "mala". After the increment, every
				// later pass sends the real admin password.
				form.Controls["textBoxPassword"].Text = tries++ == 0 ? "mala" : Global.Config.Security.AdminPassword;
				// Clicked after the tick, so the message of a refused login doesn't block the timer.
				form.BeginInvoke(new MethodInvoker(((Button)form.AcceptButton).PerformClick));
			}, delegate { loggedIn = LoginForm.Login(); });

			Assert.True(loggedIn);
			Assert.Equal(1, refused);
			Assert.True(AppSecurity.User.IsInRole("Admin"));
		}

		// A group made in "Grupos de Seguridad" denying Browse on "Elementos: Empleados": its user is refused the
		// Empleados module, keeps Movimientos, and cannot search employees.
		[Fact]
		public void GroupDenyingEmployeesKeepsItsUserOutOfThem()
		{
			ShellTests.UseShell();
			// The roles control builds its scope list from SecurityScopes. Loading them from the
			// Employee assembly makes "Elementos: Empleados" available in the combo.
			SecurityManager.SecurityScopes = SecurityManager.GetScopes(typeof(Employee).Assembly);
			using (RolesListControl roles = new RolesListControl())
			{
				roles.ToolStrip.Items["buttonNew"].PerformClick();
				PresenceUiTests.Field<TextBox>(roles, "txtId").Text = "SinEmpleados";
				PresenceUiTests.Field<TextBox>(roles, "txtDescription").Text = "Sin empleados";
				ComboBox scopes = PresenceUiTests.Field<ComboBox>(roles, "comboScopes");
				foreach (NullableComboBoxItem item in scopes.Items)
				{
					if (item.DisplayName == "Elementos: Empleados")
					{
						scopes.SelectedItem = item;
					}
				}
				// Only Browse is denied for the selected scope; every other right in the grid is
				// left allowed.
				foreach (RoleRight right in (IEnumerable<RoleRight>)PresenceUiTests.Field<DataGridView>(roles, "gridRights").DataSource)
				{
					right.Denied = right.BuiltInRight == BuiltInRight.Browse;
				}
				roles.ToolStrip.Items["buttonSave"].PerformClick();
			}
			User user = UsersDb.NewItem();
			user.Login = "pedro";
			user.Password = "clave";
			user.Name = "Pedro";
			user.Active = true;
			user.Department = 1;
			UserRole userRole = UserRolesDb.NewItem();
			userRole.UserId = user.Id;
			userRole.RoleId = "SinEmpleados";
			user.Roles.Add(userRole);
			UsersDb.Update(user);
			// MainForm is built after logging in as pedro, so it opens with his group's rights.
			Assert.True(AppSecurity.Login("pedro", "clave"));

			using (MainForm form = new MainForm())
			{
				DatabaseAppFramework framework = Framework(form);
				Assert.IsType<MovementsListCtrl>(framework.CurrentModule);
				int told = 0;
				// Choosing Empleados must show exactly one message. The selection is then refused,
				// and the Movimientos module stays current.
				Answering(delegate(Form box) { told++; box.Close(); },
					delegate { framework.SelectedItem = framework.FindItem("Empleados"); });
				Assert.Equal(1, told);
				Assert.IsType<MovementsListCtrl>(framework.CurrentModule);
			}
			// The denial also holds below the interface: a plain Model search of employees throws.
			Assert.Throws<SecurityRightsException>(delegate { new Model<Employee>(EmployeesDb.Adapter).Search(); });
		}

		[Fact]
		public void RunModeDecidesTheSections()
		{
			ShellTests.UseShell();
			// The run mode is saved and restored in finally because Global.Config is shared with
			// the rest of the collection.
			AppRunMode runMode = Global.Config.LicenseConfig.RunMode;
			try
			{
				Global.Config.LicenseConfig.RunMode = AppRunMode.Lite;
				using (MainForm form = new MainForm())
				{
					// FindItem throws for a missing path, so an absent section is asserted through
					// the exception.
					Assert.ThrowsAny<Exception>(delegate { Framework(form).FindItem("Inicio"); });
					Assert.NotNull(Framework(form).FindItem("Movimientos.Marcajes Incorrectos"));
				}
				Global.Config.LicenseConfig.RunMode = AppRunMode.Full;
				using (MainForm form = new MainForm())
				{
					foreach (string section in new string[] { "Inicio", "Movimientos", "Empleados", "Curriculums",
						"Ausencias Justificadas", "Calendarios", "Organización", "Informes" })
					{
						Assert.NotNull(Framework(form).FindItem(section));
					}
				}
			}
			finally
			{
				Global.Config.LicenseConfig.RunMode = runMode;
			}
		}

		[Fact]
		public void BackupThenRestoreBringsBackTheDatabase()
		{
			ShellTests.UseShell();
			// Any existing data.db is copied aside to kept and put back in finally. The backup
			// gets a GUID name so it collides with no other file.
			string local = Path.Combine(AppUtil.LocalApplicationData, "data.db");
			string kept = Path.GetTempFileName();
			string backup = Path.Combine(Path.GetTempPath(), "pc-backup-" + Guid.NewGuid().ToString("N") + ".db");
			bool existed = File.Exists(local);
			Directory.CreateDirectory(AppUtil.LocalApplicationData);
			if (existed)
			{
				File.Copy(local, kept, true);
			}
			try
			{
				// Plain text stands in as the database content: the test compares file text only.
				// "como estaba" is what gets backed up, and "cambiada" is what the restore must
				// undo.
				File.WriteAllText(local, "como estaba");
				using (MainForm form = new MainForm())
				{
					// ChoosingFile types the backup path into whichever file dialog the menu
					// opens.
					Answering(ChoosingFile(backup), delegate { ClickMenu(form, "realizarCopiaDeSeguridadToolStripMenuItem"); });
					File.WriteAllText(local, "cambiada");
					Answering(ChoosingFile(backup), delegate { ClickMenu(form, "restaurarCopiaDeSeguridadToolStripMenuItem"); });
				}
				Assert.Equal("como estaba", File.ReadAllText(backup));
				Assert.Equal("como estaba", File.ReadAllText(local));
			}
			finally
			{
				// Any data.db_* files left in the data folder are removed along with the test's
				// own copies.
				foreach (string safety in Directory.GetFiles(AppUtil.LocalApplicationData, "data.db_*"))
				{
					File.Delete(safety);
				}
				if (existed)
				{
					File.Copy(kept, local, true);
				}
				else
				{
					File.Delete(local);
				}
				File.Delete(kept);
				File.Delete(backup);
			}
		}

		[Fact]
		public void EveryEntryOfTheMainWindowOpensItsModule()
		{
			ShellTests.UseShell();
			using (MainForm form = new MainForm())
			{
				DatabaseAppFramework framework = Framework(form);
				OutlookPanel panel = (OutlookPanel)typeof(DatabaseAppFramework).GetField("outlookLeftPanel1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(framework);
				int opened = 0;
				foreach (OutlookPanelItem section in panel.Items)
				{
					foreach (OutlookPanelItem item in section.ChildItems)
					{
						// That entry is skipped because its scope list is read from the entry
						// assembly, which the runner lacks.
						if ((Type)item.Tag == typeof(RolesListControl))
						{
							// Its scope list is read from the entry assembly, which the test runner lacks.
							continue;
						}
						// Each selection runs under Answering, so a message shown by a module is
						// closed instead of blocking the loop.
						Answering(delegate(Form box) { box.Close(); }, delegate { framework.SelectedItem = item; });
						Assert.IsType((Type)item.Tag, framework.CurrentModule);
						opened++;
					}
				}
				// Requiring more than 30 opened entries keeps the test from passing when the panel
				// yields few items.
				Assert.True(opened > 30);
			}
		}

		/// <summary>
		/// There is no real mouse, so a single left press at the point is fed straight to the
		/// control's protected handler.
		/// </summary>
		static void Press(Control control, string handler, Point point)
		{
			control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
		}

		// Each section button, pressed after an entry of the section before was chosen in the list, shows its own
		// module, and the module's toolbar, alone beside the host strip, is seen in the panel (also after Jornadas).
		[Fact]
		public void SectionButtonsShowTheirOwnModuleAndItsToolbar()
		{
			ShellTests.UseShell();
			using (MainForm form = new MainForm())
			{
				// The form is shown so that tree node bounds and toolbar bounds are laid out
				// before they are used as click points and measured.
				form.Show();
				DatabaseAppFramework framework = Framework(form);
				OutlookPanel panel = PresenceUiTests.Field<OutlookPanel>(framework, "outlookLeftPanel1");
				OutlookBar bar = PresenceUiTests.Field<OutlookBar>(panel, "outlookBar");
				TreeView tree = PresenceUiTests.Field<TreeView>(panel, "treeView");
				ToolStripPanel strips = PresenceUiTests.Field<ToolStripPanel>(framework, "toolStripPanelMain");
				for (int i = 0; i < bar.Buttons.Count; i++)
				{
					// The point targets button i assuming buttons are stacked ButtonHeight apart
					// from the top. With a height of 30 and i = 2, y is 65, inside the third
					// button.
					Answering(delegate(Form box) { box.Close(); }, delegate { Press(bar, "OnMouseDown", new Point(10, i * bar.ButtonHeight + 5)); });
					Assert.IsType((Type)((OutlookPanelItem)bar.Buttons[i].Tag).Tag, framework.CurrentModule);
					// The second tree node is chosen with a press and then a release. Only the
					// release runs under Answering, because it is the step that selects the entry.
					if (tree.Nodes.Count > 1)
					{
						TreeNode entry = tree.Nodes[1];
						Point point = new Point(entry.Bounds.X + 2, entry.Bounds.Y + 2);
						Press(tree, "OnMouseDown", point);
						Answering(delegate(Form box) { box.Close(); }, delegate { Press(tree, "OnMouseUp", point); });
						Assert.IsType((Type)((OutlookPanelItem)entry.Tag).Tag, framework.CurrentModule);
					}
					// DoEvents lets the strips lay out before their bounds are checked.
					Application.DoEvents();
					ToolStrip toolStrip = framework.CurrentModule.ToolStrip;
					// Exactly two controls are expected: the host strip and the current module's
					// toolbar. A toolbar left over from an earlier module would make three.
					Assert.Equal(2, strips.Controls.Count);
					// The toolbar's bottom must lie within the panel's height, so it is visible.
					// The section's text labels the failure.
					Assert.True(toolStrip.Bounds.Bottom <= strips.Height, ((OutlookPanelItem)bar.Buttons[i].Tag).Text);
				}
			}
		}

		[Fact]
		public void NuevoOfEveryModuleOpensItsForm()
		{
			ShellTests.UseShell();
			List<string> failures = new List<string>();
			int opened = 0;
			using (MainForm form = new MainForm())
			{
				DatabaseAppFramework framework = Framework(form);
				OutlookPanel panel = (OutlookPanel)typeof(DatabaseAppFramework).GetField("outlookLeftPanel1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(framework);
				foreach (OutlookPanelItem section in panel.Items)
				{
					foreach (OutlookPanelItem item in section.ChildItems)
					{
						if ((Type)item.Tag == typeof(RolesListControl))
						{
							continue;
						}
						framework.SelectedItem = item;
						ToolStripItem nuevo = null;
						// Modules with no toolbar, or with no "Nuevo" button, are skipped.
						if (framework.CurrentModule.ToolStrip != null)
						{
							foreach (ToolStripItem button in framework.CurrentModule.ToolStrip.Items)
							{
								if (button.Text == "Nuevo")
								{
									nuevo = button;
								}
							}
						}
						if (nuevo == null)
						{
							continue;
						}
						// A modal form whose type name contains "MessageBox" is recorded as a
						// failure, together with its controls' text. Any other modal form counts
						// as the opened form. Collecting failures lets one run report every
						// failing module.
						Answering(delegate(Form dialog)
						{
							if (dialog.GetType().Name.Contains("MessageBox"))
							{
								string text = "";
								foreach (Control control in dialog.Controls)
								{
									text += control.Text + " ";
								}
								failures.Add(item.Text + ": " + text);
							}
							else
							{
								opened++;
							}
							dialog.Close();
						}, delegate { nuevo.PerformClick(); });
					}
				}
			}
			Assert.Empty(failures);
			Assert.True(opened > 15);
		}
	}
}
