/*
 * A custom-painted WinForms month, year and timeline calendar that hands drawing, hit-testing and
 * keyboard handling to one exchangeable view object plus a header strip. Setting ViewType throws
 * away the current view and builds a new one, and Date, Period and selection are read from
 * whichever view is current. Mouse input goes to the header when the pointer is inside its bounds
 * and to the view otherwise, while key-down messages go to both. A nested suspend counter holds
 * back layout until the matching resume, and GetBitmap renders the same days and view type into an
 * image through a temporary calendar.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Sellario.WinForms.Controls.Calendars;
using Sellario.Drawing.Themes;

namespace Sellario.WinForms {
    /// <summary>
    /// Calendar
    /// </summary>
    public sealed class Calendar : System.Windows.Forms.Control, ISupportSuspendLayout {
        /// <summary>
        /// The Win32 key-down message id, used in ProcessCmdKey so that the header and view react
        /// only to key presses and not to other command messages.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Starts at the current date and changes only through the Date setter, which also raises
        /// the change events.
        /// </summary>
        private Date date = Date.Now;

        /// <summary>
        /// Created in Init before the first ViewType assignment, because CreateView reads the
        /// header's Height to place the view.
        /// </summary>
        private Sellario.WinForms.Controls.Calendars.CalendarHeader header = null;

        private CalendarViewType viewType;
        /// <summary>
        /// Null until Init first sets ViewType, and replaced by a new object on every later
        /// ViewType assignment, so settings made on an earlier view do not carry over.
        /// </summary>
        private CalendarView calendarView;

        #region Events
        /// <summary>
        /// DateChanged
        /// </summary>
        public event EventHandler DateChanged;
        /// <summary>
        /// PeriodChanged
        /// </summary>
        public event EventHandler PeriodChanged;
        /// <summary>
        /// ViewTypeChanged
        /// </summary>
        public event EventHandler ViewTypeChanged;
        /// <summary>
        /// DayClick
        /// </summary>
        public event EventHandler<EventArgs<CalendarDay>> DayClick;
        /// <summary>
        /// EmptySpaceClick
        /// </summary>
        public event EventHandler<MouseEventArgs> EmptySpaceClick;
        /// <summary>
        /// DayDoubleClick
        /// </summary>
        public event EventHandler<EventArgs<CalendarDay>> DayDoubleClick;
        /// <summary>
        /// DayItemClick
        /// </summary>
        public event EventHandler<EventArgs<CalendarDayItem>> DayItemClick;
        /// <summary>
        /// DayItemDoubleClick
        /// </summary>
        public event EventHandler<EventArgs<CalendarDayItem>> DayItemDoubleClick;
        #endregion

        /// <summary>
        /// Created lazily by the Days getter, bound to this calendar; GetBitmap assigns it to a
        /// temporary calendar.
        /// </summary>
        CalendarDayCollection _days =  null;
        CalendarStyles styles;

        /// <summary>
        /// ThemeRenderer is a class to help painting a specific style theme
        /// </summary>
        Sellario.Drawing.Themes.ThemeRenderer themeRenderer;
        /// <summary>
        /// ThemeRenderer is a class to help painting a specific style theme
        /// </summary>
        public Sellario.Drawing.Themes.ThemeRenderer ThemeRenderer {
            get { return this.themeRenderer; }
            set { this.themeRenderer = value; }
        }

        #region Initialize
        /// <summary>
        /// Calendar
        /// </summary>
        public Calendar()
            : this(Theme.Aqua) {}

        /// <summary>
        /// Calendar
        /// </summary>
        /// <param name="theme"></param>
        public Calendar(Theme theme) {
            this.Init(theme);
        }
        /// <summary>
        /// Styles and header must exist before ViewType is set, because CreateView reads
        /// Styles.DrawHeader and header.Height. The suspend/resume pair makes the Width and Height
        /// changes skip UpdateLayout until ResumeLayout, which then lays out once.
        /// </summary>
        private void Init(Theme theme) {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.UserMouse, true);
            this.themeRenderer = new ThemeRenderer(theme);

            this.styles = new CalendarStyles(this);
            this.header = new CalendarHeader(this);
            
            this.SuspendLayout();
            // This first assignment has no previous view, so only ViewTypeChanged is raised and
            // never PeriodChanged.
            this.ViewType = CalendarViewType.MonthSmall;
            this.MinimumSize = new System.Drawing.Size(130, 30);
            this.Width = 150;
            this.Height = 150;
            this.ResumeLayout();
        }
        #endregion

        /// <summary>
        /// SelectedDay
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CalendarDay SelectedDay {
            get {
                System.Collections.ObjectModel.ReadOnlyCollection<CalendarDay> selectedDays = this.SelectedDays;
                // The first selected day, or null when none is selected.
                return selectedDays.Count > 0 ? selectedDays[0] : null;
            }
            // Needs a non-null day, because its Date is read to find the matching entry in Days,
            // and that entry is the one marked selected.
            set { this.Days[value.Date].IsSelected = true; }
        }
        /// <summary>
        /// SelectedDays
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<CalendarDay> SelectedDays {
            // Selection is held by the current view, so what counts as selected depends on the
            // view type in use.
            get { return this.calendarView.SelectedDays; }
        }

        /// <summary>
        /// CalendarStyle
        /// </summary>
        public CalendarStyles Styles {
            get { return this.styles; }
            set { this.styles = value; }
        }
        /// <summary>
        /// CalendarView
        /// </summary>
        public CalendarView CalendarView {
            get { return this.calendarView; }
        }

        /// <summary>
        /// Days
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CalendarDayCollection Days {
            get {
                if (this._days == null) {
                    this._days = new CalendarDayCollection(this);
                }
                return this._days;
            }
            set { this._days = value; }
        }
        
        /// <summary>
        /// GetDayAt
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public CalendarDay GetDayAt(Point location) {
            return this.calendarView.GetDayAt(location);
        }
        /// <summary>
        /// GetDayViewAt
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public object GetDayViewAt(Point location) {
            return this.calendarView.GetDayViewAt(location);
        }

        /// <summary>
        /// These raisers are internal so other code in the assembly can fire the public click
        /// events; each one raises its event only when there are subscribers.
        /// </summary>
        internal void OnDayClick(CalendarDay day) {
            if(this.DayClick != null) {
                DayClick(this, new EventArgs<CalendarDay>(day));
            }
        }
        internal void OnDayDoubleClick(CalendarDay day) {
            if(this.DayDoubleClick != null) {
                DayDoubleClick(this, new EventArgs<CalendarDay>(day));
            }
        }
        internal void OnDayItemClick(CalendarDayItem day) {
            if(this.DayItemClick != null) {
                DayItemClick(this, new EventArgs<CalendarDayItem>(day));
            }
        }
        internal void OnDayItemDoubleClick(CalendarDayItem day) {
            if(this.DayItemDoubleClick != null) {
                DayItemDoubleClick(this, new EventArgs<CalendarDayItem>(day));
            }
        }

        /// <summary>
        /// Period
        /// </summary>
        public DatePeriod Period {
            // Period, StartDate and EndDate all come from the current view, so changing ViewType
            // can change them without Date changing.
            get { return this.calendarView.Period; }
        }
        /// <summary>
        /// StartDate
        /// </summary>
        public Date StartDate {
            get { return this.Period.Start; }
        }
        /// <summary>
        /// EndDate
        /// </summary>
        public Date EndDate {
            get { return this.Period.End; }
        }

        #region Date

        /// <summary>
        /// Date
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Date Date {
            get { return this.date; }
            set {
                // The check runs against the period before the new date is stored. hasChanged is
                // true when the new date still lies inside that period. Example: with a period of
                // Jan 1–31, setting Jan 15 raises only DateChanged, while setting Feb 3 raises
                // DateChanged and then PeriodChanged.
                bool hasChanged = this.Period.Contains(value);
                // Stored before the view is told, so the view reads the new date in OnDateChanged.
                this.date = value;
                this.OnDateChanged();
                if(!hasChanged) {
                    this.OnPeriodChanged();
                }
            }
        }
        /// <summary>
        /// DateTime
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DateTime {
            get { return this.date.GetDateTime(); }
            // Goes through the Date setter, so the same events fire as for a direct Date
            // assignment.
            set { this.Date = new Date(value); }
        }
        #endregion
        /// <summary>
        /// The view updates first so that PeriodChanged handlers see the new period. Then the
        /// control is repainted.
        /// </summary>
        private void OnPeriodChanged() {
            this.calendarView.OnPeriodChanged();
            EventUtil.Invoke(this.PeriodChanged, this);
            this.Invalidate();
        }

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset() {
            this.calendarView.Reset();
        }
        /// <summary>
        /// Unlike OnPeriodChanged, this calls no Invalidate itself.
        /// </summary>
        private void OnDateChanged() {
            this.calendarView.OnDateChanged();
            EventUtil.Invoke(this.DateChanged, this);
        }

        /// <summary>
        /// OnDayChanged
        /// </summary>
        /// <param name="day"></param>
        public void OnDayChanged(CalendarDay day) {
            this.calendarView.OnDayChanged(day.Date);
        }

        #region ViewType

        /// <summary>
        /// ViewType
        /// </summary>
        public CalendarViewType ViewType {
            get { return this.viewType; }
            set {
                // The old period is captured only when a view already exists, and before
                // CreateView replaces that view.
                DatePeriod? oldPeriod = (this.calendarView == null ? null : new System.Nullable<DatePeriod>(this.Period));
                this.viewType = value;
                this.CreateView();
                // PeriodChanged fires only when there was an old view and the new view's period
                // differs. ViewTypeChanged fires on every assignment, even for the same value, and
                // the view is rebuilt each time.
                if(oldPeriod.HasValue && this.Period != oldPeriod.GetValueOrDefault()) {
                    EventUtil.Invoke(this.PeriodChanged, this);
                }
                EventUtil.Invoke(this.ViewTypeChanged, this);
                this.Invalidate();
            }
        }
        /// <summary>
        /// DrawHeader is set before the switch because the header offset computed after it depends
        /// on that flag. A view type not listed in the switch leaves calendarView as it was.
        /// </summary>
        private void CreateView() {
            this.SuspendLayout();
            // Only CustomTimeline goes without the control header; the other views get it back.
            this.Styles.DrawHeader = this.viewType != CalendarViewType.CustomTimeline;
            switch(this.viewType) {
                case CalendarViewType.WeekTimeline:
                case CalendarViewType.MonthTimeline:
                    this.calendarView = new TimelineCalendarView(this);
                    break;
                case CalendarViewType.CustomTimeline:
                    var timelineCalendarView = new TimelineCalendarView(this);
                    // The custom timeline, the one view without the control header, draws a
                    // description column in its view instead.
                    timelineCalendarView.Styles.DrawDescriptionColumn = true;
                    this.calendarView = timelineCalendarView;
                    break;
                case CalendarViewType.Month:
                    this.calendarView = new MonthCalendarView(this);
                    break;
                case CalendarViewType.MonthSmall:
                    var calendarView = new MonthCalendarView(this);
                    // The small month mode drops the border and padding, and uses a 6.4-point font
                    // with bottom-aligned weekday names, so the grid fits the 150×150 default
                    // size.
                    calendarView.MonthCalendarViewMode = MonthCalendarViewMode.Small;
                    calendarView.Styles.DrawBorder = false;
                    calendarView.WeekDaysStringFormat.LineAlignment = StringAlignment.Far;
                    calendarView.Styles.WeekDaysFont = new Font("Arial", 6.4f, FontStyle.Regular);
                    calendarView.Styles.Padding = new Padding(0);
                    this.calendarView = calendarView;
                    break;
                case CalendarViewType.Year:
                    this.calendarView = new YearCalendarView(this);
                    break;
            }
            // Example: if the header is drawn and its Height is 20 on a 150×150 control, the view
            // gets (0, 20, 150, 130); without a header it gets the full area.
            int top = (this.styles.DrawHeader ? this.header.Height : 0);
            this.calendarView.Bounds = new Rectangle(0, top, this.Width, this.Height - top);
            this.ResumeLayout();
        }
        #endregion

        #region EventHandler

        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e) {
            // The header takes precedence over the view, and the base call afterwards still raises
            // the public MouseMove event.
            if (this.header.Bounds.Contains(e.Location)) {
                this.header.OnMouseMove(e);
            }
            else {
                this.calendarView.OnMouseMove(e);
            }
            base.OnMouseMove(e);
        }
        /// <summary>
        /// OnMouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e) {
            Console.WriteLine(e.Location.ToString());
            // Takes focus so later key presses reach ProcessCmdKey; the Selectable style set in
            // Init allows this.
            this.Focus();
            if (this.header.Bounds.Contains(e.Location)) {
                this.header.OnMouseDown(e);
            }
            else if (!this.calendarView.OnMouseDown(e) && this.EmptySpaceClick != null) {
                this.EmptySpaceClick(this, e);
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// ProcessCmdKey
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // The header always gets the key first. The view then gets it, and a true result from
            // the view stops further processing of the key.
            if (msg.Msg == WM_KEYDOWN) {
                this.header.OnKeyDown(keyData);
                if (this.calendarView.OnKeyDown(keyData)) {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Paint

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) {
            this.Render(e.Graphics, e.ClipRectangle);
        }
        /// <summary>
        /// GetBitmap
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public Image GetBitmap(int width, int height) {
            // The caller owns the returned bitmap. The temporary calendar uses the default theme
            // and its own date, since only Days, ViewType and Size are assigned to it from this
            // control.
            Bitmap bitmap = new Bitmap(width, height);
            using(Graphics graphics = Graphics.FromImage(bitmap)) {
                using(Calendar calendar = new Calendar()) {
                    calendar.Styles.DrawBackground = false;
                    calendar.Styles.HeaderStyles.DrawArrows = false;
                    calendar.Days = this.Days;
                    calendar.ViewType = this.viewType;
                    // A custom timeline's rows are not in Days but in its view's CustomItems, so
                    // they are built again on the new view.
                    if(this.viewType == CalendarViewType.CustomTimeline) {
                        TimelineCalendarView view = (TimelineCalendarView)calendar.CalendarView;
                        foreach(TimelineDayView dayView in ((TimelineCalendarView)this.calendarView).CustomItems) {
                            view.CustomItems.Add(view.CreateDayView(dayView.CalendarDay, dayView.Index));
                        }
                        view.Reset();
                    }
                    // Set after ViewType so that OnResize gives the new view the bitmap's full
                    // size before rendering.
                    calendar.Size = new Size(width, height);
                    calendar.Render(graphics, calendar.Bounds);
                }
            }
            return bitmap;
        }
        /// <summary>
        /// Render
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipRectangle"></param>
        public void Render(Graphics graphics, Rectangle clipRectangle) {
            // Paint order matters: background first, then header, then view, each drawn over the
            // previous one.
            if(this.styles.DrawBackground) {
                this.DrawBackGround(graphics, clipRectangle);
            }
            if(this.styles.DrawHeader) {
                this.header.Render(graphics, clipRectangle);
            }
            this.calendarView.Render(graphics, clipRectangle);
            
        }
        /// <summary>
        /// DrawBackGround
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipRectangle"></param>
        public void DrawBackGround(Graphics graphics, Rectangle clipRectangle) {
            // Painting is skipped when the clip area does not touch the control's client area.
            if(!this.ClientRectangle.IntersectsWith(clipRectangle)) {
                return;
            }
            // The gradient always covers the whole control, running from BackColor at the top to
            // GradientBackColor at the bottom, even when the clip is smaller.
            Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
            using(LinearGradientBrush brush = new LinearGradientBrush(rectangle, this.BackColor, this.styles.GradientBackColor, LinearGradientMode.Vertical)) {
                graphics.FillRectangle(brush, rectangle);
            }
        }
        #endregion

        /// <summary>
        /// IsLayoutSuspended
        /// </summary>
        public bool IsLayoutSuspended {
            get { return this.suspendLayoutCalls > 0; }
        }

        #region Layout

        /// <summary>
        /// Nesting depth of SuspendLayout calls. For example, two suspends bring it to 2, the first
        /// resume to 1 with no layout, and the second resume to 0, which lays out.
        /// </summary>
        private int suspendLayoutCalls;

        /// <summary>
        /// OnResize
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e) {
            // The base runs first, then the header and view are resized to the new size unless
            // layout is suspended.
            base.OnResize(e);
            this.UpdateLayout();
        }
        /// <summary>
        /// SuspendLayout
        /// </summary>
        public void SuspendLayout() {
            // This hides Control.SuspendLayout rather than overriding it, so calls made through a
            // Control reference skip the counter.
            base.SuspendLayout();
            this.suspendLayoutCalls++;
        }
        /// <summary>
        /// ResumeLayout
        /// </summary>
        public void ResumeLayout() {
            base.ResumeLayout();
            // UpdateLayout runs after every resume but lays out only when no suspend is still
            // counted.
            this.suspendLayoutCalls = this.suspendLayoutCalls < 0 ? 0 : this.suspendLayoutCalls - 1;
            this.UpdateLayout();
        }
        private void UpdateLayout() {
            if(this.IsLayoutSuspended) {
                return;
            }
            // The header takes HeaderStyles.HeaderHeight at the top, and the view fills the rest.
            // Example: on a 150×150 control with HeaderHeight 20, the header is (0,0,150,20) and
            // the view is (0,20,150,130).
            if(this.styles.DrawHeader) {
                this.header.Bounds =
                    new Rectangle(0, 0, this.Width, this.styles.HeaderStyles.HeaderHeight);
                this.calendarView.Bounds = new Rectangle(0, this.header.Bounds.Bottom, this.Width, this.Height - this.header.Bounds.Height);
            }
            else {
                this.calendarView.Bounds = new Rectangle(0, 0, this.Width, this.Height);
            }
        }
        #endregion
    }
}
