using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// One horizontal day row of a TimelineCalendarView: background, hour lines, the optional
	/// description column and one bar per item.
	/// </summary>
	public sealed class TimelineDayView : BaseControl
	{
		private TimelineCalendarView view;
		private CalendarDay calendarDay;
		private int index;
		private List<TimelineDayItemView> items = new List<TimelineDayItemView>();
		private StringFormat stringFormat;

		public TimelineDayView(TimelineCalendarView view, CalendarDay calendarDay, int index)
		{
			this.view = view;
			this.calendarDay = calendarDay;
			this.index = index;
		}

		public TimelineCalendarView View
		{
			get { return view; }
		}

		public CalendarDay CalendarDay
		{
			get { return calendarDay; }
		}

		public int Index
		{
			get { return index; }
		}

		public bool IsSelected
		{
			get { return calendarDay.IsSelected; }
			set { calendarDay.IsSelected = value; }
		}

		public List<TimelineDayItemView> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Start of the earliest item, or the start of the day when there is none.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				DateTime? start = null;
				foreach (TimelineDayItemView item in items)
				{
					if (start == null || item.Item.Start.TimeOfDay < start.Value.TimeOfDay)
						start = item.Item.Start;
				}
				return start ?? calendarDay.Date.GetDateTime();
			}
		}

		/// <summary>
		/// Last hour the items cover (an end hour, not a duration); 0 when there are no items. An
		/// item that ends on the next day covers up to hour 23.
		/// </summary>
		public int TotalHours
		{
			get
			{
				int hour = 0;
				foreach (TimelineDayItemView item in items)
				{
					double end = TimelineDayItemView.GetEndMinutes(item.Item);
					hour = Math.Max(hour, end >= 24 * 60 ? 23 : (int)Math.Ceiling(end / 60) - 1);
				}
				return hour;
			}
		}

		internal int Rows
		{
			get
			{
				int rows = 1;
				foreach (TimelineDayItemView item in items)
					rows = Math.Max(rows, item.Row + 1);
				return rows;
			}
		}

		private StringFormat StringFormat
		{
			get
			{
				if (stringFormat == null)
				{
					stringFormat = new StringFormat();
					stringFormat.LineAlignment = StringAlignment.Center;
					stringFormat.Trimming = StringTrimming.EllipsisCharacter;
					stringFormat.FormatFlags = StringFormatFlags.NoWrap;
				}
				return stringFormat;
			}
		}

		/// <summary>
		/// X position of a minute of the day on the view's hour scale.
		/// </summary>
		internal float GetX(double minutes)
		{
			return (float)(view.TimelinesLeft + (minutes - view.VisibleStartHour * 60) * view.MinutesWidth);
		}

		public override void Render(Graphics graphics, Rectangle clipRectangle)
		{
			if (!HasToBePainted(clipRectangle) && !DescriptionBounds.IntersectsWith(clipRectangle))
				return;

			TimelineStyles styles = view.Styles;
			Color backColor = IsSelected ? view.Calendar.Styles.SelectedColor
				: (index % 2 == 0 ? styles.TimeLineBackColor : styles.TimeLineAlternatingBackColor);
			graphics.FillRectangle(SolidBrushes.GetBrush(backColor), Bounds);

			Pen hourPen = DrawingPens.GetPen(styles.HourLinesColor);
			for (int hour = 0; hour <= view.VisibleHours; hour++)
			{
				int x = (int)(Left + hour * view.HoursWidth);
				graphics.DrawLine(hourPen, x, Top, x, Bottom);
			}
			if (styles.DrawHorizontalLines)
				graphics.DrawLine(hourPen, Left, Bottom, Right, Bottom);

			if (styles.DrawDescriptionColumn)
			{
				// A row of CustomItems is labelled with its day's description, e.g. an employee.
				string text = view.CustomMode ? calendarDay.Description : StringUtil.FirstToUpper(calendarDay.Date.ToString("ddd d"));
				graphics.DrawString(text, styles.HoursFont, SolidBrushes.GetBrush(styles.HoursColor), DescriptionBounds, StringFormat);
			}

			foreach (TimelineDayItemView item in items)
				item.Render(graphics, clipRectangle);
		}

		private Rectangle DescriptionBounds
		{
			get { return new Rectangle(view.Left + view.Padding.Left, Top, view.Styles.DescriptionColumnWidth, Height); }
		}

		public override bool OnMouseMove(MouseEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// A click on an item bar raises the calendar's DayItemClick, or DayItemDoubleClick on a
		/// double click.
		/// </summary>
		public override bool OnMouseDown(MouseEventArgs e)
		{
			foreach (TimelineDayItemView item in items)
			{
				if (item.Bounds.Contains(e.Location))
				{
					if (e.Clicks > 1)
						view.Calendar.OnDayItemDoubleClick(item.Item);
					else
						view.Calendar.OnDayItemClick(item.Item);
					return true;
				}
			}
			return false;
		}

		public override bool OnKeyDown(Keys keyData)
		{
			return false;
		}

		protected override void OnResized()
		{
			foreach (TimelineDayItemView item in items)
				item.UpdateBounds();
		}
	}
}
