/*
 * Holds one entry drawn inside a calendar day: its time span, text, colors, optional image, row
 * slot, owning day and a free tag for caller data. It is a struct, so each assignment or
 * collection read copies it, and property changes made on a copy never reach the stored item.
 */
#region Using Directives

using System;
using System.Drawing;

#endregion

namespace Sellario.WinForms
{
    /// <summary>
    /// Represents an item shown in a calendar day
    /// </summary>
   
    public struct CalendarDayItem
    {
        #region Fields
        private CalendarDay calendarDay;
        private Image image;
        private string description;
        private DateTime start;
        private Color backColor;
        private Color foreColor;
        private DateTime end;
        private int row;
        private object tag;
        #endregion

        #region Constructors
        /// <summary>
        /// A struct constructor must set every field. An item made this way gets black text, an
        /// empty back color and row 0, whereas default(CalendarDayItem) leaves ForeColor as
        /// Color.Empty as well.
        /// </summary>
        public CalendarDayItem(DateTime start, DateTime end, string description)
        {
            row = 0;
            this.start = start;
            this.end = end;
            this.description = description;
            foreColor = Color.Black;
            backColor = Color.Empty;
            image = null;
            calendarDay = null;
            tag = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Tag is not read here; it carries whatever object the caller attaches.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        public DateTime End
        {
            get { return end; }
            set { end = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public DateTime Start
        {
            get { return start; }
            set { start = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public CalendarDay CalendarDay
        {
            get { return calendarDay; }
            set { calendarDay = value; }
        }
        #endregion
    }
}
