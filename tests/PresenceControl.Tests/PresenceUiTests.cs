/*
 * Drives the presence-control list controls and detail forms against the local database the way a
 * user would. Entities are put into a detail form and saved by clicking its "Guardar" tool-strip
 * button. They are then found again through a list control's search or read back through the
 * database classes. The constructor logs in as the administrator and puts a WinForms
 * synchronization context on the test thread, so background searches report through messages that
 * Pump dispatches. Private fields and handlers are reached by reflection. Names and local ids
 * share one counter, so each call gets a fresh value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.Drawing;
using Sellario.PresenceControl;
using Sellario.Reports;
using Sellario.WinForms;
using Xunit;

namespace PresenceControl.Tests
{
	/// <summary>
	/// The PresenceControl modules and detail forms, run on the local database under Xvfb.
	/// </summary>
	public class PresenceUiTests
	{
		/// <summary>
		/// Starts at a random value so that names and local ids are unlikely to repeat those left
		/// in the database by earlier runs. Every use goes through Interlocked.Increment, so each
		/// call within a run gets a different number.
		/// </summary>
		static int next = new Random().Next(20000, 60000);

		/// <summary>
		/// Background searches report back through the WinForms context that Pump runs (other test
		/// classes install their own on the same thread).
		/// </summary>
		public PresenceUiTests()
		{
			DataTests.UseLocalDatabase();
			AppSecurity.Login("Admin", Global.Config.Security.AdminPassword);
			WindowsFormsSynchronizationContext.AutoInstall = true;
			// A new context for each test instance replaces whatever another class left on the
			// shared thread. Work posted to it runs only when Pump's DoEvents processes the queue.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		/// <summary>
		/// Appends the next counter value, so "Empleado" becomes "Empleado 31417" for a counter at
		/// 31416. A search by that exact text can then match only the row this test saved.
		/// </summary>
		internal static string Unique(string text)
		{
			return text + " " + Interlocked.Increment(ref next);
		}

		/// <summary>
		/// Processes pending messages every 5 ms until done returns true or the given seconds pass.
		/// On timeout it returns without error, so callers must check the condition themselves, as
		/// Search does with Assert.True.
		/// </summary>
		internal static void Pump(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Lets a search the constructor started end, then runs Fill (no parameters) or Search and
		/// waits for the list.
		/// </summary>
		internal static EntityList<T> Search<T>(IListControl<T> control, bool constructorSearch, params object[] parameters) where T : Entity
		{
			// Set only by the ListChanged handler below. The lambdas passed to Pump read the same
			// captured variable.
			bool changed = false;
			EventHandler handler = delegate { changed = true; };
			control.ListChanged += handler;
			// Waits up to 5 seconds for the search the constructor started. Otherwise that late
			// ListChanged could be taken as the answer to the search started below.
			if (constructorSearch)
				Pump(() => changed, 5);
			// Cleared so that only the Fill or Search below can satisfy the wait.
			changed = false;
			if (parameters.Length == 0)
				control.Fill();
			else
				control.Search(parameters);
			Pump(() => changed, 20);
			// Unhooked so that a later search on the same control does not set this call's flag.
			control.ListChanged -= handler;
			// Fails the test when no list arrived within the 20 seconds.
			Assert.True(changed);
			return control.List;
		}

		/// <summary>
		/// Looks only at tool strips that are direct children of parent, and clicks the first item
		/// whose text matches exactly. When no item matches, the ArgumentException carries the
		/// caption, so the failure shows which button was missing.
		/// </summary>
		internal static void Click(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				ToolStrip strip = control as ToolStrip;
				if (strip != null)
					foreach (ToolStripItem item in strip.Items)
						if (item.Text == text)
						{
							item.PerformClick();
							return;
						}
			}
			throw new ArgumentException(text);
		}

		/// <summary>
		/// Saves directly through EmployeesDb, without a form. The name and IdLocal each take their
		/// own counter value, so two calls in one run never share a local id.
		/// </summary>
		internal static Employee SaveEmployee(bool active)
		{
			Employee employee = EmployeesDb.NewItem();
			employee.Name = Unique("Empleado");
			employee.IdLocal = Interlocked.Increment(ref next);
			employee.Active = active;
			EmployeesDb.Update(employee);
			return employee;
		}

		/// <summary>
		/// Linear scan that stops at the first match. It returns false for an empty list.
		/// </summary>
		internal static bool Contains<T>(IEnumerable<T> list, Predicate<T> match)
		{
			foreach (T item in list)
				if (match(item))
					return true;
			return false;
		}

		[Fact]
		public void ExEmployeesListsOnlyInactiveEmployees()
		{
			Employee active = SaveEmployee(true);
			Employee inactive = SaveEmployee(false);

			using (EmployeesListCtrl exEmployees = new EmployeesListCtrl())
			using (EmployeesListCtrl employees = new EmployeesListCtrl())
			{
				// Both controls are of the same class; only this flag differs. Each must list one
				// of the two employees and not the other.
				exEmployees.ShowOnlyInactiveUsers = true;
				EntityList<Employee> exList = Search(exEmployees, false);
				Assert.True(Contains(exList, e => e.Id == inactive.Id));
				Assert.False(Contains(exList, e => e.Id == active.Id));

				EntityList<Employee> list = Search(employees, false);
				Assert.True(Contains(list, e => e.Id == active.Id));
				Assert.False(Contains(list, e => e.Id == inactive.Id));
			}
		}

		[Fact]
		public void EmployeeTypedInDetailFormIsSavedWithCustomCost()
		{
			Employee employee = EmployeesDb.NewItem();
			employee.Name = Unique("Empleada");
			employee.IdLocal = Interlocked.Increment(ref next);
			employee.UseCustomCosts = true;
			using (EmployeesDetailForm form = new EmployeesDetailForm(new Model<Employee>(EmployeesDb.Adapter)))
			{
				form.Current = employee;
				// The cost is changed on the employee's own list entry rather than through a form
				// control. Finding it stored below shows that saving writes edited child costs
				// along with the employee.
				EmployeeWorkPeriodCost cost = employee.WorkPeriodCosts[0];
				cost.Cost = 12.5m;
				Click(form, "Guardar");
				Assert.False(employee.IsNew);
				// The period type of the edited cost is the key used to pick the stored row out of
				// the costs loaded by the "employee" column.
				int type = cost.WorkPeriodType;

				Employee read = EmployeesDb.LoadById(employee.Id);
				Assert.Equal(employee.Name, read.Name);
				Assert.True(read.UseCustomCosts);
				Assert.True(Contains(EmployeeWorkPeriodCostsDb.Load("employee", employee.Id), c => c.WorkPeriodType == type && c.Cost == 12.5m));
			}
		}

		/// <summary>
		/// Saves through MovementsDetailForm rather than MovementsDb, so callers exercise the
		/// form's save path. IsNew turning false shows the save completed.
		/// </summary>
		static Movement SaveMovement(Employee employee, DateTime date)
		{
			Movement movement = MovementsDb.NewItem();
			movement.EmployeeId = employee.Id;
			movement.InsertDate = date;
			movement.MovementType = 1;
			movement.CaptureMethod = 3;
			using (MovementsDetailForm form = new MovementsDetailForm())
			{
				form.Current = movement;
				Click(form, "Guardar");
			}
			Assert.False(movement.IsNew);
			return movement;
		}

		[Fact]
		public void MovementsTypedInDetailFormAreListedByEmployeeInTimeOrder()
		{
			Employee employee = SaveEmployee(true);
			DateTime day = new DateTime(2024, 3, 4);
			// The later movement is saved first. Index 0 holding the earlier one therefore shows
			// the list is ordered by time, not by saving order.
			Movement late = SaveMovement(employee, day.AddHours(10));
			Movement early = SaveMovement(employee, day.AddHours(8));

			using (MovementsListCtrl control = new MovementsListCtrl())
			{
				// Name/value pairs: the employee id and a range of one whole day.
				EntityList<Movement> list = Search(control, true, "employeeId", employee.Id, "insertDateMin", day, "insertDateMax", day.AddDays(1));
				Assert.Equal(2, list.Count);
				Assert.Equal(early.Id, list[0].Id);
				Assert.Equal(late.Id, list[1].Id);

				// A download adds movements behind the module's back; MainForm then calls Fill.
				Movement downloaded = MovementsDb.NewItem();
				downloaded.EmployeeId = employee.Id;
				downloaded.MovementType = 2;
				MovementsDb.Update(downloaded);
				// Fill with no parameters repeats the current search, so the movement saved behind
				// the control must now be listed.
				Assert.True(Contains(Search(control, false), m => m.Id == downloaded.Id));
			}
		}

		// "Desde" a day lists the day's morning punch, whatever time of day the picker holds; a movement reopened in
		// its form shows its employee's name.
		[Fact]
		public void MovementsFromADayIncludeItsMorningPunchAndShowTheirEmployee()
		{
			Employee employee = SaveEmployee(true);
			DateTime day = new DateTime(2024, 3, 5);
			Movement morning = SaveMovement(employee, day.AddHours(8));

			using (MovementsListCtrl control = new MovementsListCtrl())
			{
				Field<TextBox>(control, "txtEmployeeName").Text = employee.Name;
				// Noon is four hours after the punch, so listing it shows the time part of the
				// picker is not applied as a lower bound.
				Field<NullableDateTimePicker>(control, "dateInsertDateMin").Value = day.AddHours(12);
				Assert.True(Contains(Search(control, true), m => m.Id == morning.Id));
			}
			using (MovementsDetailForm form = new MovementsDetailForm())
			{
				// Reloaded from the database, so the name shown must come from the form's own
				// lookup and not from the entity used to save.
				form.Current = MovementsDb.LoadById(morning.Id);
				Assert.Equal(employee.Name, Field<EntitySelector>(form, "entitySelEmployee").DescriptionText);
			}
		}

		/// <summary>
		/// Reads a non-public instance field declared on the runtime type of owner; fields of base
		/// classes are not found this way. A wrong name makes GetField return null and the call
		/// throw, and a field of another type fails the cast.
		/// </summary>
		internal static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void WorkDayTypeIsSavedWithItsPeriodsAndIncidence()
		{
			WorkDayType dayType = WorkDayTypesDb.NewItem();
			dayType.Description = Unique("Jornada");
			using (WorkDaysDetailForm form = new WorkDaysDetailForm())
			{
				form.Current = dayType;
				// Two periods, 8:00-12:00 and 15:00-19:00, added to the entity the form is showing
				// before it saves.
				foreach (int hour in new[] { 8, 15 })
				{
					WorkDayPeriod period = WorkDayPeriodsDb.NewItem();
					period.WorkDayId = dayType.Id;
					period.WorkPeriodType = 1;
					period.StartTime = new Time(hour, 0);
					period.EndTime = new Time(hour + 4, 0);
					dayType.WorkPeriods.Add(period);
				}
				Incidence incidence = IncidencesDb.NewItem();
				incidence.WorkDayId = dayType.Id;
				IncidenceType type = IncidenceTypesDb.NewItem();
				type.Description = Unique("Incidencia");
				// Saved first so the incidence can refer to an existing type id.
				IncidenceTypesDb.Update(type);
				incidence.IncidenceType = type.Id;
				incidence.StartTime = new Time(10, 0);
				// A flexible start is set, so the reopened incidence form is expected to tick its
				// flexible-start box.
				incidence.FlexibleStartTime = new Time(10, 30);
				incidence.Minutes = 15;
				dayType.Incidences.Add(incidence);
				Click(form, "Guardar");
			}

			WorkDayType read = WorkDayTypesDb.LoadById(dayType.Id, false);
			Assert.Equal(dayType.Description, read.Description);
			Assert.Equal(2, read.WorkPeriods.Count);
			Assert.Single(read.Incidences);
			// The incidence opens with its flexible start shown.
			using (IncidencesDetailForm form = new IncidencesDetailForm(read.Incidences[0]))
				Assert.True(Field<CheckBox>(form, "checkFlexibleStart").Checked);
		}

		[Fact]
		public void IncidenceTypeSavedThroughDetailFormIsListed()
		{
			IncidenceType type = IncidenceTypesDb.NewItem();
			type.Description = Unique("Incidencia");
			// Stored as a packed ARGB integer.
			type.Color = System.Drawing.Color.Red.ToArgb();
			using (IncidenceTypesDetailForm form = new IncidenceTypesDetailForm())
			{
				form.Current = type;
				Click(form, "Guardar");
			}
			Assert.False(type.IsNew);
			using (IncidenceTypesListCtrl control = new IncidenceTypesListCtrl())
				Assert.True(Contains(Search(control, false), t => t.Description == type.Description));
		}

		[Fact]
		public void ContractTypeIsFoundByItsDescription()
		{
			ContractType type = ContractTypesDb.NewItem();
			type.Description = Unique("Contrato");
			using (ContractTypesDetailForm form = new ContractTypesDetailForm())
			{
				form.Current = type;
				Click(form, "Guardar");
			}
			using (ContractTypesListCtrl control = new ContractTypesListCtrl())
			{
				// The unique description makes exactly one match the expected result.
				EntityList<ContractType> list = Search(control, true, "description", type.Description);
				Assert.Single(list);
				Assert.Equal(type.Id, list[0].Id);
			}
		}

		[Fact]
		public void ProfessionalCategoryIsSavedWithItsCosts()
		{
			ProfessionalCategory category = ProfessionalCategoriesDb.NewItem();
			category.Description = Unique("Categoría");
			using (ProfessionalCategoriesDetailForm form = new ProfessionalCategoriesDetailForm())
			{
				form.Current = category;
				// Changed after Current is set, on the category's first cost entry, which the test
				// expects to exist at this point.
				category.Costs[0].Cost = 20m;
				Click(form, "Guardar");
			}
			int type = category.Costs[0].WorkPeriodType;
			Assert.True(Contains(ProfessionalCategoryCostsDb.Load("professionalCategory", category.Id), c => c.WorkPeriodType == type && c.Cost == 20m));
		}

		[Fact]
		public void HolidayRequestIsFoundByStatusAndDates()
		{
			Employee employee = SaveEmployee(true);
			HolidayRequest request = HolidayRequestsDb.NewItem();
			request.Employee = employee.Id;
			request.StartDate = new DateTime(2024, 8, 1);
			request.EndDate = new DateTime(2024, 8, 15);
			request.StatusType = 2;
			using (HolidayRequestsDetailForm form = new HolidayRequestsDetailForm())
			{
				form.Current = request;
				Click(form, "Guardar");
			}
			using (HolidayRequestsListCtrl control = new HolidayRequestsListCtrl())
			{
				// The status and a date range one day wider on each side both include the request.
				Assert.True(Contains(Search(control, true, "statusType", 2, "startDateMin", new DateTime(2024, 7, 31), "endDateMax", new DateTime(2024, 8, 16)), r => r.Id == request.Id));
				// The start bound still includes the request, so only the status value keeps it
				// out. No constructor search is awaited, because the first Search already consumed
				// it.
				Assert.False(Contains(Search(control, false, "statusType", 1, "startDateMin", new DateTime(2024, 7, 31)), r => r.Id == request.Id));
			}
		}

		[Fact]
		public void GenericCalendarsLeaveOutEmployeeCalendars()
		{
			WorkCalendar generic = WorkCalendarsDb.NewItem();
			generic.Description = Unique("Calendario");
			WorkCalendarsDb.Update(generic);
			WorkCalendar own = WorkCalendarsDb.NewItem();
			own.Description = Unique("Calendario");
			own.IsEmployeeCalendar = true;
			WorkCalendarsDb.Update(own);

			using (WorkCalendarsListCtrl control = new WorkCalendarsListCtrl())
			{
				// No parameters: waits for the constructor's search, then runs Fill.
				EntityList<WorkCalendar> list = Search(control, true);
				Assert.True(Contains(list, c => c.Id == generic.Id));
				Assert.False(Contains(list, c => c.Id == own.Id));
			}
		}

		// A work-day type dropped on one employee's row of "Calendario por Empleados" lands in his own calendar; the
		// rows, one per active employee and named after him, are laid out again and only his holds the day's bar.
		[Fact]
		public void DayTypeDroppedForEmployeeLandsInHisCalendarAndRow()
		{
			Employee employee = SaveEmployee(true);
			Employee other = SaveEmployee(true);
			WorkDayType dayType = SaveDayType();
			DateTime day = new DateTime(2024, 5, 6);

			using (WorkCalendarByEmployeeCtrl control = new WorkCalendarByEmployeeCtrl())
			{
				// Creates the control's handles without showing a form, so the calendar can lay
				// out its rows.
				control.CreateControl();
				Field<DateTimePicker>(control, "datePicker").Value = day;
				WorkCalendarCtrl calendarCtrl = Field<WorkCalendarCtrl>(control, "calendarCtrl");
				Calendar calendar = calendarCtrl.Calendar;
				Drop(calendarCtrl, employee, dayType);

				List<TimelineDayView> rows = ((TimelineCalendarView)calendar.CalendarView).CustomItems;
				// One row per active employee in the whole database, including those other tests
				// saved.
				Assert.Equal(EmployeesDb.Load("active", true).Count, rows.Count);
				Assert.DoesNotContain(rows, r => r.Bounds.Height == 0);
				Assert.NotEmpty(Row(calendar, employee).Items);
				Assert.Empty(Row(calendar, other).Items);
			}

			// Reloaded to read the calendar id that the drop stored on the employee.
			Employee read = EmployeesDb.LoadById(employee.Id);
			WorkCalendar workCalendar = WorkCalendarsDb.LoadById(read.CalendarId);
			Assert.True(workCalendar.IsEmployeeCalendar);
			WorkCalendarsDb.FillDays(workCalendar, new DatePeriod(day, day));
			// The day's entries are filled for a one-day period before the dropped day is read
			// from them.
			Assert.Equal(dayType.Id, workCalendar.GetDays(new DatePeriod(day, day))[new Date(day)].WorkDayId);
		}

		/// <summary>
		/// Matches the row whose calendar-day description equals the employee's name. Find returns
		/// null when no row matches, and the callers' use of the result then throws.
		/// </summary>
		static TimelineDayView Row(Calendar calendar, Employee employee)
		{
			return ((TimelineCalendarView)calendar.CalendarView).CustomItems.Find(r => r.CalendarDay.Description == employee.Name);
		}

		/// <summary>
		/// One period from 8:00 to 15:00, saved directly without a form.
		/// </summary>
		internal static WorkDayType SaveDayType()
		{
			WorkDayType dayType = WorkDayTypesDb.NewItem();
			dayType.Description = Unique("Turno mañana");
			WorkDayPeriod period = WorkDayPeriodsDb.NewItem();
			period.WorkDayId = dayType.Id;
			period.WorkPeriodType = 1;
			period.StartTime = new Time(8, 0);
			period.EndTime = new Time(15, 0);
			dayType.WorkPeriods.Add(period);
			WorkDayTypesDb.Update(dayType);
			return dayType;
		}

		// Drops the day type where the user would: at the start of the employee's row.
		static void Drop(WorkCalendarCtrl calendarCtrl, Employee employee, WorkDayType dayType)
		{
			Calendar calendar = calendarCtrl.Calendar;
			Rectangle row = Row(calendar, employee).Bounds;
			// Five pixels into the row at half its height, converted to screen coordinates because
			// DragEventArgs carries screen positions.
			Point drop = calendar.PointToScreen(new Point(row.X + 5, row.Y + row.Height / 2));
			// The private drop handler is invoked by reflection with a data object wrapping the
			// day type, since no real drag runs in the test.
			typeof(WorkCalendarCtrl).GetMethod("calendar_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(calendarCtrl,
				new object[] { calendar, new DragEventArgs(new DataObject(dayType), 0, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
		}

		// "Imprimir" on "Calendario por Empleados" prints the rows as the screen shows them: each employee's name and
		// the dropped day's bar in his row only. "Cambiar Nombre" and "Vista" are not offered: the screen has no
		// calendar of its own to rename, and its rows live in the employee timeline alone.
		[Fact]
		public void CalendarByEmployeesPrintsEachEmployeesRowWithHisNameAndBars()
		{
			Employee employee = SaveEmployee(true);
			Employee other = SaveEmployee(true);
			WorkDayType dayType = SaveDayType();

			using (Form form = new Form())
			using (WorkCalendarByEmployeeCtrl control = new WorkCalendarByEmployeeCtrl())
			{
				// Hosted in a form so that the control has a parent when its handles are created.
				form.Controls.Add(control);
				control.CreateControl();
				Field<DateTimePicker>(control, "datePicker").Value = new DateTime(2024, 5, 7);
				WorkCalendarCtrl calendarCtrl = Field<WorkCalendarCtrl>(control, "calendarCtrl");
				Calendar calendar = calendarCtrl.Calendar;
				// As tall as the printed picture, so the rows lie at the same heights on screen and on paper.
				control.Height += 600 - calendar.Height;
				Drop(calendarCtrl, employee, dayType);
				// Neither button is available and the calendar has no context menu.
				Assert.False(Field<ToolStripItem>(calendarCtrl, "buttonEditName").Available);
				Assert.False(Field<ToolStripItem>(calendarCtrl, "toolStripSplitButton1").Available);
				Assert.Null(calendar.ContextMenuStrip);

				Click(calendarCtrl, "Imprimir");
				// The viewer opened by "Imprimir" is taken to be the last open ReportViewer.
				ReportViewer viewer = Application.OpenForms.OfType<ReportViewer>().Last();
				Bitmap printed = (Bitmap)Field<Image>(viewer.Report, "image");
				viewer.Close();
				// Colour of the first item in the employee's row. The printed bar may be any shade
				// between it and the 1.3-brightness variant.
				Color bar = Row(calendar, employee).Items[0].Item.BackColor;
				Color light = ColorUtil.ModifyBrightness(bar, 1.3);
				// Accepts opaque pixels whose every channel lies in the range between the two
				// colours, allowing 2 levels either way.
				Predicate<Color> inBar = c => c.A == 255 && Between(c.R, bar.R, light.R) && Between(c.G, bar.G, light.G) && Between(c.B, bar.B, light.B);
				foreach (Employee e in new[] { employee, other })
				{
					Rectangle row = Row(calendar, e).Bounds;
					// The strip left of row.X, where the name is drawn, must hold some
					// non-transparent pixel for both employees.
					Assert.True(Painted(printed, new Rectangle(0, row.Y, row.X, row.Height), c => c.A != 0));
					// Right of the name strip, a bar-coloured pixel must appear in the employee's
					// row and nowhere in the other's.
					Assert.Equal(e == employee, Painted(printed, new Rectangle(row.X, row.Y, printed.Width - row.X, row.Height), inBar));
				}
			}
		}

		/// <summary>
		/// Order-free range test with a tolerance of 2. For a=100 and b=130, values 98 to 132 pass
		/// and 97 fails.
		/// </summary>
		static bool Between(int value, int a, int b)
		{
			return value >= Math.Min(a, b) - 2 && value <= Math.Max(a, b) + 2;
		}

		/// <summary>
		/// Scans row by row and stops at the first matching pixel. An empty area returns false, and
		/// an area outside the bitmap makes GetPixel throw.
		/// </summary>
		static bool Painted(Bitmap bitmap, Rectangle area, Predicate<Color> match)
		{
			for (int y = area.Top; y < area.Bottom; y++)
				for (int x = area.Left; x < area.Right; x++)
					if (match(bitmap.GetPixel(x, y)))
						return true;
			return false;
		}

		[Fact]
		public void CurriculumIsFoundByItsCategory()
		{
			CurriculumnCategory category = CurriculumnCategoriesDb.NewItem();
			category.Description = Unique("Categoría");
			using (CurriculumnCategoriesDetailForm form = new CurriculumnCategoriesDetailForm())
			{
				form.Current = category;
				// The category is saved first so that the curriculum can refer to its id.
				Click(form, "Guardar");
			}
			Curriculumn curriculum = CurriculumnsDb.NewItem();
			curriculum.Name = Unique("Candidato");
			curriculum.Category = category.Id;
			using (CurriculumnsDetailForm form = new CurriculumnsDetailForm())
			{
				form.Current = curriculum;
				Click(form, "Guardar");
			}
			using (CurriculumnsListCtrl control = new CurriculumnsListCtrl())
			{
				EntityList<Curriculumn> list = Search(control, true, "category", category.Id);
				Assert.Single(list);
				Assert.Equal(curriculum.Name, list[0].Name);
			}
		}

		[Fact]
		public void StartControlSelectsTheChosenSection()
		{
			using (Form host = new Form())
			{
				DatabaseAppFramework framework = new DatabaseAppFramework();
				host.Controls.Add(framework);
				// Two top-level sections and, on the next line, a child section "Tipos de
				// Contrato" under "Empleados".
				framework.Add("Inicio", (System.Drawing.Image)null, typeof(StartControl));
				framework.Add("Empleados", (System.Drawing.Image)null, typeof(EmployeesListCtrl));
				framework.Add("Tipos de Contrato", null, null, "Empleados");
				StartControl start = new StartControl();
				start.Framework = framework;
				LinkLabel link = null;
				// Looks through the first container of the start control for the link captioned
				// with the child section.
				foreach (Control control in start.Controls[0].Controls)
					if (control.Text == "Tipos de Contrato")
						link = (LinkLabel)control;
				// OnLinkClicked is protected, so it is invoked by reflection with the link's first
				// entry.
				typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
				// The child is found by its dotted path of parent and child captions.
				Assert.Same(framework.FindItem("Empleados.Tipos de Contrato"), framework.SelectedItem);
			}
		}
	}
}
