/*
 * One row of a year timeline view. It draws a description label in the container's left column,
 * then a small coloured bar for each day in Days. Each bar is placed by its day of year. Sizes,
 * fonts and colours come from the owning YearTimeLineView. It ignores mouse and keyboard input.
 */
using System.Drawing;

namespace Sellario.WinForms
{
	public sealed class YearTimeline : BaseControl
	{
		#region Fields
		CalendarDay calendarDay;
		YearTimeLineView container;
		CalendarDayCollection _days;
		string description;
		object tag;
		#endregion

		#region Properties

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public CalendarDayCollection Days
		{
			get
			{
				// Created lazily on first access, with a null argument.
				if (_days == null)
					_days = new CalendarDayCollection(null);
				return _days;
			}
		}

		public YearTimeLineView Container
		{
			get { return this.container; }
		}
		#endregion	

		#region Constructor

		public YearTimeline(YearTimeLineView yearTimeLineView)
		{
			this.container = yearTimeLineView;
		}

		#endregion

		public CalendarDay CalendarDay
		{
			get { return this.calendarDay; }
			set { this.calendarDay = value; }
		}
		#region Paint

		public override void Render(Graphics graphics, Rectangle clipRectangle)
		{
			// Checks only intersection with the clip, not zero size as HasToBePainted does.
			if (!Bounds.IntersectsWith(clipRectangle))
				return;

			DrawDescription(graphics);
			DrawDays(graphics);
		}

		private void DrawDays(Graphics graphics)
		{
			int vert = this.Top + 5;

			foreach (CalendarDay day in Days.Values)
			{
				// Example: DescriptionColumnWidth 100, Padding.Left 5 and DayWidth 3 place Feb 1
				// (DayOfYear 32) at 100 + 5 + 31 * 3 = 198.
				var xpos = this.container.DescriptionColumnWidth + container.Padding.Left + ((day.Date.DayOfYear - 1) * container.DayWidth);

				// Each bar is one day wide and 8 px tall, 5 px below the row top.
				var rectangle = new RectangleF(xpos, vert, container.DayWidth, 8);
				graphics.FillRectangle(SolidBrushes.GetBrush(day.BackColor), rectangle);
			}
		}

		private void DrawDescription(Graphics graphics)
		{
			if (description == null)
				return;

			int horiz = container.Padding.Left;
			// Width is the description column minus 5, leaving a gap before the day bars.
			System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(horiz, Top, container.DescriptionColumnWidth - 5, Height);
			graphics.DrawString(description, container.MonthsFont, SolidBrushes.GetBrush(container.MonthVerticalLineColor), rectangle, container.DescriptionStringFormat);
		}


		#endregion

		/// <summary>
		/// Returning false tells the caller that this row did not handle the event.
		/// </summary>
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
