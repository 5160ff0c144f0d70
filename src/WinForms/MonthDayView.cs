/*
 * Draws one day cell of a month calendar view, reading date, image and description from the
 * CalendarDay it wraps. Render paints the background, then, only in Month mode, the header band,
 * border, description and image, and in every mode finishes with the day number. Colors, fonts and
 * sizes come from the owning view's styles, and the view's mode decides the layout. The mouse and
 * key handlers return false for every event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Sellario.Drawing;

namespace Sellario.WinForms
{
	public sealed class MonthDayView : BaseControl
	{
		private const int IMAGE_MARGIN = 2;

		private MonthCalendarView view;
		private CalendarDay calendarDay;

		private int index;
		private StringFormat _stringFormat;
		private object tag;

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}


		public StringFormat StringFormat
		{
			get
			{
				// Built once on first use and reused, centering the description text both ways.
				if (_stringFormat == null)
				{
					_stringFormat = new StringFormat();
					_stringFormat.Alignment = StringAlignment.Center;
					_stringFormat.LineAlignment = StringAlignment.Center;
				}
				return _stringFormat;
			}
		}
		
		public MonthDayView(MonthCalendarView view, CalendarDay calendarDay, int index)
		{
			this.calendarDay = calendarDay;
			this.view = view;
			this.index = index;

		}

		public Image Image
		{
			get
			{
				return calendarDay.Image;
			}
		}

		public CalendarDay CalendarDay
		{
			get
			{
				return calendarDay;
			}
			set
			{
				calendarDay = value;

			}
		}

		public int Day
		{
			get
			{
				return calendarDay.Date.Day;
			}
		}

		public int DayOfWeek
		{
			get
			{
				return DateUtil.GetDayOfWeek(calendarDay.Date);
			}
		}


		public override void Render(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipRectangle)
		{
			// Nothing is drawn when HasToBePainted rejects the clip rectangle.
			if (!HasToBePainted(clipRectangle))
			{
				return;
			}

			// Background goes first so every later layer draws over it; Year and Small modes add
			// only the centered day number.
			DrawBackGround(graphics);
			switch (view.MonthCalendarViewMode)
			{
				case MonthCalendarViewMode.Month:
					DrawDayHeader(graphics);
					DrawBorderLines(graphics);
					DrawDayDescription(graphics);
					DrawImage(graphics);
					break;
				case MonthCalendarViewMode.Year:
					break;
				case MonthCalendarViewMode.Small:
					break;
			}

			DrawDayNumber(graphics);
		}

		private MonthViewStyles Styles
		{
			get
			{
				return view.Styles;
			}
		}


		private void DrawBorderLines(Graphics graphics)
		{
			graphics.DrawRectangle(DrawingPens.GetPen(Styles.LinesColor), Bounds);
		}

		private void DrawDayHeader(Graphics graphics)
		{
			Rectangle headerRect = new Rectangle(Left, Top, Width, Styles.DaysHeaderHeight);
			// A header height or width of zero or less skips the band and its bottom line, since a
			// gradient brush cannot be built on an empty rectangle; the White and Gray brush
			// colors are replaced by the theme blend.
			if (headerRect.Height > 0 && headerRect.Width > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(headerRect, Color.White, Color.Gray, LinearGradientMode.Vertical))
				{
					brush.InterpolationColors = view.Calendar.ThemeRenderer.GetHeaderBlend(Styles.DaysHeaderBackgroundColor);
					graphics.FillRectangle(brush, headerRect);
				}
				graphics.DrawLine(DrawingPens.GetPen(Styles.LinesColor), headerRect.Left, headerRect.Bottom, headerRect.Right, headerRect.Bottom);
			}
		}

		private void DrawImage(Graphics graphics)
		{
			if (calendarDay.Image != null)
			{
				graphics.DrawImage(calendarDay.Image, Left + IMAGE_MARGIN, Top + IMAGE_MARGIN);
			}			
		}

		private void DrawDayDescription(Graphics graphics)
		{
			string text = calendarDay.Description;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			Font font = Styles.DayItemsFont;
			// The text area starts below the day number line: Top 50, Height 80 and a 16-pixel
			// number font give a rectangle from 66 with height 64.
			int top = Top + Styles.DayNumberFont.Height;
			int height = Height - Styles.DayNumberFont.Height;
			Rectangle rect = new Rectangle(Left, top, Width, height);
			Color color = (calendarDay.IsSelected) ? Color.Black : view.Styles.ItemsColor;
			graphics.DrawString(text, font, SolidBrushes.GetBrush(color), rect, StringFormat);
		}

		private Font GetDayNumberFont()
		{
			MonthCalendarViewMode viewMode = view.MonthCalendarViewMode;
			switch (viewMode)
			{
				case MonthCalendarViewMode.Month:
					return Styles.DayNumberFont;
				default:
					return Styles.SmallModeDayNumberFont;
			}
		}

		private void DrawDayNumber(Graphics graphics)
		{
			int x;
			int y;
			Font font = GetDayNumberFont();
			string text = Day.ToString();
			int sw = (int)graphics.MeasureString(text, font).Width;
			// Year and Small center the number: Left 0, Width 30 and text width 14 give x 8. Month
			// pins it top right, 2 pixels in: Right 100 gives x 84.
			switch (view.MonthCalendarViewMode)
			{
				case MonthCalendarViewMode.Year:
				case MonthCalendarViewMode.Small:
					x = Left + (Width - sw) / 2;
					y = Top + (Height - font.Height) / 2;
					break;
				default:
					x = Right - sw - 2;
					y = Top + 2;
					break;
			}


			Color color = Styles.NumberColor;

			Brush brush = SolidBrushes.GetBrush(color);

			graphics.DrawString(text, font, brush, x, y);
		}

		private void DrawBackGround(Graphics graphics)
		{
			// Selection overrides the day's own color; an empty or transparent result leaves the
			// cell unpainted.
			Color color = (calendarDay.IsSelected) ? view.Calendar.Styles.SelectedColor : calendarDay.BackColor;
			if (color == Color.Empty || color == Color.Transparent)
			{
				return;
			}
			double factor;
			switch (view.MonthCalendarViewMode)
			{
				case MonthCalendarViewMode.Year:
				case MonthCalendarViewMode.Small:
					factor = 1.3;
					break;
				default:
					factor = 1.8;
					break;
			}
			// The brightened color sits at the top of the vertical gradient and the base color at
			// the bottom, with a smaller factor in Year and Small modes.
			Color color2 = ColorUtil.ModifyBrightness(color, factor);
			using (LinearGradientBrush brush = new LinearGradientBrush(Bounds, color2, color, LinearGradientMode.Vertical))
			{
				graphics.FillRectangle(brush, Bounds);
			}

		}

		public override bool OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			return false;
		}

		public override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			return false;
		}

		public override bool OnKeyDown(System.Windows.Forms.Keys keyData)
		{
			return false;
		}
	}
}
