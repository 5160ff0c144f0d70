/*
 * Calendar view that shows a whole year as twelve MonthCalendarView children laid out in a grid of
 * Rows by Columns. InitCalendars rebuilds the children, gives them month indexes 0 to 11 and sets
 * their bounds; it runs at construction, on Reset and when the period changes, while a resize only
 * lays them out again. Painting, mouse-down and day lookups are passed to the month whose bounds
 * contain the point, and SelectedDays gathers the selection of all twelve months. The period shown
 * is the year of the calendar's current date.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System;

namespace Sellario.WinForms {

  internal class YearCalendarView: CalendarView {
    Font dayNumberFont = new Font("Arial", 8, FontStyle.Regular);
    /// <summary>
    /// Changing Rows does not rebuild or move the months; it applies from the next Reset or period
    /// change.
    /// </summary>
    int rows = 3;
    MonthCalendarView[] monthViews;
    Calendar calendar;
    YearViewStyles styles;

    public YearCalendarView(Calendar calendar) {
      ParentContainer = calendar;
      this.calendar = calendar;
      styles = new YearViewStyles(calendar);
      Padding = styles.Padding;
      InitCalendars();
    }

    public override void Reset() {
      InitCalendars();
    }

    public override CalendarDay GetDayAt(Point location) {
      MonthCalendarView calendar = GetMonthCalendarAt(location.X, location.Y);
      return calendar == null ? null : calendar.GetDayAt(location);
    }

    public override object GetDayViewAt(Point location) {
      MonthCalendarView calendar = GetMonthCalendarAt(location.X, location.Y);
      return calendar == null ? null : calendar.GetDayViewAt(location);
    }

    /// <summary>
    /// A new list built on every read, in month order.
    /// </summary>
    public override ReadOnlyCollection<CalendarDay> SelectedDays {
      get {
        List<CalendarDay> days = new List<CalendarDay>();
        foreach (MonthCalendarView view in monthViews) {
          days.AddRange(view.SelectedDays);
        }
        return days.AsReadOnly();
      }
    }

    public MonthCalendarView[] MonthViews {
      get { return monthViews; }
    }

    public Font DayNumberFont {
      get { return dayNumberFont; }
      set { dayNumberFont = value; }
    }

    public Calendar Calendar {
      get { return calendar; }
    }

    /// <summary>
    /// Always the whole year that contains the calendar's current date.
    /// </summary>
    public override DatePeriod Period {
      get { return DateUtil.GetYearDatePeriod(calendar.Date); }
    }

    #region View notification

    #region On day changed

    /// <summary>
    /// Do nothing
    /// </summary>
    public override void OnDayChanged(Date day) {
    }

    #endregion

    #region On date changed

    public override void OnDateChanged() {}
    #endregion

    #region On period changed

    public override void OnPeriodChanged() {
      InitCalendars();
      // Update calendar
      calendar.Invalidate();
    }

    #endregion

    #endregion


    public int Rows {
      get { return rows; }
      set { rows = value; }
    }

    /// <summary>
    /// Twelve months divided by rows in whole numbers: 3 rows give 4 columns, 4 rows give 3.
    /// </summary>
    public int Columns {
      get { return monthViews.Length / rows; }
    }

    #region Private methods

    private float MonthHeight {
      get { return (float)Height / rows; }
    }

    private float MonthWidth {
      get { return (float)Width / Columns; }
    }

    /// <summary>
    /// Order matters: the views must exist before dates and bounds are set on them.
    /// </summary>
    private void InitCalendars() {
      CreateMonthViews();
      UpdateDates();
      UpdateLayout();
    }

    private void CreateMonthViews() {
      // The array is assigned before Columns is read, because Columns divides this array's length
      // by rows.
      monthViews = new MonthCalendarView[12];
      int columns = Columns;
      int currentCalendar = 0;


      for (int row = 0; row < rows; row++) {
        for (int col = 0; col < columns; col++) {
          // Create a calendar
          MonthCalendarView monthCalendar = new MonthCalendarView(calendar);
          monthCalendar.MonthCalendarViewMode = MonthCalendarViewMode.Year;
          monthCalendar.Styles.DrawBorder = true;
          monthCalendar.ForceSixRows = true;
          monthCalendar.Styles.HeaderHeight = 15;
          monthCalendar.Styles.DayNumberFont = dayNumberFont;
          monthCalendar.WeekDaysStringFormat.LineAlignment = StringAlignment.Far;
          monthCalendar.Styles.WeekDaysFont = new Font("Arial", 7, FontStyle.Regular);
          // Every month shares the same DayNumberFont instance, so this view's font at build time
          // is the one the months use.
          monthCalendar.Styles.Padding = new Padding(0);
          // Add calendar to the set
          monthViews[currentCalendar] = monthCalendar;
          // Increment counter
          currentCalendar++;
        }
      }      
    }

    private void UpdateDates() {
      for (int i = 0; i < 12; i++) {
        // Month indexes follow grid order, left to right then top to bottom, so with 4 columns the
        // second row starts at index 4.
        monthViews[i].MonthIndex = i;
      }
   }

    #endregion

    #region CalendarView layout

    protected override void UpdateLayout() {
      if (IsLayoutSuspended) {
        return;
      }

      float monthWidth = MonthWidth;
      float monthHeight = MonthHeight;
      Console.WriteLine(monthHeight);

      int columns = Columns;
      int currentView = 0;

      // Bounds are in the parent's coordinates: this view's position plus its padding.
      int leftPosition = Left + Padding.Left;
      int topPostion = Top + Padding.Top;

      for (int row = 0; row < rows; row++) {
        for (int col = 0; col < columns; col++) {
          // With Width 400, Height 300 and 3 rows, each month is 100 by 100, so row 1 column 2
          // starts 200 right and 100 down from the padded corner; positions and sizes are
          // truncated to whole pixels.
          monthViews[currentView].Bounds = new Rectangle(
            leftPosition + (int)(col * monthWidth), 
            topPostion + (int)(row * monthHeight),
            (int)monthWidth,
            (int)monthHeight
          );
          currentView++;
        }
      }
    }

    #endregion

    #region CalendarView

    protected override void OnResized() {
      UpdateLayout();
    }

    #region Render

    public override void Render(Graphics graphics, Rectangle clipRectangle) {
      // Nothing is drawn when HasToBePainted returns false for the clip rectangle.
      if (!HasToBePainted(clipRectangle)) {
        return;
      }

      // Inner views
      foreach (MonthCalendarView view in MonthViews) {
        view.Render(graphics, clipRectangle);
      }
    }

    #endregion

    #region Mouse

    /// <summary>
    /// Mouse moves are not handled at year level; false is returned.
    /// </summary>
    public override bool OnMouseMove(MouseEventArgs e) {
      return false;
    }

    public override bool OnMouseDown(MouseEventArgs e) {
      MonthCalendarView calendarView = 
         GetMonthCalendarAt(e.X, e.Y);        
      // A click outside every month returns false; otherwise the month's own result is passed
      // back.
      return calendarView == null ? false : calendarView.OnMouseDown(e);
    }

    private MonthCalendarView GetMonthCalendarAt(int x, int y) {
      // Returns the first month whose bounds contain the point, or null when none does.
      foreach (MonthCalendarView view in monthViews) {
        if (view.Bounds.Contains(x, y)) {
          return view;
        }
      }
      return null;
    }

    #endregion

    #region Keyboard

    /// <summary>
    /// Keys are not handled at year level; false is returned.
    /// </summary>
    public override bool OnKeyDown(Keys keyData) {
      return false;
    }

    #endregion

    #endregion

  }
}
