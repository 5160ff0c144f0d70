/*
 * Shows a day view with one timeline row per active employee. Fill reloads the active employees,
 * reads each one's own calendar for the picked date, and adds a row showing that day's work day
 * type, if any. Dropping a work day type on a row finds the employee by the row's index in
 * employees and writes a single day into that employee's calendar, creating an employee calendar
 * when there is none. It then saves the employee and refills. The row indexes and the employees
 * list must stay in step, so each change ends with Fill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Módulo "Calendario por Empleados": una línea de tiempo por empleado activo para el día
    /// elegido. Soltar un tipo de jornada en la línea de un empleado fija ese día en su calendario
    /// propio, que se guarda al momento.
    /// </summary>
    [BrowseRight(typeof(WorkCalendar))]
    public class WorkCalendarByEmployeeCtrl : UserControl, IDatabaseAppModule
    {
        private static string title = "Calendario por Empleados";

        /// <summary>
        /// Row i of the timeline shows employees[i]; Fill replaces this list and rebuilds the rows
        /// together.
        /// </summary>
        private List<Employee> employees = new List<Employee>();
        private WorkCalendarCtrl calendarCtrl;
        private ToolStrip toolStrip1;
        private MenuStrip menuStrip1;
        private DateTimePicker datePicker;

        public WorkCalendarByEmployeeCtrl()
        {
            InitializeComponent();
            Text = title;
            // Fill casts the calendar view to TimelineCalendarView, so the custom timeline mode is
            // set before the first Fill.
            calendarCtrl.ViewType = WorkCalendarCtrl.ViewTypes.CustomMode;
            calendarCtrl.Calendar.ViewType = CalendarViewType.CustomTimeline;
            calendarCtrl.WorkDayDropped += calendarCtrl_WorkDayDropped;
            datePicker.ValueChanged += delegate { Fill(); };
            Fill();
        }

        #region IDatabaseAppModule Members

        public event EventHandler BackgroundWorkStarted;
        public event EventHandler BackgroundWorkCompleted;

        public string Title
        {
            get { return title; }
        }

        public ToolStrip ToolStrip
        {
            get { return toolStrip1; }
        }

        public MenuStrip MenuStrip
        {
            get { return menuStrip1; }
        }

        public void SetBussy(bool value)
        {
            // Also shows the wait cursor while busy.
            UseWaitCursor = value;
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        public void SetCurrentItemActive(bool value)
        {
        }

        #endregion

        /// <summary>
        /// Vuelve a leer los empleados activos y pinta, para cada uno, su jornada del día elegido.
        /// </summary>
        public void Fill()
        {
            try
            {
                Calendar calendar = calendarCtrl.Calendar;
                calendar.Date = new Date(datePicker.Value);
                TimelineCalendarView view = (TimelineCalendarView)calendar.CalendarView;
                view.CustomItems.Clear();
                // Reloaded on every Fill; each employee then needs its own calendar loads in
                // GetWorkDayType.
                employees = new List<Employee>(EmployeesDb.Load("active", true));
                for (int i = 0; i < employees.Count; i++)
                {
                    CalendarDay day = new CalendarDay(calendar.Date, calendar);
                    // datePicker.Value.Date drops the time of day before the calendar lookup.
                    WorkDayType workDayType = GetWorkDayType(employees[i], datePicker.Value.Date);
                    if (workDayType != null)
                        WorkCalendarUtil.AddDay(day, workDayType);
                    day.Description = employees[i].Name;
                    // The index i given to CreateDayView is what calendarCtrl_WorkDayDropped later
                    // reads back as dayView.Index.
                    view.CustomItems.Add(view.CreateDayView(day, i));
                }
                // Lays the new rows out and repaints them.
                view.Reset();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Returns null when the employee has no calendar id, when the calendar does not load, when
        /// nothing is set for that date, or when the date holds an empty day.
        /// </summary>
        private static WorkDayType GetWorkDayType(Employee employee, DateTime date)
        {
            if (string.IsNullOrEmpty(employee.CalendarId))
                return null;
            WorkCalendar workCalendar = WorkCalendarsDb.LoadById(employee.CalendarId);
            if (workCalendar == null)
                return null;
            // Called before GetDays, which works only on the days and layers already loaded into
            // the calendar.
            WorkCalendarsDetailForm.FillCalendar(workCalendar);
            Date day = new Date(date);
            WorkCalendarDay workCalendarDay;
            // With a one-day period, GetDays holds at most the entry for that date.
            if (!workCalendar.GetDays(new DatePeriod(day, day)).TryGetValue(day, out workCalendarDay) || workCalendarDay.IsEmptyDay)
                return null;
            return WorkCalendarUtil.GetWorkDay(workCalendarDay.WorkDayId);
        }

        private void calendarCtrl_WorkDayDropped(object sender, EventArgs<KeyValuePair<WorkDayType, object>> e)
        {
            // The drop target is the row's TimelineDayView, and its Index is the position in
            // employees.
            TimelineDayView dayView = (TimelineDayView)e.Item.Value;
            try
            {
                SetWorkDay(employees[dayView.Index], datePicker.Value.Date, e.Item.Key);
                Fill();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Fija el tipo de jornada del día en el calendario propio del empleado (creándolo si no
        /// tiene) y lo guarda con el empleado.
        /// </summary>
        private static void SetWorkDay(Employee employee, DateTime date, WorkDayType workDayType)
        {
            // Works on a freshly loaded copy of the employee, not the one held in employees.
            Employee saved = EmployeesDb.LoadById(employee.Id);
            WorkCalendar workCalendar = string.IsNullOrEmpty(saved.CalendarId) ? null : WorkCalendarsDb.LoadById(saved.CalendarId);
            // Both an empty calendar id and a calendar that does not load lead to a new employee
            // calendar named after the employee.
            if (workCalendar == null)
            {
                workCalendar = WorkCalendarsDb.NewItem();
                workCalendar.Description = saved.Name;
                workCalendar.IsEmployeeCalendar = true;
            }
            else
                WorkCalendarsDb.FillDays(workCalendar, new DatePeriod(date, date));

            // Any non-periodic day already on that date is marked deleted, so the new day takes
            // its place. Periodic days are left alone, but GetDays lets single days cover periodic
            // ones, so the new day wins for that date.
            foreach (WorkCalendarDay day in workCalendar.Days)
                if (!day.IsPeriodic && day.Date.Date == date)
                    day.Delete();
            WorkCalendarDay newDay = WorkCalendarDaysDb.NewItem();
            newDay.Date = date;
            newDay.CaledarId = workCalendar.Id;
            newDay.WorkDayId = workDayType.Id;
            workCalendar.Days.Add(newDay);

            // Saving goes through the employee: the calendar is assigned to saved.Calendar before
            // EmployeesDb.Update.
            saved.Calendar = workCalendar;
            EmployeesDb.Update(saved);
        }

        /// <summary>
        /// Controls dock from the last added to the first, so menuStrip1 and toolStrip1 sit at the
        /// top and calendarCtrl fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            menuStrip1 = new MenuStrip();
            menuStrip1.Visible = false;
            datePicker = new DateTimePicker();
            toolStrip1.Items.Add(new ToolStripLabel("Día"));
            toolStrip1.Items.Add(new ToolStripControlHost(datePicker));
            toolStrip1.Items.Add(new ToolStripButton("Actualizar", null, delegate { Fill(); }));

            calendarCtrl = new WorkCalendarCtrl();
            calendarCtrl.Dock = DockStyle.Fill;

            Controls.Add(calendarCtrl);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Size = new Size(870, 400);
        }
    }
}
