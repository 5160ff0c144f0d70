/*
 * Each test creates records either through the data layer or through a module's detail form,
 * clicking "Guardar". It then checks them in the database and in the list modules that show them.
 * The static constructor sets up the shared local database and logs in as Admin before any test
 * runs. Unique, Click, SaveEmployee, Search, Contains, Pump and Field come from PresenceUiTests
 * through the static using. Records are never deleted, so each test looks only for the ids it made
 * itself.
 */
using System;
using System.Windows.Forms;
using Sellario;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl;
using Sellario.SystemBase;
using Sellario.WinForms;
using Xunit;
using static PresenceControl.Tests.PresenceUiTests;

namespace PresenceControl.Tests
{
	/// <summary>
	/// Organization, justifications, curriculums and calendars modules, on the local database under Xvfb
	/// (with the helpers of PresenceUiTests).
	/// </summary>
	public class PresenceUi2Tests
	{
		static PresenceUi2Tests()
		{
			DataTests.UseLocalDatabase();
			AppSecurity.Login("Admin", Global.Config.Security.AdminPassword);
		}

		/// <summary>
		/// Walks the controls depth first in the order of their Controls collections and returns
		/// the first control of type T whose name matches, or null. A matching control is returned
		/// before its children are searched. With no name, Find&lt;CheckBox&gt;(form) gives the
		/// first check box it meets.
		/// </summary>
		static T Find<T>(Control parent, string name = null) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				T found = control as T;
				if (found != null && (name == null || control.Name == name))
					return found;
				found = Find<T>(control, name);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void UnitAddedUnderAnotherIsSavedWithItAndListsItsEmployees()
		{
			Organization parent = OrganizationsDb.NewItem();
			parent.Description = Unique("Centro");
			OrganizationsDb.Update(parent);
			Organization unit;
			using (Form host = new Form())
			{
				OrganizationWorkForceListControl module = new OrganizationWorkForceListControl();
				host.Controls.Add(module);
				host.Show();
				OrganizationTreeControl tree = Find<OrganizationTreeControl>(module);
				// The parent is selected before "Nuevo centro", so the new unit is created under
				// it and is left as the selected node.
				tree.SelectId(parent.Id);
				Click(module, "Nuevo centro");
				unit = (Organization)tree.TreeView.SelectedNode.Tag;
				Assert.Equal(parent.Id, OrganizationsDb.LoadById(unit.Id).ParentOrganizationItem);

				// Two employees are saved but only one is moved into the unit, so the list has to
				// hold exactly that one.
				Employee member = SaveEmployee(true);
				member.Department = unit.Id;
				EmployeesDb.Update(member);
				SaveEmployee(true);
				// Selecting the parent and then the unit changes the selection, so the unit's list
				// is read after both employees have been saved.
				tree.SelectId(parent.Id);
				tree.SelectId(unit.Id);
				EntityList<Employee> workForce = (EntityList<Employee>)Find<DataGridView>(module).DataSource;
				Assert.Equal(member.Id, Assert.Single(workForce).Id);
			}
			// A new module, never shown, builds its tree from the database, which checks how the
			// unit was saved.
			using (OrganizationWorkForceListControl module = new OrganizationWorkForceListControl())
				Assert.Equal(parent.Id, ((Organization)Find<OrganizationTreeControl>(module).FindNode(unit.Id).Parent.Tag).Id);
		}

		[Fact]
		public void JustificationSavedWithDocumentIsFoundByEmployeeNameAndDates()
		{
			JustificationType type = JustificationTypesDb.NewItem();
			type.Description = Unique("Ausencia");
			using (JustificationTypesDetailForm form = new JustificationTypesDetailForm())
			{
				form.Current = type;
				// The form's first check box; the assert after saving shows it sets Productive.
				Find<CheckBox>(form).Checked = true;
				Click(form, "Guardar");
			}
			Assert.True(JustificationTypesDb.LoadById(type.Id).Productive);

			Employee employee = SaveEmployee(true);
			Justification inRange = null, outOfRange = null;
			// One justification in February and one in April; only February falls inside the 1 to
			// 29 February filter below.
			foreach (int month in new[] { 2, 4 })
				using (JustificationsDetailForm form = new JustificationsDetailForm())
				{
					Justification justification = JustificationsDb.NewItem();
					justification.Employee = employee.Id;
					justification.JustificationType = type.Id;
					justification.StartDate = new DateTime(2024, month, 5, 9, 0, 0);
					justification.EndDate = new DateTime(2024, month, 6, 18, 0, 0);
					form.Current = justification;
					// The document is added before saving, and it is later found under the
					// February justification's id.
					JustificationDocument document = new JustificationDocumentsAdapter().NewItem();
					document.Path = "/tmp/baja.pdf";
					justification.Documents.Add(document);
					Click(form, "Guardar");
					if (month == 2) inRange = justification; else outOfRange = justification;
				}
			Assert.Single(new JustificationDocumentsAdapter().Load("justification", inRange.Id));

			using (JustificationsListCtrl module = new JustificationsListCtrl())
			{
				Find<TextBox>(module, "txtEmployeeName").Text = employee.Name;
				Find<Sellario.WinForms.NullableDateTimePicker>(module, "dateTimeStartDateMin").Value = new DateTime(2024, 2, 1);
				Find<Sellario.WinForms.NullableDateTimePicker>(module, "dateTimeEndDateMax").Value = new DateTime(2024, 2, 29);
				module.Fill();
				// Exactly one row, the February one, must come back. The dates have to leave out
				// April, and the name has to leave out other employees.
				Predicate<EntityList<Justification>> found = list => list != null && list.Count == 1 && list[0].Id == inRange.Id;
				Pump(() => found(module.List), 20);
				Assert.True(found(module.List));
			}
		}

		[Fact]
		public void CategoryModulesListWhatTheirFormsSaveAndCurriculumIsFoundByThem()
		{
			TrainingCategory training = TrainingCategoriesDb.NewItem();
			training.Description = Unique("Formación");
			using (TrainingCategoriesDetailForm form = new TrainingCategoriesDetailForm())
			{
				form.Current = training;
				Click(form, "Guardar");
			}
			ExperienceCategory experience = ExperienceCategoriesDb.NewItem();
			experience.Description = Unique("Experiencia");
			using (ExperienceCategoriesDetailForm form = new ExperienceCategoriesDetailForm())
			{
				form.Current = experience;
				Click(form, "Guardar");
			}
			CurriculumnCategory category = CurriculumnCategoriesDb.NewItem();
			category.Description = Unique("Categoría");
			using (CurriculumnCategoriesDetailForm form = new CurriculumnCategoriesDetailForm())
			{
				form.Current = category;
				Click(form, "Guardar");
			}
			// After saving, each category's own list module must find it.
			using (TrainingCategoriesListCtrl module = new TrainingCategoriesListCtrl())
				Assert.True(Contains(Search(module, true), c => c.Id == training.Id));
			using (ExperienceCategoriesListCtrl module = new ExperienceCategoriesListCtrl())
				Assert.True(Contains(Search(module, true), c => c.Id == experience.Id));
			using (CurriculumnCategoriesListCtrl module = new CurriculumnCategoriesListCtrl())
				Assert.True(Contains(Search(module, true), c => c.Id == category.Id));

			Curriculumn curriculum = CurriculumnsDb.NewItem();
			curriculum.Name = Unique("Candidata");
			curriculum.TrainingCategory = training.Id;
			curriculum.ExperienceCategory = experience.Id;
			using (CurriculumnsDetailForm form = new CurriculumnsDetailForm())
			{
				form.Current = curriculum;
				Click(form, "Guardar");
			}
			using (CurriculumnsListCtrl module = new CurriculumnsListCtrl())
			{
				// The training category is new, so filtering on it can match only this curriculum;
				// the experience filter is checked the same way.
				Assert.Equal(curriculum.Id, Assert.Single(Search(module, true, "trainingCategory", training.Id)).Id);
				Assert.Equal(curriculum.Id, Assert.Single(Search(module, false, "experienceCategory", experience.Id)).Id);
			}
		}

		[Fact]
		public void CalendarSavedWithDayPeriodicDayAndLayerReadsBackTheirDayTypes()
		{
			WorkCalendar layerCalendar = WorkCalendarsDb.NewItem();
			layerCalendar.Description = Unique("Calendario");
			// Saved first so the layer added below can refer to its id; its 12 June day is of type
			// 2.
			layerCalendar.Days.Add(Day(layerCalendar, new DateTime(2024, 6, 12), 2, null));
			WorkCalendarsDb.Update(layerCalendar);

			WorkCalendar calendar;
			using (WorkCalendarsDetailForm form = new WorkCalendarsDetailForm())
			{
				form.New();
				calendar = form.Current;
				// 3 June, type 2, with no periodic mode; 4 June, type 1, with periodic mode 2.
				calendar.Days.Add(Day(calendar, new DateTime(2024, 6, 3), 2, null));
				calendar.Days.Add(Day(calendar, new DateTime(2024, 6, 4), 1, 2));
				WorkCalendarLayer layer = WorkCalendarLayersDb.NewItem();
				layer.CaledarId = calendar.Id;
				layer.LayerCalendarId = layerCalendar.Id;
				layer.LayerCalendar = layerCalendar;
				calendar.Layers.Add(layer);
				// The days and the layer were added to the entity rather than through the form's
				// controls, so the form is marked as changed by hand before "Guardar".
				form.SetDirty(true);
				Click(form, "Guardar");
			}

			using (WorkCalendarsDetailForm form = new WorkCalendarsDetailForm())
			{
				form.Current = WorkCalendarsDb.LoadById(calendar.Id);
				// 3 June reads type 2. 11 June, a week after the periodic 4 June, reads type 1. 12
				// June comes from the layer calendar. 10 June has no day of its own, no repetition
				// and no layer day, so it is absent.
				var days = form.Current.GetDays(new DatePeriod(new DateTime(2024, 6, 1), new DateTime(2024, 6, 30)));
				Assert.Equal(2, days[new Date(new DateTime(2024, 6, 3))].WorkDayId);
				Assert.Equal(1, days[new Date(new DateTime(2024, 6, 11))].WorkDayId);
				Assert.Equal(2, days[new Date(new DateTime(2024, 6, 12))].WorkDayId);
				Assert.False(days.ContainsKey(new Date(new DateTime(2024, 6, 10))));
			}
		}

		/// <summary>
		/// Only builds the day; it is saved with its calendar.
		/// </summary>
		static WorkCalendarDay Day(WorkCalendar calendar, DateTime date, int workDayId, int? periodicMode)
		{
			WorkCalendarDay day = WorkCalendarDaysDb.NewItem();
			day.CaledarId = calendar.Id;
			day.Date = date;
			day.WorkDayId = workDayId;
			day.PeriodicMode = periodicMode;
			return day;
		}

		// Empleados: a category chosen in the form shows its costs in the Costes rows at once, looking at
		// them changes nothing, and a saved employee's "ID en terminal" can't be edited.
		[Fact]
		public void ChosenCategoryShowsItsCostsAndSavedTerminalIdIsReadOnly()
		{
			// The category's cost of 20 is what the Costes row has to show.
			ProfessionalCategory category = PresenceDataTests.SaveCategory(20m);
			Employee employee = SaveEmployee(true);

			using (EmployeesDetailForm form = new EmployeesDetailForm(new Model<Employee>(EmployeesDb.Adapter)))
			{
				form.Show();
				form.Current = EmployeesDb.LoadById(employee.Id);
				// The employee was saved above, so "ID en terminal" must open read-only.
				Assert.True(Field<TextBox>(form, "txtIdLocal").ReadOnly);
				Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabCosts");
				// Lets the tab switch be handled before checking that only looking at the Costes
				// tab left the form unchanged.
				Application.DoEvents();
				Assert.False(Field<bool>(form, "isDirty"));

				// Choosing the category fills the costs with no save. The row for work period type
				// 1 must then read 20; if there is no such row, cost stays null and the assert
				// fails.
				Field<NullableComboBox>(form, "comboProfessionalCategory").SelectedId = category.Id;
				EmployeeWorkPeriodCost cost = null;
				foreach (EmployeeWorkPeriodCost row in form.Current.WorkPeriodCosts)
					if (row.WorkPeriodType == 1)
						cost = row;
				Assert.Equal(20m, cost.ProfessionalCategoryCost);
			}
		}

		// The shipped work day and hour types open in their forms with their colour chosen, so saving one keeps it.
		[Fact]
		public void ShippedDayAndHourTypesOpenWithTheirColour()
		{
			// Shipped work day types 1 and 2, then hour types 1 to 3; each form's colour combo
			// must select the stored colour.
			foreach (int id in new[] { 1, 2 })
				using (WorkDaysDetailForm form = new WorkDaysDetailForm())
				{
					form.Current = WorkDayTypesDb.LoadById(id, false);
					Assert.Equal(form.Current.Color, Field<ColorCombo>(form, "comboColor").SelectedArgb);
				}
			foreach (int id in new[] { 1, 2, 3 })
				using (WorkPeriodTypesDetailForm form = new WorkPeriodTypesDetailForm())
				{
					form.Current = WorkDayPeriodTypesDb.LoadById(id);
					Assert.Equal(form.Current.Color, Field<ColorCombo>(form, "comboColor").SelectedArgb);
				}
		}
	}
}
