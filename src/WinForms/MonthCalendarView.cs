/*
 * Lays out and paints one month as a grid of MonthDayView cells, seven columns wide and five or
 * six rows tall, and turns clicks into day selection. CreateDayViews builds one cell per date of
 * Period. UpdateLayout then places each cell by its weekday column and week row, below a header
 * whose height depends on the view mode. Period follows calendar.Date, except in Year mode, where
 * MonthIndex picks a month of calendar.Date's year; changing MonthIndex or the period rebuilds the
 * cells. Render draws the border, the mode's header parts and then every cell. OnMouseDown offers
 * a click to the cell first; otherwise it updates the selection, raises the calendar's click
 * events and moves calendar.Date.
 */
namespace Sellario.WinForms
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.ObjectModel;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms.VisualStyles;
    #endregion

    public sealed class MonthCalendarView : CalendarView
    {
        /// <summary>
        /// Anchor of a Shift-click range. It is cleared whenever the cells are rebuilt, because it
        /// would otherwise point at a discarded cell.
        /// </summary>
        private MonthDayView lastSelected;
        /// <summary>
        /// One cell per date of Period, in date order, so index i holds the period's (i+1)th day.
        /// </summary>
        private MonthDayView[] dayViews;
        private Calendar calendar;
        private MonthViewStyles styles;
        private bool forceSixRows;
        private StringFormat weekDaysStringFormat;
        private StringFormat monthStringFormat;
        private MonthCalendarViewMode monthCalendarViewMode;
        private int monthIndex;

        #region public - MonthIndex
        public int MonthIndex
        {
            get { return monthIndex; }
            set
            {
                monthIndex = value;
                // Only Year mode derives Period from monthIndex, so only there does a new index
                // need new cells.
                if (monthCalendarViewMode == MonthCalendarViewMode.Year)
                    CreateDayViews();
            }
        }
        #endregion
        
        public override CalendarDay GetDayAt(Point location)
        {
            foreach (MonthDayView dayView in dayViews)
            {
                if (dayView.Bounds.Contains(location))
                    return dayView.CalendarDay;
            }
            return null;
        }
        public override object GetDayViewAt(Point location)
        {
            foreach (MonthDayView dayView in dayViews)
            {
                if (dayView.Bounds.Contains(location))
                    return dayView;
            }
            return null;
        }
        public override ReadOnlyCollection<CalendarDay> SelectedDays
        {
            get
            {
                // Built fresh on each read from the current cells' IsSelected flags.
                List<CalendarDay> days = new List<CalendarDay>();
                foreach (MonthDayView dayView in dayViews)
                {
                    if (dayView.CalendarDay.IsSelected)
                    {
                        days.Add(dayView.CalendarDay);
                    }
                }
                return days.AsReadOnly();
            }
        }
        #region public - MonthCalendarViewMode MonthCalendarViewMode
        public MonthCalendarViewMode MonthCalendarViewMode
        {
            get { return monthCalendarViewMode; }
            set { monthCalendarViewMode = value; }
        }
        #endregion
        public StringFormat MonthStringFormat
        {
            get
            {
                if (monthStringFormat == null)
                {
                    monthStringFormat = new StringFormat();
                    monthStringFormat.Alignment = StringAlignment.Center;
                    // The month name sits at the top of its rectangle.
                    monthStringFormat.LineAlignment = StringAlignment.Near;
                }
                return monthStringFormat;
            }
        }
        public StringFormat WeekDaysStringFormat
		{
			get
			{
				if (weekDaysStringFormat == null)
				{
					weekDaysStringFormat = new StringFormat();
					weekDaysStringFormat.Alignment = StringAlignment.Center;
					// Weekday names sit on the bottom edge of their rectangle.
					weekDaysStringFormat.LineAlignment = StringAlignment.Far;
				}
				return weekDaysStringFormat;
			}
		}

        public bool ForceSixRows
        {
            get { return forceSixRows; }
            set { forceSixRows = value; }
        }
        public MonthViewStyles Styles
        {
            get { return styles; }
            set { styles = value; }
        }
        public MonthCalendarView(Calendar calendar)
        {
            ParentContainer = calendar;
            // styles is created before Padding is copied from it and before CreateDayViews runs,
            // because the layout reads HeaderHeight from styles.
            styles = new MonthViewStyles(calendar);
            this.calendar = calendar;
            this.Padding = Styles.Padding;
            CreateDayViews();
        }
        public override void Reset()
        {
            CreateDayViews();
        }
        public override DatePeriod Period
        {
            get 
            {
                switch (monthCalendarViewMode)
                {
                    case MonthCalendarViewMode.Year:
                        // monthIndex is zero-based: index 2 selects month 3 of the calendar's
                        // year.
                        Date date = new Date(1, monthIndex + 1, calendar.Date.Year);
                        return DateUtil.GetMonthDatePeriod(date);
                    default:
                        return DateUtil.GetMonthDatePeriod(calendar.Date);
                }
            }
        }
        public override void OnDayChanged(Date day)
        {
            MonthDayView dayView = GetDayView(day);
            if (dayView != null)
            {
                // Swaps in the updated CalendarDay for that date. A date outside the shown period
                // has no cell and is ignored.
                dayView.CalendarDay = calendar.Days[day];
            }
        }
        /// <summary>
        /// Linear scan that returns null when no cell shows the date.
        /// </summary>
        private MonthDayView GetDayView(Date day)
        {
            foreach (MonthDayView dayView in dayViews)
            {
                if (dayView.CalendarDay.Date == day)
                    return dayView;
            }
            return null;
        }
        public override void OnDateChanged()
        {
        }
        public override void OnPeriodChanged()
        {
            CreateDayViews();
            calendar.Invalidate();
        }
        private void CreateDayViews()
        {
            int index = 0;
            // The array is sized from Period.Days and filled from a second read of Period, so both
            // reads must yield the same period.
            dayViews = new MonthDayView[Period.Days];
            lastSelected = null;
            
            DatePeriod period = Period;
            foreach (Date date in period)
            {
                CreateDayView(date, index);
                index++;
            }
            // Positions the new cells at once so that hit-testing works before the next resize.
            this.UpdateLayout();
        }
        protected override void OnResized()
        {
            UpdateLayout();
        }

        private void CreateDayView(Date date, int index)
        {
            CalendarDay calendarDay = calendar.Days[date];
            MonthDayView dayView = new MonthDayView(this, calendarDay, index);
            dayViews[index] = dayView;
        }
        protected override void UpdateLayout()
        {
            if (IsLayoutSuspended)
                return;

            // dayHeight holds the cell width and width holds the cell height. x uses the first and
            // y the second.
            float dayHeight = DayCellWidth;
            float width = DayCellHeight;
            int top = DayCellsTop;
            foreach (MonthDayView dayView in dayViews)
			{
				int x = (int)(dayView.DayOfWeek * dayHeight);
				// Row of the cell: the first day's weekday column plus the day's offset, divided
				// by 7. With the first day in column 3, day 10 gives (3 + 9) / 7 = 1, which is the
				// second row.
				int weekNumber = ((dayViews[0].DayOfWeek + dayView.Day - 1) / 7);
				int y = (int)(weekNumber * width);
                Rectangle bounds = new Rectangle(Left + x + 1, top + y , (int)dayHeight, (int)width);
				dayView.Bounds = bounds;
			}
        }
        private int DayCellsTop
        {
            get { return Top + HeaderHeight; }
        }
        private int HeaderHeight
        {
            get
            {
                // Padding, the weekday strip and 2 px of spacing. Year mode adds one WeekDaysFont
                // line height on top.
                int HeaderHeight = styles.Padding.Top + Styles.DaysHeaderHeight + 2;
                if(monthCalendarViewMode == MonthCalendarViewMode.Year)
                    HeaderHeight += Styles.WeekDaysFont.Height;

                return HeaderHeight;
            }
        }
        #region public - MonthDayView[] DayViews { get }
        public MonthDayView[] DayViews
        {
            get { return dayViews; }
        }
        #endregion
        
        /// <summary>
        /// Gets the day cell width
        /// </summary>
        public float DayCellWidth
        {
            // Width / 7 is integer division, so the remainder is lost: a width of 300 gives cells
            // 42 wide and leaves 6 px unused.
            get { return Width / 7; }
        }

        /// <summary>
        /// Gets the current month start date
        /// </summary>
        public Date StartDate
        {
            get { return Period.Start; }
        }
        /// <summary>
        /// Gets the current month end date
        /// </summary>
        public Date EndDate
        {
            get { return Period.End; }
        }
        /// <summary>
        /// Gets the rows count
        /// </summary>
        public int Rows
        {
            get
            {
                if (forceSixRows)
                    return 6;
                else
                {
                    // Six rows are needed when the first day's column plus the month's length
                    // passes 35: a 31-day month starting in column 5 needs 36 slots. Otherwise 5
                    // rows are used, even for a 28-day month starting in column 0.
                    if (DateUtil.GetDayOfWeek(StartDate) + DateUtil.GetDaysInMonth(StartDate) > 35)
                        return 6;
                    else
                        return 5;
                }
            }
        }
        /// <summary>
        /// Gets the day cell height
        /// </summary>
        public float DayCellHeight
        {
            // The space below the header is shared evenly among Rows.
            get { return (Height - HeaderHeight) / Rows; }
        }
        /// <summary>
        /// Gets the Calendar
        /// </summary>
        public Calendar Calendar
        {
            get { return calendar; }
        }
        public override void Render(Graphics graphics, Rectangle clipRectangle)
        {
            // The whole view is skipped when it lies outside the clip rectangle.
            if (!HasToBePainted(clipRectangle))
                return;

            // Draw border
            if(Styles.DrawBorder)
                graphics.DrawRectangle(DrawingPens.GetPen(Styles.LinesColor), Bounds);

            // Draw header
            switch (monthCalendarViewMode)
            {
                // Month mode shows only the weekday names. Year adds the shaded strip and the
                // month name, and Small adds the shaded strip.
                case MonthCalendarViewMode.Month:
                    DrawWeekDays(graphics, clipRectangle);
                    break;
                case MonthCalendarViewMode.Year:
                    DrawWeekDaysHeader(graphics, clipRectangle);
                    DrawWeekDays(graphics, clipRectangle);
                    DrawMonthName(graphics, clipRectangle);
                    break;
                case MonthCalendarViewMode.Small:
                    DrawWeekDaysHeader(graphics, clipRectangle);
                    DrawWeekDays(graphics, clipRectangle);
                    break;
            }

            // Draw days views
            foreach (MonthDayView dayView in DayViews)
            {
                dayView.Render(graphics, clipRectangle);
            }

        }
        private void DrawWeekDaysHeader(Graphics graphics, Rectangle clipRectangle)
        {
            if (!HasToBePainted(clipRectangle))
                return;

            int headerHeight = Styles.HeaderHeight;
            // The shaded strip spans the full width with height Styles.HeaderHeight and has a
            // separator line along its bottom.
            Rectangle motherRectangle = new Rectangle(Left, Top, Width, headerHeight);
            // Skipped when empty, since the gradient brush needs a non-empty rectangle.
            if (motherRectangle.Height > 0 && motherRectangle.Width > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(motherRectangle, Styles.DaysHeaderBackgroundColor, Styles.DaysHeaderBackgroundColor, LinearGradientMode.Vertical))
                {
                    brush.InterpolationColors = calendar.ThemeRenderer.GetHeaderBlend(Styles.DaysHeaderBackgroundColor);
                    graphics.FillRectangle(brush, motherRectangle);
                }
                graphics.DrawLine(DrawingPens.GetPen(Styles.LinesColor), motherRectangle.Left, motherRectangle.Bottom, motherRectangle.Right, motherRectangle.Bottom);
            }
        }
        private void DrawMonthName(Graphics graphics, Rectangle clipRectangle)
        {
            if (!HasToBePainted(clipRectangle))
                return;

            Font font = Styles.MonthFont;
            Brush foreColorBrush = SolidBrushes.GetBrush(Styles.WeekDaysForeColor);
            int top = Top + styles.Padding.Top;
            int height = font.Height;
            Rectangle monthRectangle = new Rectangle(Left, top, Width, height);
            // Only the month name of the period's first day is shown, without the year.
            string dayText = StringUtil.FirstToUpper(Period.Start.ToString("MMMM"));
            graphics.DrawString(dayText, font, foreColorBrush, monthRectangle, MonthStringFormat);
        }
        private void DrawWeekDays(Graphics graphics, Rectangle clipRectangle)
        {
            if (!HasToBePainted(clipRectangle))
                return;

            Font font = Styles.WeekDaysFont;
            Brush foreColorBrush = SolidBrushes.GetBrush(Styles.WeekDaysForeColor);
            int headerHeight = Styles.HeaderHeight;
            int top = Top + styles.Padding.Top;
            // In Year mode the names move down by one Styles.HeaderHeight and are cut to their
            // first letter.
            if (monthCalendarViewMode == MonthCalendarViewMode.Year)
                top += Styles.HeaderHeight;

            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                int left = Left + (int)(dayOfWeek * DayCellWidth);
                Rectangle dayRectangle = new Rectangle(left, top, (int)DayCellWidth, headerHeight);
                string dayText = StringUtil.FirstToUpper(DateUtil.GetAbbreviatedDayOfWeekName(dayOfWeek));
                if (monthCalendarViewMode == MonthCalendarViewMode.Year)
                    dayText = dayText.Substring(0,1);
                graphics.DrawString(dayText, font, foreColorBrush, dayRectangle, WeekDaysStringFormat);
            }

            if (monthCalendarViewMode == MonthCalendarViewMode.Year)
            {
                // A separator 4 px below the names, inset 3 px from each side.
                int y = top + font.Height + 4;
                graphics.DrawLine(Pens.LightSlateGray, Left + 3, y, Right - 3, y);
            }
        }
        public override bool OnMouseMove(MouseEventArgs e)
        {
            return false;
        }
        public override bool OnMouseDown(MouseEventArgs e)
		{
			// Uses the private int overload below, which returns the cell itself.
			MonthDayView dayView = GetDayViewAt(e.X, e.Y);
			if (dayView != null)
			{
				// When the cell's OnMouseDown returns true, the day is only marked selected and
				// redrawn. The selection rules, click events and date change are skipped.
				if (dayView.OnMouseDown(e))
				{
					dayView.CalendarDay.IsSelected = true;
					calendar.Invalidate();
					return true;
				}

				SelectDay(dayView);
				// Clicks > 1 counts as a double click, which raises OnDayDoubleClick instead of
				// OnDayClick. Either way, calendar.Date moves to the day only after the event.
				if (e.Clicks > 1)
					this.Calendar.OnDayDoubleClick(dayView.CalendarDay);
				else
					this.Calendar.OnDayClick(dayView.CalendarDay);
				this.Calendar.Date = dayView.CalendarDay.Date;
				return true;
			}
			return false;
		}
        public override bool OnKeyDown(Keys keyData)
        {
            return false;
        }
        private void SelectDay(MonthDayView dayView)
        {
            // The comparison is exact, so Shift together with another modifier is not a range
            // click and falls through to the last branch.
            if (Control.ModifierKeys == Keys.Shift && lastSelected != null)
            {
                int difFrom;
                int difTo;
                // Selects a run of cells, using Day − 1 as a cell's array index. Anchor Day 5 then
                // Day 9 sets dayViews[5] to [8], and anchor 9 then Day 5 sets dayViews[4] to [8].
                // Range clicks only add, and nothing is deselected.
                if (lastSelected.Day > dayView.Day)
                {
                    difFrom = dayView.Day - 1;
                    difTo = lastSelected.Day;
                }
                else
                {
                    difFrom = lastSelected.Day;
                    difTo = dayView.Day;
                }
                for (int dif = difFrom; dif < difTo; dif++)
                {
                    dayViews[dif].CalendarDay.IsSelected = true;
                }
            }
            else if (Control.ModifierKeys == Keys.Control)
            {
                // Control toggles just this day and keeps the rest of the selection.
                dayView.CalendarDay.IsSelected = !dayView.CalendarDay.IsSelected;
            }
            else
            {
                // A plain click clears every other day. A right click always selects the clicked
                // day, while a left click toggles it.
                foreach (MonthDayView daySelectionView in dayViews)
                {
                    if (daySelectionView == dayView)
                    {
                        if (Control.MouseButtons == MouseButtons.Right)
                            daySelectionView.CalendarDay.IsSelected = true;
                        else
                        daySelectionView.CalendarDay.IsSelected = !daySelectionView.CalendarDay.IsSelected;
                    }
                    else
                    {
                        daySelectionView.CalendarDay.IsSelected = false;
                    }
                }
            }
            // Every click path, Control toggles included, sets the next Shift anchor.
            lastSelected = dayView;
            calendar.Invalidate();
        }
        private MonthDayView GetDayViewAt(int x, int y)
        {
            foreach (MonthDayView dayViewItem in DayViews)
            {
                if (dayViewItem.Bounds.Contains(x, y))
                    return dayViewItem;
            }
            return null;
        }
    }
}
