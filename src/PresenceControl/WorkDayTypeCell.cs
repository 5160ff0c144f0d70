/*
 * A DataGridView text cell that paints a small colour swatch at the left edge and the cell text
 * beside it. The colour comes from the row's bound item, which can be a WorkDayType, a
 * WorkDayPeriodType or an IncidenceType. GetItemColor also sets the useTheme field, which
 * OnPaintContents reads right after calling it to choose between a themed gradient and a plain
 * brightened gradient. So GetItemColor must run before that choice is made.
 */
using System.Windows.Forms;
using System.Drawing;
using Sellario.WinForms;
using System.Drawing.Drawing2D;
using Sellario.DatabaseApp;
using Sellario.Drawing;

namespace Sellario.PresenceControl
{
	public sealed class WorkDayTypeCell : DataGridViewBaseTextBoxCell
	{
		/// <summary>
		/// The swatch width in pixels. The text starts 26 px in, which is 3 px of margin, this 20
		/// px swatch and a 3 px gap.
		/// </summary>
		private const int COLOR_RECTANGLE_WIDTH = 20;

		private System.Drawing.StringFormat _format;

		/// <summary>
		/// Written by GetItemColor and read straight after in OnPaintContents; true for period and
		/// incidence types, false for work day types.
		/// </summary>
		private bool useTheme;

		#region Properties

		public StringFormat Format
		{
			get
			{
				// The format is created on first use and then reused. NoWrap with word trimming
				// keeps the text on one line.
				if (this._format == null)
				{
					this._format = new StringFormat();
					this._format.Alignment = StringAlignment.Near;
					this._format.LineAlignment = StringAlignment.Center;
					this._format.Trimming = StringTrimming.Word;
					this._format.FormatFlags = StringFormatFlags.NoWrap;
				}
				return this._format;
			}
		} 
		#endregion Properties

		public Color GetItemColor(int rowIndex)
		{
			object item = this.DataGridView.Rows[rowIndex].DataBoundItem;
			WorkDayType workDayType = item as WorkDayType;
			if (workDayType != null)
			{
				useTheme = false;
				return workDayType.GetColor();
			}

			WorkDayPeriodType itemPeriod = item as WorkDayPeriodType;
			if (itemPeriod != null)
			{
				useTheme = true;
				return Color.FromArgb(itemPeriod.Color);
			}

			IncidenceType itemIncidence = item as IncidenceType;
			if (itemIncidence != null)
			{
				useTheme = true;
				return Color.FromArgb(itemIncidence.Color);
			}

			// Other item types yield Color.Empty and leave useTheme as the previous call set it.
			return Color.Empty;
		}

		protected override void OnPaintContents(Graphics graphics, Rectangle clipBounds,
			Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value,
			object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			// Ajustar el rectangulo de dibujo
			Rectangle rect = new Rectangle(
				cellBounds.X + 3,
				cellBounds.Y + 1,
				COLOR_RECTANGLE_WIDTH,
				cellBounds.Height - 4);

			
			// A null value skips the swatch entirely but still reaches the text drawing below.
			if (value != null)
			{
				// Obtener el color
				Color color = GetItemColor(rowIndex);

				if (useTheme)
				{
					using (LinearGradientBrush brush =
						new LinearGradientBrush(
							rect,
							color,
							color,
							LinearGradientMode.Vertical))
					{
						// The theme's header blend replaces the two-stop gradient built above, so
						// only the rectangle and direction from the constructor matter.
						brush.InterpolationColors = AppTheme.Renderer.GetHeaderBlend(color);
						graphics.FillRectangle(brush, rect);
					}
				}
				else
				{
					// The top of the gradient is the item colour brightened by a factor of 1.3,
					// fading down to the plain colour.
					Color upColor = ColorUtil.ModifyBrightness(color, 1.3);

					using (LinearGradientBrush brush =
						new LinearGradientBrush(
							rect,
							upColor,
							color,
							LinearGradientMode.Vertical))
					{
						graphics.FillRectangle(brush, rect);
					}
				}
			}

			// Dibujar el texto
			Rectangle textRect = cellBounds;
			// Text begins after the 3 px margin, 20 px swatch and 3 px gap.
			textRect.Offset(26, 0);
			textRect.Width -= 11;
			graphics.DrawString(value == null ? string.Empty : value.ToString(), this.DataGridView.Font,
				SolidBrushes.GetBrush(Color.Black), textRect, Format);
		}
	}
}
