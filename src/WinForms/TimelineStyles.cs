/*
 * Holds the drawing settings for a Calendar's timeline: header height, hour font and colour, hour
 * lines, description column, padding and row background colours. Most setters store the value and
 * then call Invalidate on the associated Calendar so it repaints with the new style. The Calendar
 * comes from the constructor and can be replaced through the Calendar property.
 */
using System.Drawing;

namespace Sellario.WinForms
{
  #region TimelineStyles
  public sealed class TimelineStyles {
    private int hoursHeaderHeight = 20;
    public int HoursHeaderHeight {
      get {
        return hoursHeaderHeight;
      }
      set {
        hoursHeaderHeight = value;
        // Invalidating dereferences calendar, so setting this style while Calendar is null throws
        // a NullReferenceException.
        calendar.Invalidate();
      }
    }

    private Font hoursFont = new Font("Arial", 7.5f, FontStyle.Regular);
    public Font HoursFont {
      get {
        return hoursFont;
      }
      set {
        hoursFont = value;
        calendar.Invalidate();
      }
    }

    private Color hoursColor = Color.Gray;
    public Color HoursColor {
      get {
        return hoursColor;
      }
      set {
        hoursColor = value;
        calendar.Invalidate();
      }
    }

    private bool drawHorizontalLines = false;
    public bool DrawHorizontalLines {
      get {
        return drawHorizontalLines;
      }
      set {
        drawHorizontalLines = value;
        calendar.Invalidate();
      }
    }

    private Color hourLinesColor = Color.LightGray;
    public Color HourLinesColor {
      get {
        return hourLinesColor;
      }
      set {
        hourLinesColor = value;
        calendar.Invalidate();
      }
    }

    private int descriptionColumnWidth = 70;
    public int DescriptionColumnWidth {
      get {
        return descriptionColumnWidth;
      }
      set {
        descriptionColumnWidth = value;
        calendar.Invalidate();
      }
    }
    /// <summary>
    /// The Padding setter does not invalidate, and neither do the DrawDescriptionColumn and
    /// Calendar setters. A change made through them shows only when the calendar next repaints.
    /// </summary>
    private System.Windows.Forms.Padding padding = new System.Windows.Forms.Padding(10, 5, 10, 15);
    public System.Windows.Forms.Padding Padding {
      get {
        return padding;
      }
      set {
        padding = value;
      }
    }

    private Color timeLineAlternatingBackColor = Color.FromArgb(232, 242, 254);
    public Color TimeLineAlternatingBackColor {
      get {
        return timeLineAlternatingBackColor;
      }
      set {
        timeLineAlternatingBackColor = value;
        calendar.Invalidate();
      }
    }
    private Color timeLineBackColor = Color.White;
    public Color TimeLineBackColor {
      get {
        return timeLineBackColor;
      }
      set {
        timeLineBackColor = value;
        calendar.Invalidate();
      }
    }
    private bool drawDescriptionColumn = true;
    public bool DrawDescriptionColumn {
      get {
        return drawDescriptionColumn;
      }
      set {
        drawDescriptionColumn = value;
      }
    }
    private Calendar calendar;
    public Calendar Calendar {
      get {
        return calendar;
      }
      set {
        calendar = value;
      }
    }
    /// <summary>
    /// The calendar argument is not checked for null, so an instance can be created unbound and
    /// attached later through the Calendar property, as long as no invalidating setter is used
    /// before then.
    /// </summary>
    public TimelineStyles(Calendar calendar) {
      this.calendar = calendar;
    }
  }
  #endregion
}
