/*
 * Unit tests of the core library: templates, configuration files, date and time periods, logging,
 * rights, resources and text printing. Each test builds its own objects, and any file it needs
 * goes into a fresh temporary folder, so no test reads another's data. The tests assert results
 * traced from fixed inputs, for example hours on one fixed day.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using Sellario;
using Sellario.ConfigurationManagement;
using Sellario.Net;
using Sellario.Templates;
using Xunit;

namespace PresenceControl.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// Every call makes a new GUID-named folder, so two tests asking for the same file name
		/// never share a file; the folders are not deleted.
		/// </summary>
		static string TempFile(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "pc-core-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, name);
		}

		// As the adapters build their SELECT: each supplied parameter opens its Condition, the rest vanish.
		[Fact]
		public void TemplateBuildsAdapterQueryFromConditionTags()
		{
			Template template = new Template("SELECT a FROM T\n\t<%= id Condition='(T.id = @id)' %>\n\t<%= name Condition='(T.name >= @name)' %>\nORDER BY a");
			string[] supplied = { "name" };
			// Only the first supplied tag gets "WHERE " and every later one "AND ", because i
			// counts supplied tags.
			int i = 0;
			template.ClearReplacements();
			foreach (PropertyTag tag in template.GetTags("Condition"))
			{
				if (Array.IndexOf(supplied, tag.Name) != -1)
					template.Replacements[tag.Name] = (i++ > 0 ? "AND " : "WHERE ") + tag.Options["Condition"];
			}
			// With only name supplied, the id tag gets no replacement, and its whole line, tab and
			// newline included, disappears from the output.
			Assert.Equal("SELECT a FROM T\n\tWHERE (T.name >= @name)\nORDER BY a", template.Build());

			template.ClearReplacements();
			Assert.Equal("SELECT a FROM T\nORDER BY a", template.Build());
		}

		[Fact]
		public void TemplateReplacesPropertyAndDropsComment()
		{
			Template template = new Template("<%-- mail --%>\n<p><%= date %></p>\n");
			template.Replacements["date"] = "01/02/2024";
			Assert.Equal("<p>01/02/2024</p>\n", template.Build());
			// Assigning a replacement for a name that has no tag in the text throws instead of
			// being kept.
			Assert.Throws<TemplateException>(() => template.Replacements["missing"] = 1);
		}

		[Fact]
		public void ConfigurationWritesAndReadsBackSections()
		{
			string file = TempFile("config.xml");
			SmtpConfig smtp = new SmtpConfig();
			smtp.SmtpServer = "mail.local";
			smtp.Port = 587;
			smtp.ScheduledSmtpItems.Add(new ScheduledSmtpItem());
			smtp.ScheduledSmtpItems[0].Addresses = "a@b.c";

			// Each write and the final read use a new Configuration on the same path, so the
			// values are checked as read back from the file.
			new Configuration(file).WriteObject(smtp, "GlobalConfig");
			new Configuration(file).Write("es", "System/Language");

			Configuration config = new Configuration(file);
			SmtpConfig read = config.ReadObject<SmtpConfig>("GlobalConfig");
			Assert.Equal("mail.local", read.SmtpServer);
			Assert.Equal(587, read.Port);
			Assert.Equal("a@b.c", read.ScheduledSmtpItems[0].Addresses);
			// The value written under "System/Language" is read back at the rooted path
			// "/Config/System/Language".
			Assert.Equal("es", config.Read("/Config/System/Language"));
			// A section that was never written gives null, and so does a file that does not exist.
			Assert.Null(config.ReadObject(typeof(SmtpConfig), "Other"));
			Assert.Null(new Configuration(TempFile("none.xml")).ReadObject(typeof(SmtpConfig), "GlobalConfig"));
		}

		// Attendance: scheduled pieces, overlapping each other, are taken out of the attended span.
		[Fact]
		public void SubstractingOverlappingPeriodsLeavesTheUnscheduledRest()
		{
			DateTime d = new DateTime(2024, 3, 4);
			DiscontinuedDateTimePeriod rest = new DiscontinuedDateTimePeriod();
			rest.Add(new DateTimePeriod(d.AddHours(8), d.AddHours(15)));
			// 8–15 minus 8–10 leaves 10–15. Minus 9–12, which overlaps the part already removed,
			// it leaves 12–15. Minus 13–14 it leaves 12–13 and 14–15.
			rest.Sustract(new DateTimePeriod(d.AddHours(8), d.AddHours(10)));
			rest.Sustract(new DateTimePeriod(d.AddHours(9), d.AddHours(12)));
			rest.Sustract(new DateTimePeriod(d.AddHours(13), d.AddHours(14)));

			List<DateTimePeriod> left = new List<DateTimePeriod>();
			// Periods may still hold empty pieces left by the subtractions, so only the non-empty
			// ones are compared.
			foreach (DateTimePeriod p in rest.Periods)
				if (!p.IsEmpty)
					left.Add(p);
			Assert.Equal(new[] { new DateTimePeriod(d.AddHours(12), d.AddHours(13)), new DateTimePeriod(d.AddHours(14), d.AddHours(15)) }, left);

			// Subtracting a period that covers the whole of 9–11 leaves an empty first result
			// rather than an empty array.
			Assert.True(new DateTimePeriod(d.AddHours(9), d.AddHours(11)).Substract(new DateTimePeriod(d.AddHours(8), d.AddHours(12)))[0].IsEmpty);
		}

		// Night shifts: an end on a later day comes after every clock time of the first day.
		[Fact]
		public void PeriodsEndingNextDayCompareByTheirDays()
		{
			// The third argument puts the end one day later, so this period runs from 22:00 to
			// 06:00 the next day, 8 hours.
			TimePeriod night = new TimePeriod(new Time(22, 0), new Time(6, 0), 1);
			Assert.True(night.Intersects(new TimePeriod(new Time(23, 0), new Time(2, 0), 1)));
			// Against 21:00–23:00 on the first day, the overlap is 22:00–23:00, one hour.
			Assert.Equal(TimeSpan.FromHours(1), night.Intersect(new TimePeriod(new Time(21, 0), new Time(23, 0))).Span);
			Assert.False(new TimePeriod(new Time(8, 0), new Time(17, 0)).Contains(new TimePeriod(new Time(9, 0), new Time(2, 0), 1)));
			DateTime d = new DateTime(2024, 3, 4);
			// Built from DateTimes, 22 hours and 26 hours after midnight give a span of 4 hours
			// across midnight.
			Assert.Equal(TimeSpan.FromHours(4), new TimePeriod(d.AddHours(22), d.AddHours(26)).Span);

			var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, night);
				stream.Position = 0;
				// The day offset must survive binary serialization: without it, 22:00–06:00 would
				// not give the 8 hours asserted.
				Assert.Equal(TimeSpan.FromHours(8), ((TimePeriod)formatter.Deserialize(stream)).Span);
			}
		}

		[Fact]
		public void DatePeriodEnumeratesEveryDayInclusive()
		{
			// The Date constructor takes day, month, year. Both ends are included, so 30 January
			// to 2 February across the month end gives 4 days.
			List<Date> days = new List<Date>(new DatePeriod(new Date(30, 1, 2024), new Date(2, 2, 2024)));
			Assert.Equal(new[] { new Date(30, 1, 2024), new Date(31, 1, 2024), new Date(1, 2, 2024), new Date(2, 2, 2024) }, days);
			// Subtracting a later Time gives a negative span: 8:00 − 9:30 = −90 minutes.
			Assert.Equal(TimeSpan.FromMinutes(-90), new Time(8, 0) - new Time(9, 30));
		}

		// The month view heads each column with the name of the day GetDayOfWeek puts there.
		[Fact]
		public void DayOfWeekHeaderMatchesItsColumn()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				// The name depends on culture, so en-US is set for this test and the previous
				// culture is restored in finally for the other tests.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
				// 4 March 2024 is a Monday.
				DateTime monday = new DateTime(2024, 3, 4);
				Assert.Equal("Mon", DateUtil.GetAbbreviatedDayOfWeekName(DateUtil.GetDayOfWeek(monday)));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		// Another writer (as AppUtil.GetAssemblies makes) must not redirect the first one's file.
		[Fact]
		public void LogWriterEntriesAreReadBack()
		{
			string file = TempFile("app.log");
			LogWriter writer = new LogWriter(file);
			// This second writer is made only so that its creation can be checked not to change
			// where the first one writes.
			new LogWriter(TempFile("other.log"));
			// Write failures throw instead of being swallowed, so a lost entry fails the test
			// here.
			writer.ThrowExceptions = true;
			writer.Info("arranque");
			writer.Exception(new InvalidOperationException("fallo"));

			int errors;
			List<LogEntry> entries = new LogReader(file).ReadEntries(out errors);
			Assert.Equal(0, errors);
			// Exactly the two entries written, with no line failing to parse.
			Assert.Equal(2, entries.Count);
			Assert.Equal("arranque", entries[0].Message);
			Assert.Equal(LogLevel.Info, entries[0].Level);
			Assert.Equal(LogLevel.Exception, entries[1].Level);
		}

		[Fact]
		public void PrincipalChecksRights()
		{
			Role role = new Role("Operador");
			role.OnlyGrantExplicitRights = true;
			role.GrantedRights.Add(new Right(BuiltInRight.Browse, (string)null));
			Principal user = Principal.CreateSecurityPrincipal(UserIdentity.CreateUserIdentity("Ana", "7"), new List<Role> { role });

			Assert.True(user.HasSecurityRight(BuiltInRight.Browse));
			Assert.False(user.HasSecurityRight(BuiltInRight.Delete));
			// The right granted with a null type is not asserted for a named type; asked with
			// typeof(CoreTests), the check fails.
			Assert.False(user.HasSecurityRight(BuiltInRight.Browse, typeof(CoreTests)));
			Assert.False(user.IsInRole("Admin"));
		}

		// EntityPrinter looks the strings up by "<assembly>.GenResources".
		[Fact]
		public void GenResourcesAreFoundByAssemblyName()
		{
			Assembly asm = typeof(Template).Assembly;
			ResourceManager rm = new ResourceManager(asm.GetName().Name + ".GenResources", asm);
			Assert.False(string.IsNullOrEmpty(rm.GetString("ErrorRequiredField")));
			// A key that is not in the resources gives null instead of throwing.
			Assert.Null(rm.GetString("Employee_Name"));
		}

		// The print preview prints first; printing again must give the text again. No printer is
		// installed here, so the document's print events are raised as PrintDocument.Print does.
		[Fact]
		public void PrintableTextDocumentPrintsTheTextEachTime()
		{
			TestDocument doc = new TestDocument();
			doc.Text = new string('x', 6000);
			int first = doc.CountPages();
			// 6000 characters do not fit in the 650×900 margins, so more than one page is printed;
			// a second run must count the same pages.
			Assert.True(first > 1);
			Assert.Equal(first, doc.CountPages());
		}

		class TestDocument : PrintableTextDocument
		{
			public int CountPages()
			{
				// OnBeginPrint runs before each print, as PrintDocument.Print does, and a second
				// print depends on it starting again from the beginning of the text.
				OnBeginPrint(new PrintEventArgs());
				int pages = 0;
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(850, 1100))
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
				{
					PrintPageEventArgs e;
					// Pages are printed until OnPrintPage leaves HasMorePages false; each page
					// gets new event arguments on the same bitmap Graphics.
					do
					{
						e = new PrintPageEventArgs(g, new System.Drawing.Rectangle(100, 100, 650, 900), new System.Drawing.Rectangle(0, 0, 850, 1100), null);
						OnPrintPage(e);
						pages++;
					} while (e.HasMorePages);
				}
				return pages;
			}
		}
	}
}
