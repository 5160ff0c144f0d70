/*
 * Draws a one-year timeline chart: a header row of month names above a grid with a vertical line
 * at each month start and each Monday, and one horizontal band per YearTimeline under the header.
 * Day width, timeline width and days in the year are cached, with -1 meaning stale. The Date
 * setter and UpdateLayout clear these caches, and resizes, padding changes and ResumeLayout all
 * run UpdateLayout. UpdateTimelineBounds stacks the bands and grows MinimumSize when they no
 * longer fit. A suspend counter blocks both layout methods until every SuspendLayout has a
 * matching ResumeLayout.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sellario.Drawing;
using Sellario.Drawing.Themes;

#endregion

namespace Sellario.WinForms
{
    /// <summary>
    /// Summary description for YearTimeLineView.
    /// </summary>
   
    public sealed class YearTimeLineView : Control, ISupportSuspendLayout
    {
        #region Constants
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Extra pixels kept below the last band when UpdateTimelineBounds works out desiredHeight.
        /// </summary>
        private const int desiredHeightMargin = 50;
        #endregion

        #region Fields
        private int suspendLayoutCalls;
        private int descriptionColumnWidth = 100;
        private ThemeRenderer themeRenderer;
        /// <summary>
        /// -1 marks totalDays, dayWidth and timelinesWidth as not yet computed; their properties
        /// fill them on first read.
        /// </summary>
        private int totalDays = -1;
        private DateTime date;
        private Color monthVerticalLineColor;
        private Color weekVerticalLineColor;
        private float dayWidth = -1;
        private int descriptionRowHeight = 50;
        private Font _monthsFont;
        private bool drawBackground = true;
        private Color gradientBackColor = Color.LightSteelBlue;
        private List<YearTimeline> _items;
        private int timelineHeight = 20;
        private int timelinesWidth = -1;
        private StringFormat _monthsStringFormat;
        private StringFormat _descriptionStringFormat;
        /// <summary>
        /// Partly transparent shade laid over every other band.
        /// </summary>
        private Color alternatingBackColor = Color.FromArgb(150, 232, 242, 254);
        private int desiredHeight;
        #endregion

        #region References

        /// <summary>
        /// Adds to Items and refreshes the desired height and band rectangles; adding to Items
        /// directly skips both until the next layout update.
        /// </summary>
        public void AddTimeLine(YearTimeline timeline)
        {
            Items.Add(timeline);
            UpdateDesiredHeight();
            UpdateTimelineBounds();
        }

        public void RemoveItem(YearTimeline timeline)
        {
            Items.Remove(timeline);
            UpdateDesiredHeight();
            UpdateTimelineBounds();
        }

        /// <summary>
        /// Rough estimate: with the defaults and three timelines, 50 + 3 × 19 = 107. Unless layout
        /// is suspended, UpdateTimelineBounds overwrites it right after.
        /// </summary>
        private void UpdateDesiredHeight()
        {
            desiredHeight = descriptionRowHeight + (Timelines.Count * (timelineHeight - 1));
        }

        #endregion

        #region Contructors

        public YearTimeLineView() : this(Theme.Aqua)
        {
        }

        public YearTimeLineView(Theme theme)
        {
            Init(theme);
        }

        #endregion

        #region Properties

        /// <summary>
        /// A value set here lasts only until the next UpdateTimelineBounds run recomputes it.
        /// </summary>
        public int DesiredHeight
        {
            get { return desiredHeight; }
            set { desiredHeight = value; }
        }

        public Font MonthsFont
        {
            get
            {
                if(_monthsFont == null)
                    _monthsFont = new Font("Tahoma", 9);
                return _monthsFont;
            }
            set { _monthsFont = value; }
        }

        public Color MonthVerticalLineColor
        {
            get { return monthVerticalLineColor; }
            set { monthVerticalLineColor = value; }
        }

        public Color WeekVerticalLineColor
        {
            get { return weekVerticalLineColor; }
            set { weekVerticalLineColor = value; }
        }

        public int DescriptionRowHeight
        {
            get { return descriptionRowHeight; }
            set { descriptionRowHeight = value; }
        }

        /// <summary>
        /// Pixels per day: the width left after the description column and horizontal padding,
        /// split over the year's days. At Width 300 with the defaults, (300 - 100 - 10) / 365 ≈
        /// 0.52.
        /// </summary>
        internal float DayWidth
        {
            get
            {
                if (dayWidth  == -1)
                    dayWidth = (float) (Width - descriptionColumnWidth - Padding.Horizontal) / TotalDays;
                return dayWidth;
            }
        }

        private int TimelinesWidth
        {
            get
            {
                if (timelinesWidth == -1)
                    timelinesWidth = Width - descriptionColumnWidth - Padding.Horizontal;
                return timelinesWidth;
            }
        }

        /// <summary>
        /// Taken from DateUtil.Calendar for the year of Date, so a leap year gives 366 and each day
        /// gets slightly narrower.
        /// </summary>
        public int TotalDays
        {
            get
            {
                if (totalDays == -1)
                    totalDays = DateUtil.Calendar.GetDaysInYear(date.Year);
                return totalDays;
            }
        }

        public DateTime Date
        {
            get { return date; }
            // Clears the day count and day width so both follow the new year; timelinesWidth does
            // not depend on the date and is kept.
            set
            {
                date = value;
                totalDays = -1;
                dayWidth = -1;
                Reset();
            }
        }

        public void Reset()
        {
        }

        /// <summary>
        /// Changing it does not clear the cached DayWidth or TimelinesWidth or move the bands;
        /// those catch up only at the next UpdateLayout.
        /// </summary>
        public int DescriptionColumnWidth
        {
            get { return descriptionColumnWidth; }
            set { descriptionColumnWidth = value; }
        }

        public Color GradientBackColor
        {
            get { return gradientBackColor; }
            set { gradientBackColor = value; }
        }
    
        public bool DrawBackground
        {
            get { return drawBackground; }
            set { drawBackground = value; }
        }

        public ThemeRenderer ThemeRenderer
        {
            get { return themeRenderer; }
            set { themeRenderer = value; }
        }

        public bool IsLayoutSuspended
        {
            get { return suspendLayoutCalls > 0; }
        }

        /// <summary>
        /// As with DescriptionRowHeight, setting it leaves existing bands where they are until the
        /// next bounds update.
        /// </summary>
        public int TimelineHeight
        {
            get { return timelineHeight; }
            set { timelineHeight = value; }
        }

        public ReadOnlyCollection<YearTimeline> Timelines
        {
            get { return Items.AsReadOnly(); }
        }


        public List<YearTimeline> Items
        {
            get
            {
                if(_items == null)
                    _items = new List<YearTimeline>();
                return _items;
            }
        }

        public Color AlternatingBackColor
        {
            get { return alternatingBackColor; }
            set { alternatingBackColor = value; }
        }

        /// <summary>
        /// Right-aligned, vertically centered text, limited to whole lines and trimmed by
        /// character.
        /// </summary>
        internal StringFormat DescriptionStringFormat
        {
            get
            {
                if (_descriptionStringFormat == null)
                {
                    _descriptionStringFormat = new StringFormat();
                    _descriptionStringFormat.Alignment = StringAlignment.Far;
                    _descriptionStringFormat.LineAlignment = StringAlignment.Center;
                    _descriptionStringFormat.Trimming = StringTrimming.Character;
                    _descriptionStringFormat.FormatFlags = StringFormatFlags.LineLimit;
                }
                return _descriptionStringFormat;
            }
        }

        private StringFormat MonthsStringFormat
        {
            get
            {
                if (_monthsStringFormat == null)
                {
                    _monthsStringFormat = new StringFormat();
                    _monthsStringFormat.Alignment = StringAlignment.Center;
                    _monthsStringFormat.LineAlignment = StringAlignment.Far;
                }
                return _monthsStringFormat;
            }
        }


        #endregion

        #region Event Handlers

        private void _timelines_Changed(object sender, System.EventArgs e)
        {
            UpdateTimelineBounds();
        }

        #endregion

        #region Overridden methods

        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, e.ClipRectangle);
        }

        public Image GetBitmap(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            return bitmap;
        }

        /// <summary>
        /// The drawing order sets the stacking: background, band shading, grid lines, month names,
        /// then each timeline on top. The method is public, so the same drawing can target any
        /// Graphics.
        /// </summary>
        public void Render(Graphics graphics, Rectangle clipRectangle)
        {
            if (DrawBackground)
                DrawBackGround(graphics, clipRectangle);

            DrawAlternatingColors(graphics);
            DrawLines(graphics, clipRectangle);
            DrawMonths(graphics, clipRectangle);

            foreach (YearTimeline timeline in Timelines)
            {
                timeline.Render(graphics, clipRectangle);
            }
        }

        private void DrawAlternatingColors(Graphics graphics)
        {
            foreach (YearTimeline line in Timelines)
            {
                // Items.IndexOf gives the band's position, so the shading follows list order; each
                // lookup scans the list.
                if (!Numeric.IsEven(Items.IndexOf(line)))
                    graphics.FillRectangle(SolidBrushes.GetBrush(AlternatingBackColor), line.Bounds);
            }
        }

        private float GetMonthWidth(int month)
        {
            int year = date.Year;
            int days = DateUtil.GetDaysInMonth(year, month);
            return days * DayWidth;
        }

        /// <summary>
        /// x stays a float and advances by each month's exact width, so rounding in the int
        /// rectangle cast does not build up across the twelve months. At 0.52 per day, January is
        /// about 16.1 pixels wide.
        /// </summary>
        private void DrawMonths(Graphics graphics, Rectangle clipRectangle)
        {
            float x = descriptionColumnWidth + Padding.Left;
            int y = descriptionRowHeight;

            for (int i = 1; i <= 12; i++)
            {
                float width = GetMonthWidth(i);
                Rectangle area = new Rectangle((int) x, 0, (int) width, y);
                string text = StringUtil.FirstToUpper(DateUtil.GetAbbreviatedMonthName(i));
                graphics.DrawString(text, MonthsFont, SolidBrushes.GetBrush(monthVerticalLineColor), area, MonthsStringFormat);
                x += width;
            }
        }

        private void DrawLines(Graphics graphics, Rectangle clipRectangle)
        {
            // Draw the lines
            int year = date.Year;
            float x = descriptionColumnWidth + Padding.Left;
            float y = descriptionRowHeight;
            int height = Height - Padding.Bottom;

            // Walks every day of the year and moves x by one day width at each step; a day 1 gets
            // the month line even when it falls on a Monday.
            for (int m = 1; m <= 12; m++)
            {
                int days = DateUtil.GetDaysInMonth(year, m);

                for (int d = 1; d <= days; d++)
                {
                    DateTime day = new DateTime(year, m, d);

                    if (day.Day == 1)
                        graphics.DrawLine(DrawingPens.GetPen(monthVerticalLineColor), x, y, x, height);
                    else if (day.DayOfWeek == DayOfWeek.Monday)
                        graphics.DrawLine(DrawingPens.GetPen(weekVerticalLineColor), x, y, x, height);

                    x += DayWidth;
                }
            }

            // Frame around the grid area, from the bottom of the header down to Height minus the
            // bottom padding.
            graphics.DrawRectangle(
                DrawingPens.GetPen(monthVerticalLineColor),
                descriptionColumnWidth + Padding.Left,
                descriptionRowHeight,
                Width - descriptionColumnWidth - Padding.Horizontal,
                Height - descriptionRowHeight - Padding.Bottom);
        }

            private void DrawBackGround(Graphics graphics, Rectangle clipRectangle)
        {
            // Skips the fill when the area to repaint lies outside the control.
            if (!ClientRectangle.IntersectsWith(clipRectangle))
                return;

            Rectangle rect = new Rectangle(0, 0, Width, Height);
            // Vertical gradient from the control's BackColor at the top to GradientBackColor at
            // the bottom.
            using (LinearGradientBrush lgBrush = new LinearGradientBrush(rect, this.BackColor, GradientBackColor, LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(lgBrush, rect);
            }
        }

        /// <summary>
        /// Layout is redone before the base raises PaddingChanged, so handlers see the updated band
        /// rectangles.
        /// </summary>
        protected override void OnPaddingChanged(EventArgs e)
        {
            UpdateLayout();
            base.OnPaddingChanged(e);
        }

        protected override void  OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }    
        #endregion

        #region ISupportSuspendLayout Members

        /// <summary>
        /// These methods hide Control's methods rather than override them: calls through a
        /// Control-typed reference reach only the base version and leave the counter alone.
        /// </summary>
        public void SuspendLayout()
        {
            base.SuspendLayout();
            suspendLayoutCalls ++;
        }

        public void ResumeLayout()
        {
            base.ResumeLayout();
            // After two nested suspends, the first resume leaves 1 and UpdateLayout returns at
            // once; only the resume that brings the counter to 0 refreshes the layout.
            suspendLayoutCalls = suspendLayoutCalls < 0 ? 0 : suspendLayoutCalls - 1;
            UpdateLayout();
        }
        #endregion

        #region Control initialization
        private void Init(Theme theme)
        {
            // Double-buffered user painting that repaints fully on every resize, since the day
            // width and all lines depend on the control's width.
            SetStyle(ControlStyles.OptimizedDoubleBuffer,true); 
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.UserMouse, true);

            // Left, top, right, bottom: keeps 10 pixels at the right and bottom of the grid.
            Padding = new Padding(0, 0, 10, 10);
            
            monthVerticalLineColor = Color.Gray;
            weekVerticalLineColor = ColorUtil.ModifyBrightness(monthVerticalLineColor, 1.5);
            themeRenderer = new ThemeRenderer(theme);

            // Size changes inside the suspend skip layout work; ResumeLayout then runs
            // UpdateLayout once for the final size.
            SuspendLayout();
            MinimumSize = new Size(130, 30);
            Width = 300;
            Height = 200;
            ResumeLayout();
        }
        #endregion

        #region Update Layout Area Stuff
        private void UpdateLayout()
        {
            if(IsLayoutSuspended)
                return;

            // Clears the width caches so DayWidth and TimelinesWidth are recomputed from the
            // current size on their next read.
            dayWidth = -1;
            timelinesWidth = -1;
            UpdateTimelineBounds();
        }

        private void UpdateTimelineBounds()
        {

            if(IsLayoutSuspended)
                return;

            int y = descriptionRowHeight;
            foreach (YearTimeline timeline in Timelines)
            {
                // Each band starts one pixel right of and below its cell edge and is one pixel
                // smaller, so it sits inside the grid lines. With the defaults the first band
                // starts at y 51 and the second at 71.
                timeline.Bounds = new Rectangle(
                    descriptionColumnWidth + Padding.Left + 1,
                    y + 1 ,
                    TimelinesWidth - 1,
                    timelineHeight - 1);
                y += timelineHeight;
            } // foreach

            // With three bands y ends at 50 + 3 × 20 = 110, giving 160. If that exceeds Height,
            // raising MinimumSize makes the control grow and the resize runs this method again,
            // which now fits and stops. MinimumSize is never lowered here.
            desiredHeight = y + desiredHeightMargin;
            if(desiredHeight > Height)
                MinimumSize = new Size(MinimumSize.Width, desiredHeight);
        }

        #endregion
    }
}
