/*
 * Exercises the Sellario.WinForms controls on their own, with no database, login or shell. The
 * controls covered are data binding between a plain object and text boxes, required-field
 * validation, the nullable date-and-time picker, change tracking, the outlook panel's path lookup,
 * and hit testing and layout in the month, week-timeline and year calendar views. Each test builds
 * its controls directly, mostly without showing them. It then sets values or feeds protected
 * handlers and asserts on the values and events that result. The month view test swaps the thread
 * culture and restores it in finally.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Sellario;
using Sellario.WinForms;
using Xunit;
using Calendar = Sellario.WinForms.Calendar;

namespace PresenceControl.Tests
{
	public class WinFormsTests
	{
		/// <summary>
		/// Person raises no change events, so its values reach the controls only when the manager
		/// pulls them, through Current or UpdateCurrent.
		/// </summary>
		public class Person
		{
			public string Name { get; set; }
			public int Age { get; set; }
		}

		[Fact]
		public void BindingManagerPullsTheItemIntoTheControlsAndPushesTheirValuesBack()
		{
			TextBox name = new TextBox(), age = new TextBox(), shown = new TextBox();
			BindingManager<Person> manager = new BindingManager<Person>();
			manager.AddBinding(name, "Text", "Name");
			manager.AddBinding(age, "Text", "Age");
			// A ReadOnly binding is filled from Name but never written back. "Otro" typed into it
			// is lost, and Name ends up as "Luis".
			manager.AddBinding(shown, "Text", "Name", BindingMode.ReadOnly);
			int changes = 0;
			manager.ControlChanged += delegate { changes++; };
			Person person = new Person { Name = "Ana", Age = 30 };

			manager.Current = person;
			Assert.Equal("Ana", name.Text);
			Assert.Equal("30", age.Text);
			// Filling the controls from Current does not count as a control change.
			Assert.Equal(0, changes);

			name.Text = "Luis";
			age.Text = "41";
			shown.Text = "Otro";
			// Each edited text box raises ControlChanged, so at least the two edits of two-way
			// boxes are counted.
			Assert.True(changes >= 2);
			manager.EndEdit();
			Assert.Equal("Luis", person.Name);
			// The typed text "41" is converted to the int property on EndEdit.
			Assert.Equal(41, person.Age);

			// UpdateCurrent sets the property and refreshes every control bound to it, including
			// the read-only one.
			manager.UpdateCurrent("Name", "Eva");
			Assert.Equal("Eva", name.Text);
			Assert.Equal("Eva", shown.Text);
		}

		[Fact]
		public void BindingManagerValidateRefusesAnEmptyRequiredField()
		{
			TextBox name = new TextBox();
			BindingManager<Person> manager = new BindingManager<Person>();
			manager.AddBinding(name, "Text", "Name");
			manager.AddValidation(new RequiredValidation(name));
			manager.Current = new Person();

			// A new Person has no Name, so the empty required box fails. Once text is typed,
			// Validate passes and the value has reached Current.
			Assert.False(manager.Validate());
			name.Text = "Ana";
			Assert.True(manager.Validate());
			Assert.Equal("Ana", manager.Current.Name);
		}

		[Fact]
		public void DateAndTimePickerTakesADatePickedWhileEmpty()
		{
			using (DateAndTimePicker picker = new DateAndTimePicker())
			{
				NullableDateTimePicker datePicker = (NullableDateTimePicker)picker.Controls[0];
				Assert.Null(picker.Date);
				// As the drop-down calendar does under Mono: only the base value changes.
				((DateTimePicker)datePicker).Value = new DateTime(2024, 5, 2);
				Assert.Equal(new DateTime(2024, 5, 2), picker.Date);

				picker.Date = new DateTime(2024, 5, 3, 10, 30, 0);
				Assert.Equal(new DateTime(2024, 5, 3, 10, 30, 0), picker.Date);
				// Setting null empties the picker again.
				picker.Date = null;
				Assert.Null(picker.Date);
			}
		}

		[Fact]
		public void ControlValueChangeTrackerRaisesControlChangedWithTheControl()
		{
			ControlValueChangeTracker tracker = new ControlValueChangeTracker();
			TextBox text = new TextBox();
			CheckBox check = new CheckBox();
			tracker.Add(text);
			tracker.Add(check);
			object sender = null;
			tracker.ControlChanged += delegate(object s, EventArgs e) { sender = s; };

			text.Text = "x";
			// The sender passed to ControlChanged is the changed control itself.
			Assert.Same(text, sender);
			check.Checked = true;
			Assert.Same(check, sender);
		}

		[Fact]
		public void OutlookPanelAddsItemsUnderAPathAndFindsThem()
		{
			using (OutlookPanel panel = new OutlookPanel())
			{
				panel.Add("Sistema");
				panel.Add("Países", null, null, "Sistema");
				panel.Add("Provincias", null, null, "Sistema", "Países");

				OutlookPanelItem item = panel.FindItem(new string[] { "Sistema", "Países", "Provincias" });
				Assert.Equal("Provincias", item.Text);
				Assert.Same(panel.FindItem(new string[] { "Sistema", "Países" }), item.ParentItem);
				// Assert.Throws checks the exact type, so an unknown path must throw a plain
				// Exception.
				Assert.Throws<Exception>(() => panel.FindItem(new string[] { "Sistema", "Nada" }));
			}
		}

		[Theory]
		[InlineData("es-ES")]
		[InlineData("en-US")]
		public void MonthViewPutsEachDayUnderTheHeaderOfItsWeekday(string cultureName)
		{
			// The culture is saved so that finally can restore it for later tests on this thread.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
			try
			{
				using (Calendar calendar = new Calendar())
				{
					calendar.Size = new Size(700, 500);
					calendar.ViewType = CalendarViewType.Month;
					// September 2024 has 30 days, so there is one day view per day.
					calendar.Date = new Date(new DateTime(2024, 9, 10));
					MonthCalendarView view = (MonthCalendarView)calendar.CalendarView;

					Assert.Equal(30, view.DayViews.Length);
					foreach (MonthDayView dayView in new MonthDayView[] { view.DayViews[0], view.DayViews[1], view.DayViews[29] })
					{
						// The column is the horizontal offset divided by the cell width. 1
						// September 2024 is a Sunday, so its column's header must be the culture's
						// abbreviation for Sunday.
						int column = (int)((dayView.Left - view.Left) / view.DayCellWidth);
						DayOfWeek dayOfWeek = new DateTime(2024, 9, dayView.Day).DayOfWeek;
						Assert.Equal(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(dayOfWeek),
							DateUtil.GetAbbreviatedDayOfWeekName(column));
					}
					// A point 2 pixels inside the first cell must map back to the day object for 1
					// September.
					Assert.Same(calendar.Days[new Date(new DateTime(2024, 9, 1))], calendar.GetDayAt(view.DayViews[0].Bounds.Location + new Size(2, 2)));
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void TimelineRaisesDayItemDoubleClickForTheItemUnderTheMouse()
		{
			using (Calendar calendar = new Calendar())
			{
				calendar.Size = new Size(800, 400);
				calendar.ViewType = CalendarViewType.WeekTimeline;
				DateTime day = calendar.StartDate.GetDateTime();
				calendar.Days[new Date(day)].AddItem(new CalendarDayItem(day.AddHours(8), day.AddHours(15), "Mañana"));
				TimelineCalendarView view = (TimelineCalendarView)calendar.CalendarView;
				Rectangle bounds = view.DayViews[0].Items[0].Bounds;
				string clicked = null;
				calendar.DayItemDoubleClick += delegate(object s, EventArgs<CalendarDayItem> e) { clicked = e.Item.Description; };

				// A click count of 2 at the item's horizontal centre, 2 pixels below its top, is
				// treated as a double click on that item.
				view.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 2, bounds.X + bounds.Width / 2, bounds.Y + 2, 0));
				Assert.Equal("Mañana", clicked);
			}
		}

		[Fact]
		public void YearViewFindsNoDayOutsideItsMonths()
		{
			using (Calendar calendar = new Calendar())
			{
				calendar.Size = new Size(800, 600);
				calendar.ViewType = CalendarViewType.Year;
				// This point lies just inside the view's top edge, in padding outside every month,
				// so both lookups return null.
				Point inPadding = new Point(1, calendar.CalendarView.Top + 1);

				Assert.Null(calendar.GetDayAt(inPadding));
				Assert.Null(calendar.GetDayViewAt(inPadding));
			}
		}
	}
}
