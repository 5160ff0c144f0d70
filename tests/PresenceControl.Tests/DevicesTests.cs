using System;
using System.IO;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.IdentificationDevices.Microdynamics;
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

			Assert.True(string.IsNullOrEmpty(AccessReadersManager.DownloadLogs()));

			DateTimePeriod day = new DateTimePeriod(new DateTime(2024, 3, 4), new DateTime(2024, 3, 5));
			MovementsCollection first = MovementsDb.GetMovements(Global.IdServer + ".911", day);
			Assert.Equal(new[] { 1, 2, 1 }, first.ConvertAll(m => m.MovementType));
			Assert.Equal(new DateTime(2024, 3, 4, 14, 0, 0), first[1].InsertDate);
			Movement second = Assert.Single(MovementsDb.GetMovements(Global.IdServer + ".912", day));
			Assert.Equal(1, second.MovementType);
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

			Assert.InRange(time.Value, DateTime.Now.AddMinutes(118), DateTime.Now.AddMinutes(121));
		}
	}
}
