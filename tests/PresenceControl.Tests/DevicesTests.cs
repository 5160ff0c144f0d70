using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.IdentificationDevices.Microdynamics;
using Sellario.IdentificationDevices.Microdynamics.F10;
using Sellario.PresenceControl;
using Xunit;

namespace PresenceControl.Tests
{
	public class DevicesTests
	{
		/// <summary>
		/// A fresh folder for the terminal stand-in's files, and the main terminal saved.
		/// </summary>
		static string UseTerminal()
		{
			DataTests.UseLocalDatabase();
			string dir = Path.Combine(Path.GetTempPath(), "sb100pc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("SB100PC_DATA", dir);
			AccessReader reader = AccessReadersManager.GetMainReader(true);
			// The main reader is saved only when it has unsaved changes, so the reader exists in
			// the database before the terminal code loads it.
			if (reader.IsDirty)
				AccessReadersDb.Update(reader);
			return dir;
		}

		// "Descargar Movimientos": the terminal's punches become movements of the employees with those local ids,
		// entry and exit alternating per employee, and the terminal's log is emptied.
		[Fact]
		public void PunchesAreDownloadedAsAlternatingMovementsAndTheLogIsEmptied()
		{
			string dir = UseTerminal();
			File.WriteAllText(Path.Combine(dir, "glog.txt"),
				"911 1 2024-03-04 08:00:00\n912 2 2024-03-04 08:05:30\n911 1 2024-03-04 14:00:00\n911 1 2024-03-04 15:00:00\n");

			// DownloadLogs gives null or an empty string when nothing failed.
			Assert.True(string.IsNullOrEmpty(AccessReadersManager.DownloadLogs()));

			DateTimePeriod day = new DateTimePeriod(new DateTime(2024, 3, 4), new DateTime(2024, 3, 5));
			MovementsCollection first = MovementsDb.GetMovements(Global.IdServer + ".911", day);
			// Employee 911 punched at 08:00, 14:00 and 15:00, which gives entry, exit, entry.
			// Movements are keyed by the server id and the local id, as "IdServer.911".
			Assert.Equal(new[] { 1, 2, 1 }, first.ConvertAll(m => m.MovementType));
			Assert.Equal(new DateTime(2024, 3, 4, 14, 0, 0), first[1].InsertDate);
			Movement second = Assert.Single(MovementsDb.GetMovements(Global.IdServer + ".912", day));
			Assert.Equal(1, second.MovementType);
			// The line for 912 has 2 in its second field, and its movement's CaptureMethod is 2.
			Assert.Equal(2, second.CaptureMethod);
			Assert.Equal("", File.ReadAllText(Path.Combine(dir, "glog.txt")));
		}

		// "Probar Conexión" reads the terminal's own clock.
		[Fact]
		public void ConnectionTestReadsTheTerminalClock()
		{
			string dir = UseTerminal();
			File.WriteAllText(Path.Combine(dir, "clock.txt"), "7200");

			DateTime? time = new F10DeviceManager(AccessReadersManager.GetMainReader(false)).GetDeviceTime();

			// The 7200 in clock.txt is 120 minutes ahead of now; the range allows two minutes
			// early and one late for timing slack.
			Assert.InRange(time.Value, DateTime.Now.AddMinutes(118), DateTime.Now.AddMinutes(121));

			// With no terminal given, the dialog still shows the serial mode's defaults.
			using (F10ManagerForm form = new F10ManagerForm(null, null))
			{
				Find<RadioButton>(form, "radioSerial").Checked = true;
				Assert.Equal(F10Manager.DEFAULT_BAUDRATE.ToString(), Find<TextBox>(form, "txtPort").Text);
			}
		}
		// The terminal dialog's image buttons: an employee's fingerprints and password copied from the terminal
		// into the database, then from the database onto an emptied terminal.
		[Fact]
		public void FingerprintsAreCopiedFromTheTerminalToTheDatabaseAndBack()
		{
			string dir = UseTerminal();
			string enroll = Path.Combine(dir, "enroll.txt");
			// Each line has the local id, backup number, two fields, the password and the enroll
			// data. Backup 10 holds password 4321 with empty data.
			File.WriteAllText(enroll, "931 0 0 1 0 HUELLA-A\n931 1 0 1 0 HUELLA-B\n931 10 0 1 4321 \n");
			StartTests.Answering(box => box.DialogResult = DialogResult.Yes, delegate
			{
				using (F10ManagerForm form = new F10ManagerForm(null, AccessReadersManager.GetMainReader(false)))
				{
					form.Show();
					// usersList is searched for 931 only after button3 is clicked.
					Find<Button>(form, "button3").PerformClick();
					Find<ListView>(form, "usersList").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "931").Checked = true;
					Find<Button>(form, "buttonGetFromTerminal").PerformClick();

					Employee employee = EmployeesDb.LoadFirst("idLocal", 931);
					var stored = new IdentificationAttributesAdapter().Load("employeeId", employee.Id, "identificationType", IdentificationAttribute.FingerPrint)
						.OrderBy(a => a.BackupNumber).Select(a => a.BackupNumber + ":" + a.EnrollData + ":" + a.Password);
					Assert.Equal(new[] { "0:HUELLA-A:0", "1:HUELLA-B:0", "10::4321" }, stored);

					// Deleting enroll.txt empties the terminal, so the send below must recreate
					// every line from the database alone.
					File.Delete(enroll);
					Find<ListView>(form, "dbList").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "931").Checked = true;
					Find<Button>(form, "buttonSendToTerminal").PerformClick();
				}
			});
			// The lines are sorted with ordinal comparison before comparing, so the order in which
			// the send writes them is not asserted.
			Assert.Equal(new[] { "931 0 0 1 0 HUELLA-A", "931 1 0 1 0 HUELLA-B", "931 10 0 1 4321 " }, File.ReadAllLines(enroll).OrderBy(l => l, StringComparer.Ordinal));
		}

		// "Borrar Seleccionados" deletes every checked user from the terminal and the list.
		[Fact]
		public void DeletingCheckedUsersRemovesThemAll()
		{
			string dir = UseTerminal();
			string enroll = Path.Combine(dir, "enroll.txt");
			File.WriteAllText(enroll, "941 0 0 1 0 A\n942 0 0 1 0 B\n943 0 0 1 0 C\n");
			StartTests.Answering(box => box.DialogResult = DialogResult.Yes, delegate
			{
				using (F10ManagerForm form = new F10ManagerForm(null, AccessReadersManager.GetMainReader(false)))
				{
					form.Show();
					Find<Button>(form, "button3").PerformClick();
					ListView users = Find<ListView>(form, "usersList");
					// Every user except 943 is checked, so two users are deleted in one click.
					foreach (ListViewItem item in users.Items.Cast<ListViewItem>().Where(i => i.SubItems[1].Text != "943"))
						item.Checked = true;
					Find<Button>(form, "button1").PerformClick();
					Assert.Equal(new[] { "943" }, users.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
				}
			});
			Assert.Equal(new[] { "943 0 0 1 0 C" }, File.ReadAllLines(enroll));
		}

		static T Find<T>(Control form, string name) where T : Control
		{
			// The search covers nested controls and takes the first match; a name that is missing
			// throws because the array is empty.
			return (T)form.Controls.Find(name, true)[0];
		}
	}
}
