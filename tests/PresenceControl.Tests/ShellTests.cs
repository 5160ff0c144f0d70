using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.SystemBase;
using Sellario.WinForms;
using Xunit;

namespace PresenceControl.Tests
{
	/// <summary>
	/// The shell's tests share the logged user and the database, so they run one at a time.
	/// </summary>
	[CollectionDefinition("Shell", DisableParallelization = true)]
	public class ShellCollection
	{
	}

	[Collection("Shell")]
	public class ShellTests
	{
		/// <summary>
		/// The local database, Admin logged in, and the WinForms context that background searches
		/// report back to.
		/// </summary>
		public static void UseShell()
		{
			DataTests.UseLocalDatabase();
			Assert.True(AppSecurity.Login("Admin", Global.Config.Security.AdminPassword));
			WindowsFormsSynchronizationContext.AutoInstall = false;
			SynchronizationContext.SetSynchronizationContext(context);
		}

		/// <summary>
		/// The configuration window with the given page only: the runner has no entry assembly whose
		/// pages it could find.
		/// </summary>
		public static ConfigurationForm ConfigurationFormWith(IConfigurationEditor page)
		{
			FieldInfo directory = typeof(AppUtil).GetField("appDirectory", BindingFlags.NonPublic | BindingFlags.Static);
			if (directory.GetValue(null) == null)
			{
				directory.SetValue(null, Path.GetDirectoryName(typeof(ShellTests).Assembly.Location));
			}
			ConfigurationForm form = new ConfigurationForm();
			((List<IConfigurationEditor>)typeof(ConfigurationForm).GetField("editors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Add(page);
			return form;
		}

		/// <summary>
		/// Background searches post their results here, and Pump runs them on the test's thread.
		/// </summary>
		class QueueContext : SynchronizationContext
		{
			public readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();

			public override void Post(SendOrPostCallback d, object state)
			{
				Posted.Enqueue(() => d(state));
			}
		}

		static readonly QueueContext context = new QueueContext();

		/// <summary>
		/// Runs the message loop until the condition holds (a background search has reported back).
		/// </summary>
		public static void Pump(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
			{
				Action posted;
				while (context.Posted.TryDequeue(out posted))
				{
					posted();
				}
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		[Fact]
		public void FrameworkOpensTheModuleOfTheSelectedItemUnlessCancelled()
		{
			UseShell();
			using (DatabaseAppFramework framework = new DatabaseAppFramework())
			{
				framework.Add("Inicio");
				framework.Add("Provincias", null, typeof(ProvincesListCtrl), "Inicio");
				OutlookPanelItem item = framework.FindItem("Inicio.Provincias");
				Assert.Equal(typeof(ProvincesListCtrl), item.Tag);

				bool cancel = true;
				framework.BeforeItemSelect += delegate(object sender, CancelEventArgs<OutlookPanelItem> e) { e.Cancel = cancel; };
				framework.SelectedItem = item;
				Assert.Null(framework.CurrentModule);

				cancel = false;
				framework.SelectedItem = item;
				ProvincesListCtrl module = Assert.IsType<ProvincesListCtrl>(framework.CurrentModule);
				Assert.Same(framework, ((Control)module).Parent.Parent.Parent);
				bool changed = false;
				module.ListChanged += delegate { changed = true; };
				Pump(() => changed);
			}
		}

		// The list follows the country filter, and in select mode the clicked row is what the form returns.
		[Fact]
		public void ListFormInSelectModeReturnsTheRowTheListControlReports()
		{
			UseShell();
			Country spain = CountriesDb.NewItem();
			spain.Id = "ESX";
			spain.Description = "España";
			CountriesDb.Update(spain);
			Province province = ProvincesDb.NewItem();
			province.IdCountry = "ESX";
			province.Description = "Huesca";
			ProvincesDb.Update(province);

			using (ProvincesListForm form = new ProvincesListForm())
			{
				form.Show();
				bool changed = false;
				form.ListControl.ListChanged += delegate { changed = true; };
				Pump(() => changed);
				changed = false;
				form.Fill("idCountry", "ESX");
				Pump(() => changed);
				Assert.Equal(1, form.ListControl.List.Count);

				form.SelectItemMode = true;
				DataGridView grid = FindGrid((Control)form.ListControl);
				typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
				Assert.Equal(province.Id, form.SelectedItem.Id);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
		}

		static DataGridView FindGrid(Control control)
		{
			foreach (Control child in control.Controls)
			{
				if (child is DataGridView)
				{
					return (DataGridView)child;
				}
			}
			return null;
		}
	}
}
