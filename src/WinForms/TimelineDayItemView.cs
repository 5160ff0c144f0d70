/*
 * Places and paints one calendar item as a bar in its day row: its start and end minutes become x
 * positions through the day view's GetX, and its row number picks a slice of the day view's
 * height. It handles no input; clicks on bars are caught by the day view.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Sellario.Drawing;

namespace Sellario.WinForms
{
	/// <summary>
	/// The bar of one CalendarDayItem inside a TimelineDayView, placed by its start and end time
	/// on its row.
	/// </summary>
	public sealed class TimelineDayItemView : BaseControl
	{
		private CalendarDayItem item;
		private TimelineDayView dayView;
		private int row;

		public TimelineDayItemView(CalendarDayItem item, TimelineDayView dayView)
		{
			this.item = item;
			this.dayView = dayView;
		}

		public CalendarDayItem Item
		{
			get { return item; }
		}

		public int Row
		{
			get { return row; }
			set { row = value; }
		}

		/// <summary>
		/// Minute of the day where the item ends; an end not after the start falls on the next day.
		/// </summary>
		internal static double GetEndMinutes(CalendarDayItem item)
		{
			double start = item.Start.TimeOfDay.TotalMinutes;
			double end = item.End.TimeOfDay.TotalMinutes;
			// For example 22:00 to 02:00 gives start 1320 and end 120, so the end becomes 1560; an
			// end on any later date adds a single day, and an equal end on the same date stays,
			// giving a zero-length bar.
			return end < start || item.End.Date > item.Start.Date ? end + 24 * 60 : end;
		}

		internal void UpdateBounds()
		{
			float left = dayView.GetX(item.Start.TimeOfDay.TotalMinutes);
			float right = dayView.GetX(GetEndMinutes(item));
			// The height less four pixels is shared equally between the rows: a height of 64 with
			// two rows gives rows of 30, the second starting 32 pixels below the day view's top.
			// The width is kept at one pixel or more so a zero-length item still shows.
			int rowHeight = (dayView.Height - 4) / dayView.Rows;
			Bounds = new Rectangle((int)left, dayView.Top + 2 + row * rowHeight, System.Math.Max(1, (int)(right - left)), rowHeight);
		}

		public override void Render(Graphics graphics, Rectangle clipRectangle)
		{
			UpdateBounds();
			if (!HasToBePainted(clipRectangle))
				return;
			// An item with no back colour is drawn in light steel blue, with the gradient running
			// from a brightened version of the colour at the top to the colour itself.
			Color color = item.BackColor == Color.Empty ? Color.LightSteelBlue : item.BackColor;
			using (LinearGradientBrush brush = new LinearGradientBrush(Bounds, ColorUtil.ModifyBrightness(color, 1.3), color, LinearGradientMode.Vertical))
			{
				graphics.FillRectangle(brush, Bounds);
			}
			graphics.DrawRectangle(DrawingPens.GetPen(Color.Gray), Bounds);
			if (!string.IsNullOrEmpty(item.Description))
			{
				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				{
					format.LineAlignment = StringAlignment.Center;
					format.Trimming = StringTrimming.EllipsisCharacter;
					graphics.DrawString(item.Description, dayView.View.Styles.HoursFont, SolidBrushes.GetBrush(item.ForeColor), Bounds, format);
				}
			}
		}

		public override bool OnMouseMove(MouseEventArgs e)
		{
			return false;
		}

		public override bool OnMouseDown(MouseEventArgs e)
		{
			return false;
		}

		public override bool OnKeyDown(Keys keyData)
		{
			return false;
		}
	}
}
