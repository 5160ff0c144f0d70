/*
 * Holds the appearance settings of a Calendar as plain get/set properties, with header settings in
 * a CalendarHeaderStyles and timeline settings in a TimelineStyles built for the same calendar.
 * Setters only store the value; none of them notifies the calendar.
 */
using System.Drawing;

namespace Sellario.WinForms
{
	/// <summary>
	/// Appearance settings shared by the whole Calendar: background, header, selection and the
	/// timeline styles.
	/// </summary>
	public sealed class CalendarStyles
	{
		/// <summary>
		/// Owner given to the constructor and also handed to the TimelineStyles.
		/// </summary>
		private Calendar calendar;
		private bool drawHeader = true;
		private bool drawBackground = true;
		private Color gradientBackColor = Color.White;
		/// <summary>
		/// Default fill for selected days, kept in SelectedColor.
		/// </summary>
		private Color selectedColor = Color.FromArgb(251, 200, 79);
		/// <summary>
		/// Created once in the constructor and exposed read-only, so callers change its members
		/// rather than replace it.
		/// </summary>
		private TimelineStyles timelineStyles;
		/// <summary>
		/// Also read-only from outside; the header is tuned through its own properties.
		/// </summary>
		private CalendarHeaderStyles headerStyles = new CalendarHeaderStyles();

		public CalendarStyles(Calendar calendar)
		{
			this.calendar = calendar;
			this.timelineStyles = new TimelineStyles(calendar);
		}

		public Calendar Calendar
		{
			get { return calendar; }
		}

		public bool DrawHeader
		{
			get { return drawHeader; }
			set { drawHeader = value; }
		}

		public bool DrawBackground
		{
			get { return drawBackground; }
			set { drawBackground = value; }
		}

		public Color GradientBackColor
		{
			get { return gradientBackColor; }
			set { gradientBackColor = value; }
		}

		public Color SelectedColor
		{
			get { return selectedColor; }
			set { selectedColor = value; }
		}

		public TimelineStyles TimelineStyles
		{
			get { return timelineStyles; }
		}

		public CalendarHeaderStyles HeaderStyles
		{
			get { return headerStyles; }
		}
	}

	/// <summary>
	/// Appearance of the calendar header: its colours, font, height and navigation arrows.
	/// </summary>
	public sealed class CalendarHeaderStyles
	{
		private bool drawArrows = true;
		private Color headerBackColor = Color.LightSteelBlue;
		/// <summary>
		/// Each instance creates its own font; the setter just replaces the reference.
		/// </summary>
		private Font headerFont = new Font("Arial", 9, FontStyle.Bold);
		private Color headerForeColor = Color.FromArgb(21, 66, 139);
		private int headerHeight = 22;
		/// <summary>
		/// Default arrow size is 10 high by 6 wide, placed NavigationArrowsHorizontalMargin in from
		/// the header's sides.
		/// </summary>
		private int navigationArrowsHeight = 10;
		private int navigationArrowsWidth = 6;
		private int navigationArrowsHorizontalMargin = 8;

		public bool DrawArrows
		{
			get { return drawArrows; }
			set { drawArrows = value; }
		}

		public Color HeaderBackColor
		{
			get { return headerBackColor; }
			set { headerBackColor = value; }
		}

		public Font HeaderFont
		{
			get { return headerFont; }
			set { headerFont = value; }
		}

		public Color HeaderForeColor
		{
			get { return headerForeColor; }
			set { headerForeColor = value; }
		}

		public int HeaderHeight
		{
			get { return headerHeight; }
			set { headerHeight = value; }
		}

		public int NavigationArrowsHeight
		{
			get { return navigationArrowsHeight; }
			set { navigationArrowsHeight = value; }
		}

		public int NavigationArrowsWidth
		{
			get { return navigationArrowsWidth; }
			set { navigationArrowsWidth = value; }
		}

		public int NavigationArrowsHorizontalMargin
		{
			get { return navigationArrowsHorizontalMargin; }
			set { navigationArrowsHorizontalMargin = value; }
		}
	}
}
