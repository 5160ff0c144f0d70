/*
 * Shows calendar days as stacked horizontal timelines under a row of hour labels. There is one
 * TimelineDayView per date of the week or month, or, in CustomTimeline mode, one per entry of
 * CustomItems. CreateDayViews rebuilds the views. UpdateVisibleHours then narrows the drawn hour
 * range to the views' earliest start and latest end when TrimEmptyHours is set, and derives pixels
 * per minute from that range. UpdateLayout fixes the left offset and width of the timelines and
 * stacks their rows. Clicks and the Up and Down keys select a timeline and, outside custom mode,
 * move calendar.Date to its day.
 */
namespace Sellario.WinForms
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using System.Drawing;
    #endregion
    
    public class TimelineCalendarView : CalendarView
    {
        private int startHour = 0;
        private int hours = 24;
        /// <summary>
        /// Upper bound on a row's height in pixels. Zero or less removes the cap.
        /// </summary>
        private int timeLinesMaxHeight = 30;
        private List<TimelineDayView> dayViews;
        private Calendar calendar;
        /// <summary>
        /// Pixels per minute across the timeline area, recomputed whenever the visible hours or the
        /// width change.
        /// </summary>
        private float minutesWidth;
        private int timeLinesWidth;
        private int timelinesLeft;
        private List<TimelineDayView> _customItems;
        private bool trimEmptyHours = true;
        #region private - int visibleStartHour
        private int visibleStartHour;
        /// <summary>
        /// The visible range values are cached by UpdateVisibleHours and read by the drawing and
        /// width code.
        /// </summary>
        public int VisibleHours
        {
            get { return visibleHours; }
        }
        public int VisibleEndHour
        {
            get { return visibleEndHour; }
        }
        public int VisibleStartHour
        {
            get { return visibleStartHour; }
        }
        public bool TrimEmptyHours
        {
            get { return trimEmptyHours; }
            set { trimEmptyHours = value; }
        }
        private int GetVisibleStartHour()
        {
            int? hour = null;
            // Earliest StartTime hour over the views. With trimming off, or with no views, the
            // range starts at hour 0.
            if (trimEmptyHours)
            {
                IEnumerable<TimelineDayView> enumerable = CustomMode ? CustomItems : dayViews;
                {
                    foreach (TimelineDayView dayView in enumerable)
                    {
                        int h = dayView.StartTime.Hour;
                        // Keeps the running minimum by skipping any hour that is not below the
                        // current one.
                        if (hour.HasValue && h >= hour.Value)
                            continue;
                        hour = h;
                    }
                }
            }
            return hour.HasValue ? hour.Value : 0;
        }
        #endregion
        private int visibleEndHour;
        private int visibleHours;
        private int GetVisibleEndHour()
        {
            // Latest TotalHours over the views. With trimming on, an empty set yields 0; with
            // trimming off, 0 becomes 24.
            int visibleEnd = 0;
            
            IEnumerable<TimelineDayView> enumerable = CustomMode ? CustomItems : dayViews;
            {
                foreach (TimelineDayView dayView in enumerable)
                {
                    int totalHours = dayView.TotalHours;
                    if (totalHours > visibleEnd)
                        visibleEnd = totalHours;
                }
            }
            if (trimEmptyHours)
                return visibleEnd;

            return visibleEnd == 0 ? 24 : visibleEnd;
        }

        /// <summary>
        /// Created empty on first read. This class only reads it, as the timelines of custom mode.
        /// </summary>
        public List<TimelineDayView> CustomItems
        {
            get
            {
                if (_customItems == null)
                    _customItems = new List<TimelineDayView>();

                return _customItems;
            }
        }
        public TimelineCalendarView(Calendar calendar)
        {
            ParentContainer = calendar;
            this.calendar = calendar;
            // calendar is assigned first because Styles, which is read here for Padding, goes
            // through it.
            this.Padding = Styles.Padding;
            CreateDayViews();
        }
        public override void Reset()
        {
            CreateDayViews();
            calendar.Invalidate();
        }
        public override CalendarDay GetDayAt(Point location)
        {
            foreach (TimelineDayView dayView in dayViews)
            {
                if (dayView.Bounds.Contains(location))
                    return dayView.CalendarDay;
            }
            return null;
        }
        /// <summary>
        /// Hit-testing here covers CustomItems in custom mode, while GetDayAt scans only the day
        /// views.
        /// </summary>
        public override object GetDayViewAt(Point location)
        {
            IEnumerable<TimelineDayView> enumerable = CustomMode ? CustomItems : dayViews;
            {
                foreach (TimelineDayView dayView in enumerable)
                {
                    if (dayView.Bounds.Contains(location))
                        return dayView;
                }
            }
            return null;
        }
        public override DatePeriod Period
        {
            get
            {
                switch (calendar.ViewType)
                {
                    case CalendarViewType.WeekTimeline:
                        return DateUtil.GetWeekDatePeriod(calendar.Date);
                    case CalendarViewType.MonthTimeline:
                        return DateUtil.GetMonthDatePeriod(calendar.Date);
                    case CalendarViewType.CustomTimeline:
                        return DateUtil.GetDayDatePeriod(calendar.Date);
                    default:
                        // Only the three timeline view types have a period here. Any other
                        // ViewType throws, so Period must not be read while another view type is
                        // active.
                        throw new NotImplementedException();
                }

            }
        }
        public override ReadOnlyCollection<CalendarDay> SelectedDays
        {
            get
            {
                List<CalendarDay> dayViews = new List<CalendarDay>();
                foreach (TimelineDayView dayView in this.dayViews)
                {
                    // Views built from a null CalendarDay are skipped.
                    if (dayView.CalendarDay != null && dayView.CalendarDay.IsSelected)
                    {
                        dayViews.Add(dayView.CalendarDay);
                    }
                }
                return dayViews.AsReadOnly();
            }
        }
        public override void OnDayChanged(Date day)
        {
            // Any day change rebuilds all the views and recomputes the visible hours.
            CreateDayViews();
        }
        public override void OnDateChanged()
        {
        }
        public override void OnPeriodChanged()
        {
            CreateDayViews();
            calendar.Invalidate();
        }
        public bool CustomMode
        {
            get { return calendar.ViewType == CalendarViewType.CustomTimeline; }
        }
        private void CreateDayViews()
        {
            int index = 0;
            DayViews.Clear();
            // In custom mode the list stays empty, and CustomItems supplies the timelines instead.
            if (!CustomMode)
            {
                DatePeriod period = Period;
                foreach (Date date in period)
                {
                    CreateDayView(date, index);
                    index++;
                }
            }
            UpdateVisibleHours();
            // Skipped while layout is suspended; UpdateLayout also places the bounds.
            if(!IsLayoutSuspended)
                UpdateDayViewsBounds();
        }
        private void UpdateVisibleHours()
        {
            visibleStartHour = GetVisibleStartHour();
            visibleEndHour = GetVisibleEndHour();
            // An end of 0 means no hours were found, so the full day is shown. Otherwise 1 is
            // added so that the last hour's slot is included. Items starting at 8 with TotalHours
            // 17 give start 8, end 18 and 10 visible hours.
            if (visibleEndHour == 0)
            {
                visibleEndHour = 24;
            }
            else
            {
                visibleEndHour++;
            }
            visibleHours = visibleEndHour - visibleStartHour;
            // Depends on timeLinesWidth from the last UpdateLayout.
            UpdateMinutesWidth();
        }
        private void CreateDayView(Date date, int index)
        {
            DayViews.Add(CreateDayView(calendar.Days[date], index));
        }
        /// <summary>
        /// A timeline for the day with a bar per item, e.g. a row of CustomItems.
        /// </summary>
        public TimelineDayView CreateDayView(CalendarDay calendarDay, int index)
        {
            TimelineDayView dayView = new TimelineDayView(this, calendarDay, index);
            // A null day gives a timeline with no item views.
            if (calendarDay != null)
            {
                foreach (CalendarDayItem item in calendarDay.Items)
                {
                    var itemView = new TimelineDayItemView(item, dayView);
                    itemView.Row = item.Row;
                    dayView.Items.Add(itemView);
                }
            }
            return dayView;
        }
        public int TimelinesLeft
        {
            get { return timelinesLeft; }
        }
        public int TimeLinesWidth
        {
            get { return timeLinesWidth; }
        }
        public float MinutesWidth
        {
            get
            {
                return minutesWidth;
            }
        }
        public float HoursWidth
        {
            get { return minutesWidth * 60; }
        }
        protected override void OnResized()
        {
            UpdateLayout();
        }
        private void UpdateMinutesWidth()
        {
            // Example: 600 px over 10 visible hours gives 1 px per minute and 60 px per hour.
            minutesWidth = (float)timeLinesWidth / (VisibleHours * 60);
        }
        protected override void UpdateLayout()
        {
            if (IsLayoutSuspended)
                return;

            // With the description column shown, the timelines start after it and the left
            // padding: a column of 100 and padding of 5 give 105.
            timelinesLeft = Styles.DrawDescriptionColumn ? Styles.DescriptionColumnWidth + Padding.Left : Padding.Left;
            timeLinesWidth = Width - timelinesLeft - Padding.Right;
            UpdateMinutesWidth();
            UpdateDayViewsBounds();
        }
        private void UpdateDayViewsBounds()
        {
            // Rows start below the top padding and the hours header.
            int top = Top + Padding.Top + Styles.HoursHeaderHeight;
            // The available height runs from the first row's top down to the bottom padding.
            int timelineHeight = Top + Height - top - Padding.Bottom;
            // The row count comes from CustomItems in custom mode and from the day views
            // otherwise.
            int timelinesCount = CustomMode ? CustomItems.Count : dayViews.Count;
            // Each row gets an even share of the height, capped at timeLinesMaxHeight: 400 px for
            // 7 days gives 57.1, which is capped to 30. Each row's height is truncated to whole
            // pixels before the next row is stacked below it.
            float heightPerTimeline = (float)timelineHeight / timelinesCount;
            if (timeLinesMaxHeight > 0 && heightPerTimeline > timeLinesMaxHeight)
                heightPerTimeline = timeLinesMaxHeight;

            IEnumerable<TimelineDayView> enumerable = CustomMode ? CustomItems : dayViews;
            {
                foreach (TimelineDayView view in enumerable)
                {
                    view.Bounds = new Rectangle(timelinesLeft, top, timeLinesWidth, (int)heightPerTimeline);
                    top += (int)heightPerTimeline;
                }
            }
        }
        public Calendar Calendar
        {
            get { return calendar; }
        }
        public TimelineStyles Styles
        {
            get { return calendar.Styles.TimelineStyles; }
        }
        public int TimeLinesMaxHeight
        {
            get { return timeLinesMaxHeight; }
            set { timeLinesMaxHeight = value; }
        }
        public List<TimelineDayView> DayViews
        {
            get
            {
                if (dayViews == null)
                    dayViews = new List<TimelineDayView>();

                return dayViews;
            }
        }
        public int StartHour
        {
            get { return startHour; }
            set 
            { 
                startHour = value;
                calendar.Invalidate();
            }
        }
        public int Hours
        {
            get { return hours; }
            set
            {
                if (value == 0)
                    throw new ArgumentOutOfRangeException("Invalid value");
                
                hours = value;
                Invalidate();
            }
        }
        public void Invalidate()
        {
            calendar.Invalidate();
        }
        public override bool OnKeyDown(Keys keyData)
        {
            // The current view is the one whose day equals calendar.Date. Without such a view,
            // keys go unhandled.
            TimelineDayView currentDayView = GetCurrentDayView();
            if (currentDayView == null)
                return false;

            switch (keyData)
            {
                // Up and Down move to the neighbouring timeline. They still return true at the
                // first or last one, so the key counts as handled.
                case Keys.Up:
                    if (currentDayView.Index > 0)
                        SelectTimeline(currentDayView.Index - 1);

                    return true;

                case Keys.Down:
                    if (currentDayView.Index < dayViews.Count - 1)
                        SelectTimeline(currentDayView.Index + 1);

                    return true;

                default:
                    return false;
            }
        }
        private TimelineDayView GetCurrentDayView()
        {
            foreach (TimelineDayView dayView in DayViews)
            {
                // Views with no CalendarDay never match.
                if (dayView.CalendarDay != null && dayView.CalendarDay.Date == calendar.Date)
                    return dayView;
            }
            return null;
        }
        public override bool OnMouseMove(MouseEventArgs e)
        {
            return false;
        }
        public override bool OnMouseDown(MouseEventArgs e)
        {
            TimelineDayView dayView = GetTimelineAt(e.X, e.Y);
            if (dayView != null)
            {
                // Selection runs before the day view receives the press.
                SelectTimeline(dayView.Index);
                dayView.OnMouseDown(e);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Toggles the timeline at index and clears all others, so clicking a selected timeline
        /// leaves none selected. Outside custom mode, the toggled timeline's day becomes
        /// calendar.Date.
        /// </summary>
        private void SelectTimeline(int index)
        {
            foreach (TimelineDayView dayView in CustomMode ? CustomItems : DayViews)
            {
                if (dayView.Index == index)
                {
                    dayView.IsSelected = !dayView.IsSelected;
                    if (!CustomMode && dayView.CalendarDay != null)
                        calendar.Date = dayView.CalendarDay.Date;
                }
                else
                    dayView.IsSelected = false;
            }
            Invalidate();
        }
        private TimelineDayView GetTimelineAt(int x, int y)
        {
            foreach (TimelineDayView dayView in CustomMode ? CustomItems : DayViews)
            {
                if (dayView.Bounds.Contains(x, y))
                    return dayView;
            }
            return null;
        }
        public override void Render(Graphics graphics, Rectangle clipRectangle)
        {
            if (!HasToBePainted(clipRectangle))
                return;

            // The hour labels are drawn before the timelines.
            DrawHoursRow(graphics);

            IEnumerable<TimelineDayView> enumerable = CustomMode ? CustomItems : dayViews;
            {
                foreach (TimelineDayView dayView in enumerable)
                    dayView.Render(graphics, clipRectangle);
            }
        }
        private void DrawHoursRow(Graphics graphics)
        {
            int hour = visibleStartHour;
            int top = Bounds.Top + Padding.Top;
            // One label per hour boundary, visibleHours + 1 in all, each centred on its x by half
            // its measured width. Start 8 with 10 visible hours gives labels 8 to 18.
            for (int addition = 0; addition <= visibleHours; addition++)
            {
                float x = timelinesLeft + addition * HoursWidth;
                string text = hour.ToString();
                float actualX = x - (graphics.MeasureString(text, Styles.HoursFont).Width / 2);
                graphics.DrawString(text, Styles.HoursFont,  SolidBrushes.GetBrush(Styles.HoursColor), (int)actualX, top);

                // After 24 the labels wrap to 1.
                hour = hour < 24 ? hour + 1 : 1;
            }
        }
    }
}
