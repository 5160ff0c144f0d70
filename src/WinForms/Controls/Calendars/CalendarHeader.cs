/*
 * Paints the strip above a Calendar and turns clicks on it into date navigation. Render fills a
 * themed gradient, writes calendar.Date in a format chosen by ViewType and, when
 * HeaderStyles.DrawArrows is set, adds a left and a right triangle. Drawing and hit-testing both
 * take the triangles' rectangles from GetLeftArrowBounds and GetRightArrowBounds, so the clickable
 * area matches what is painted. A mouse down on an arrow moves calendar.Date back or forward by a
 * week, a month or a year. Moving over an arrow switches the calendar's cursor to a hand.
 */
namespace Sellario.WinForms.Controls.Calendars
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Sellario.WinForms;
    #endregion

    public sealed class CalendarHeader : BaseControl
    {
        private Calendar calendar;
        private StringFormat stringFormat;

        #region public - StringFormat StringFormat
        /// <summary>
        /// Created on first use and cached. It centres text horizontally only, because
        /// DrawHeaderText does the vertical centring itself by offsetting the text rectangle.
        /// </summary>
        public StringFormat StringFormat
        {
            get
            {
                if (stringFormat == null)
                {
                    stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
              }
                return stringFormat;
            }
        }
        #endregion
        
        public CalendarHeader(Calendar calendar)
        {
            this.calendar = calendar;
        }
        public Calendar Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }
        /// <summary>
        /// The header consumes no keys.
        /// </summary>
        public override bool OnKeyDown(Keys keyData)
        {
            return false;
        }
        /// <summary>
        /// True whenever the press lands on a drawn arrow, even for a view type whose arrow click
        /// leaves the date unchanged.
        /// </summary>
        public override bool OnMouseDown(MouseEventArgs e)
        {
            return CheckArrowsClick(e.X, e.Y);
        }
        public override bool OnMouseMove(MouseEventArgs e)
        {
            // The cursor is set on the owning calendar control. It goes back to the default
            // whenever the pointer is off the arrows or the arrows are hidden.
            calendar.Cursor = IsMouseOverArrows(e.X, e.Y) ? Cursors.Hand : Cursors.Default;
            return false;
        }
        public override void Render(Graphics graphics, Rectangle clipRectangle)
        {
            // The background goes first so that the text and arrows paint over it.
            DrawBackground(graphics);
            DrawHeaderText(graphics);
            if (calendar.Styles.HeaderStyles.DrawArrows)
                DrawArrows(graphics);
        }
        private void DrawBackground(Graphics graphics)
        {
            // A gradient brush cannot be built over a zero-width or zero-height rectangle, so an
            // empty header skips the fill.
            if (Height > 0 && Width > 0)
            {
                Color backColor = calendar.Styles.HeaderStyles.HeaderBackColor;
                using (LinearGradientBrush headerBrush = new LinearGradientBrush(Bounds, backColor, backColor, LinearGradientMode.Vertical))
                {
                    // Both brush colours are the same. The theme's blend, derived from the back
                    // colour, supplies the actual vertical shading.
                    headerBrush.InterpolationColors = calendar.ThemeRenderer.GetHeaderBlend(backColor);
                    graphics.FillRectangle(headerBrush, Bounds);
                }
            }
        }
        private void DrawHeaderText(Graphics graphics)
        {
            string dayText = StringUtil.FirstToUpper(calendar.Date.ToString(GetDateFormat()));
            Font font = calendar.Styles.HeaderStyles.HeaderFont;
            Brush textBrush = SolidBrushes.GetBrush(calendar.Styles.HeaderStyles.HeaderForeColor);
            // Vertical centring: Bounds.Height 30 and font.Height 14 give getTop 8, so the text
            // rectangle starts 8 px down and is 22 px tall.
            int getTop = (Bounds.Height - font.Height) / 2;
            Rectangle textRectangle = new Rectangle(Bounds.Left, Bounds.Top + getTop, Bounds.Width, Bounds.Height - getTop);
            graphics.DrawString(dayText, font, textBrush, textRectangle, StringFormat);
        }
        private void DrawArrows(Graphics graphics)
        {
            Brush arrowBrush = SolidBrushes.GetBrush(calendar.Styles.HeaderStyles.HeaderForeColor);
            Rectangle leftArrowBounds = GetLeftArrowBounds();
            // The left arrow points left. Its tip is at mid-height on the rectangle's left edge,
            // and its base runs down the right edge.
            Point[] leftArrowCoords = new Point[] 
            {
                new Point(leftArrowBounds.X, leftArrowBounds.Y + leftArrowBounds.Height / 2),
                new Point(leftArrowBounds.Right, leftArrowBounds.Y),
                new Point(leftArrowBounds.Right, leftArrowBounds.Bottom)
            };
            graphics.FillPolygon(arrowBrush, leftArrowCoords);

            Rectangle rightArrowBounds = GetRightArrowBounds();
            // Mirror image of the left arrow: the tip is on the right edge and the base on the
            // left edge.
            Point[] rightArrowCoords = new Point[] 
            {
                new Point(rightArrowBounds.Right, rightArrowBounds.Y + rightArrowBounds.Height / 2),
                new Point(rightArrowBounds.X, rightArrowBounds.Y),
                new Point(rightArrowBounds.X, rightArrowBounds.Bottom)
            };
            graphics.FillPolygon(arrowBrush, rightArrowCoords);
        }
        private Rectangle GetLeftArrowBounds()
        {
            int arrowHeight = calendar.Styles.HeaderStyles.NavigationArrowsHeight;
            int arrowLeftMargin = calendar.Styles.HeaderStyles.NavigationArrowsHorizontalMargin;
            // Centres the arrow vertically: Bounds.Y 0, height 30 and arrow height 10 give a top
            // of 10.
            int arrowTop = this.Bounds.Y + (this.Bounds.Height - arrowHeight) / 2;
            int arrowWidth = calendar.Styles.HeaderStyles.NavigationArrowsWidth;
            // The left arrow's X is the horizontal margin itself, counted from x = 0.
            return new Rectangle(arrowLeftMargin, arrowTop, arrowWidth, arrowHeight);
        }
        private Rectangle GetRightArrowBounds()
        {
            int arrowHeight = calendar.Styles.HeaderStyles.NavigationArrowsHeight;
            int arrowLeftMargin = calendar.Styles.HeaderStyles.NavigationArrowsHorizontalMargin;
            int arrowTop = this.Bounds.Y + (this.Bounds.Height - arrowHeight) / 2;
            int arrowWidth = calendar.Styles.HeaderStyles.NavigationArrowsWidth;
            // Puts the arrow's right edge one margin in from the width: width 200, margin 5 and
            // arrow width 8 put X at 187, ending at 195.
            int arrowRight = this.Bounds.Width - arrowLeftMargin - arrowWidth;
            return new Rectangle(arrowRight, arrowTop, arrowWidth, arrowHeight);
        }
        private bool IsMouseOverArrows(int mouseX, int mouseY)
        {
            // Hidden arrows have no hover area.
            if (!calendar.Styles.HeaderStyles.DrawArrows)
                return false;

            Rectangle leftArrowBounds = GetLeftArrowBounds();
            if (leftArrowBounds.Contains(mouseX, mouseY))
                return true;

            Rectangle rightArrowBounds = GetRightArrowBounds();
            if (rightArrowBounds.Contains(mouseX, mouseY))
                return true;

            return false;
        }
        private bool CheckArrowsClick(int mouseX, int mouseY)
        {
            if (!calendar.Styles.HeaderStyles.DrawArrows)
                return false;

            // The left arrow is tested first, so a point inside both rectangles only ever steps
            // back.
            Rectangle leftArrowBounds = GetLeftArrowBounds();
            if (leftArrowBounds.Contains(mouseX, mouseY))
            {   
                OnLeftArrowClick();
                return true;
            }
            Rectangle rightArrowBounds = GetRightArrowBounds();
            if (rightArrowBounds.Contains(mouseX, mouseY))
            {   
                OnRightArrowClick();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks the header date pattern. Week timelines and any unlisted view type get the full
        /// weekday and date, the month views get month and year, and Year gets the year alone.
        /// </summary>
        private string GetDateFormat()
        {
            switch (calendar.ViewType)
            {
                case CalendarViewType.WeekTimeline:
                    return "dddd, d MMMM yyyy";
                case CalendarViewType.MonthTimeline:
                case CalendarViewType.MonthSmall:
                case CalendarViewType.Month:
                    return "MMMM yyyy";
                case CalendarViewType.Year:
                    return "yyyy";
                default:
                    return "dddd, d MMMM yyyy";
            }
        }
        /// <summary>
        /// Steps back by the unit the header text shows. View types not listed leave calendar.Date
        /// untouched.
        /// </summary>
        private void OnLeftArrowClick()
        {   
            switch (calendar.ViewType)
            {
                case CalendarViewType.WeekTimeline:
                    calendar.Date = calendar.Date.AddWeeks(-1);
                    break;
                case CalendarViewType.MonthTimeline:
                case CalendarViewType.MonthSmall:
                case CalendarViewType.Month:
                    calendar.Date = calendar.Date.AddMonths(-1);
                    break;
                case CalendarViewType.Year:
                    calendar.Date = calendar.Date.AddYears(-1);
                    break;
            }
        }
        private void OnRightArrowClick()
        {   
            // Same steps as the left arrow, but forward.
            switch (calendar.ViewType)
            {
                case CalendarViewType.WeekTimeline:
                    calendar.Date = calendar.Date.AddWeeks(1);
                    break;
                case CalendarViewType.MonthTimeline:
                case CalendarViewType.MonthSmall:
                case CalendarViewType.Month:
                    calendar.Date = calendar.Date.AddMonths(1);
                    break;
                case CalendarViewType.Year:
                    calendar.Date = calendar.Date.AddYears(1);
                    break;
            }
        }
    }
}
