using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.Net;
using Sellario.PresenceControl;
using Sellario.SystemBase;
using Xunit;

namespace PresenceControl.Tests
{
	public class EmailTests
	{
		static readonly DateTime Day = new DateTime(2024, 5, 6);

		static void SaveMovement(int idLocal, string name, DateTime date, int captureMethod)
		{
			DataTests.UseLocalDatabase();
			Employee employee = EmployeesDb.LoadFirst("idLocal", idLocal);
			if (employee == null)
			{
				employee = EmployeesDb.NewItem();
				employee.IdLocal = idLocal;
				employee.Name = name;
				EmployeesDb.Update(employee);
			}
			Movement movement = MovementsDb.NewItem();
			movement.EmployeeId = employee.Id;
			movement.InsertDate = date;
			movement.MovementType = 1;
			movement.CaptureMethod = captureMethod;
			MovementsDb.Update(movement);
		}

		// The day's e-mail: one table row per movement with the employee's local id, name, time as HH:mm and capture method.
		[Fact]
		public void DayReportIsATableOfTheDaysMovements()
		{
			SaveMovement(921, "Elena", Day.AddHours(8).AddMinutes(5).AddSeconds(59), 1);
			SaveMovement(922, "Fermín", Day.AddHours(9).AddMinutes(30), 2);
			SaveMovement(921, "Elena", Day.AddDays(1).AddHours(8), 1);

			string html = WebUtility.HtmlDecode(new MovementsReport().CreateDayReport(Day.AddHours(12)));

			Assert.Contains(Day.ToLongDateString(), html);
			Assert.Contains("<th>ID</th><th>Usuario</th><th>Hora</th><th>Método</th>", html);
			Assert.Contains("<tr><td>921</td><td>Elena</td><td>08:05</td><td>Huella</td></tr>", html);
			Assert.Contains("<tr><td>922</td><td>Fermín</td><td>09:30</td><td>Tarjeta</td></tr>", html);
			Assert.Equal(3, html.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
		}

		/// <summary>
		/// The SMTP settings pointed at a listener on this machine, with one scheduled item two
		/// seconds ahead for two addresses. Each message's dialogue goes into received.
		/// </summary>
		static TcpListener Listen(List<string> received)
		{
			DataTests.UseLocalDatabase();
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(() => Serve(listener, received)) { IsBackground = true }.Start();

			SmtpConfig smtp = Global.Config.SmtpConfig;
			smtp.SmtpServer = "127.0.0.1";
			smtp.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			smtp.SenderAddress = "presencia@example.com";
			smtp.IsHtml = true;
			smtp.SendMail = true;
			smtp.ScheduledSmtpItems.Clear();
			smtp.ScheduledSmtpItems.Add(new ScheduledSmtpItem { Time = DateTime.Now.AddSeconds(2).ToString("HH:mm:ss"), Addresses = "ana@example.com; luis@example.com;" });
			return listener;
		}

		static void AssertSentToBoth(List<string> received)
		{
			lock (received)
			{
				Assert.Equal(2, received.Count);
				Assert.Contains(received, m => m.Contains("RCPT TO:<ana@example.com>") && m.Contains("Movimientos del d"));
				Assert.Contains(received, m => m.Contains("RCPT TO:<luis@example.com>"));
			}
		}

		// At an item's time the sender mails the day's report to each of its addresses, through the configured
		// SMTP server; a sender that was reset sends nothing.
		[Fact]
		public void ScheduledItemIsSentToItsAddressesUntilReset()
		{
			List<string> received = new List<string>();
			TcpListener listener = Listen(received);
			Synchronizer sender = new Synchronizer(100, true);
			Synchronizer reset = new Synchronizer(100, true);
			reset.Reset();
			try
			{
				for (int i = 0; i < 100 && received.Count < 2; i++)
					Thread.Sleep(100);
				Thread.Sleep(1500);
			}
			finally
			{
				sender.Reset();
				listener.Stop();
			}
			AssertSentToBoth(received);
		}

		// "Informes por Email": the test button sends the day's report to every scheduled item's addresses.
		[Fact]
		public void TestButtonSendsTheReportToTheScheduledAddresses()
		{
			List<string> received = new List<string>();
			TcpListener listener = Listen(received);
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
					box.DialogResult = DialogResult.OK;
			};
			answer.Start();
			try
			{
				using (EmailReportsConfig config = new EmailReportsConfig())
					((Button)config.Controls.Find("buttonTestMail", true)[0]).PerformClick();
			}
			finally
			{
				answer.Stop();
				listener.Stop();
			}
			AssertSentToBoth(received);
		}

		// "Informes por Email" with its box ticked, saved with the configuration window's Aceptar: SendMail reaches
		// config.xml and the sender starts, which mails the scheduled item at its next check (every 30 seconds).
		[Fact]
		public void TickedBoxSavedWithAceptarIsWrittenAndStartsTheSender()
		{
			List<string> received = new List<string>();
			TcpListener listener = Listen(received);
			Global.Config.SmtpConfig.SendMail = false;
			try
			{
				EmailReportsConfig page = new EmailReportsConfig();
				using (ConfigurationForm form = ShellTests.ConfigurationFormWith(page))
				{
					form.Show();
					((CheckBox)page.Controls.Find("checkBoxMailEnabled", true)[0]).Checked = true;
					Global.Config.SmtpConfig.ScheduledSmtpItems[0].Time = DateTime.Now.AddSeconds(2).ToString("HH:mm:ss");
					((Button)form.AcceptButton).PerformClick();
				}
				Assert.Contains("<SendMail>true</SendMail>", File.ReadAllText(Global.ConfigFileLocation));
				for (int i = 0; i < 400 && received.Count < 2; i++)
					Thread.Sleep(100);
			}
			finally
			{
				AppSynchronizer.Reset();
				listener.Stop();
			}
			AssertSentToBoth(received);
		}

		/// <summary>
		/// A plain SMTP listener: each message's dialogue is kept as one string.
		/// </summary>
		static void Serve(TcpListener listener, List<string> received)
		{
			try
			{
				while (true)
				{
					using (TcpClient client = listener.AcceptTcpClient())
					using (StreamReader reader = new StreamReader(client.GetStream()))
					using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
					{
						string dialogue = "";
						writer.WriteLine("220 localhost");
						string line;
						while ((line = reader.ReadLine()) != null)
						{
							dialogue += line + "\n";
							if (line.StartsWith("DATA"))
							{
								writer.WriteLine("354 go on");
								while ((line = reader.ReadLine()) != null && line != ".")
									dialogue += line + "\n";
								lock (received)
									received.Add(dialogue);
								writer.WriteLine("250 OK");
							}
							else if (line.StartsWith("QUIT"))
							{
								writer.WriteLine("221 bye");
								break;
							}
							else
								writer.WriteLine("250 OK");
						}
					}
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}
	}
}
