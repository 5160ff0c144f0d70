/*
 * Groups the colors, fonts, sizes and padding used to draw a month view, together with the
 * calendar they belong to. Every value gets a default at construction. Each property only reads or
 * replaces its field, with no checks and no notice to the calendar, so a change shows only when
 * the drawing code next reads it.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Sellario.WinForms
{
    /// <summary>
    /// Summary description for MonthViewStyles.
    /// </summary>
   
    public sealed class MonthViewStyles
    {
        #region Fields
        /// <summary>
        /// Set by the constructor; the property can later point the styles at another calendar.
        /// </summary>
        private Calendar calendar;
        private Color weekDaysForeColor = Color.FromArgb(38, 100, 181);
        /// <summary>
        /// Each instance creates its own five Font objects here; a font assigned through a property
        /// replaces the default without disposing it.
        /// </summary>
        private Font weekDaysFont = new Font("Arial", 8, FontStyle.Regular);
        /// <summary>
        /// Padding arguments run left, top, right, bottom, so the default leaves 5 pixels at the
        /// top and 10 on the right.
        /// </summary>
        private Padding padding = new Padding(0, 5, 10, 0);
        private int daysHeaderHeight = 19;
        private Color linesColor = Color.Gray;
        private Color daysHeaderBackgroundColor = Color.LightSteelBlue;
        private Color backColor = Color.Transparent;
        private Color numberColor = Color.Black;
        private Color itemsColor = Color.Black;
        private Font dayNumberFont = new Font("Arial", 9, FontStyle.Bold);
        private Font dayItemsFont = new Font("Arial", 8, FontStyle.Regular);
        private Font monthFont = new Font("Arial", 8, FontStyle.Bold);
        /// <summary>
        /// False by default, since bool fields start false.
        /// </summary>
        private bool drawBorder;
        private int headerHeight = 12;
        /// <summary>
        /// Same face and size as the default DayNumberFont, but regular instead of bold.
        /// </summary>
        private Font smallModeDayNumberFont = new Font("Arial", 9, FontStyle.Regular);
        #endregion

        #region Constructors
        public MonthViewStyles(Calendar calendar)
        {
            this.calendar = calendar;
        }
        #endregion

        #region Properties

        public Font SmallModeDayNumberFont
        {
            get { return smallModeDayNumberFont; }
            set { smallModeDayNumberFont = value; }
        }

        /// <summary>
        /// Defaults to 12 and is separate from DaysHeaderHeight, which defaults to 19.
        /// </summary>
        public int HeaderHeight
        {
            get { return headerHeight; }
            set { headerHeight = value; }
        }

        public Calendar Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }

        public Font MonthFont
        {
            get { return monthFont; }
            set { monthFont = value; }
        }

        public bool DrawBorder
        {
            get { return drawBorder; }
            set { drawBorder = value; }
        }

        public Font DayItemsFont
        {
            get { return dayItemsFont; }
            set { dayItemsFont = value; }
        }

        public Font DayNumberFont
        {
            get { return dayNumberFont; }
            set { dayNumberFont = value; }
        }

        public Color ItemsColor
        {
            get { return itemsColor; }
            set { itemsColor = value; }
        }

        public Color NumberColor
        {
            get { return numberColor; }
            set { numberColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color DaysHeaderBackgroundColor
        {
            get { return daysHeaderBackgroundColor; }
            set { daysHeaderBackgroundColor = value; }
        }

        public Color LinesColor
        {
            get { return linesColor; }
            set { linesColor = value; }
        }

        public int DaysHeaderHeight
        {
            get { return daysHeaderHeight; }
            set { daysHeaderHeight = value; }
        }

        public Font WeekDaysFont
        {
            get { return weekDaysFont; }
            set { weekDaysFont = value; }
        }

        public Color WeekDaysForeColor
        {
            get { return weekDaysForeColor; }
            set { weekDaysForeColor = value; }
        }

        /// <summary>
        /// Padding is a struct, so the getter hands out a copy; to change one side, assign a whole
        /// new Padding back.
        /// </summary>
        public Padding Padding
        {
            get { return padding; }
            set { padding = value; }
        }
        #endregion
    }
}
