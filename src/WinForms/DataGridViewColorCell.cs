/*
 * Draws a filled swatch of ItemColor at the left of the cell whenever the cell value is non-null,
 * then passes shifted bounds to the base contents painting so the text sits beside the swatch.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sellario.WinForms
{
	public sealed class DataGridViewColorCell : DataGridViewBaseTextBoxCell
	{
		private const int COLOR_RECTANGLE_WIDTH = 20;
		private Color itemColor;
		public Color ItemColor
		{
			get { return itemColor; }
			set { itemColor = value; }
		}
		protected override void OnPaintContents(Graphics graphics,
			System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value,
			object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// The swatch is inset 3 pixels from the top and left edges and is 6 pixels shorter
			// than the cell, so a 22-pixel row gives a 20×16 swatch.
			Rectangle itemRectangle = new Rectangle(
				cellBounds.X + 3
				, cellBounds.Y + 3
				, COLOR_RECTANGLE_WIDTH
				, cellBounds.Height - 6
				);
			if (value != null)
			{
				graphics.FillRectangle(SolidBrushes.GetBrush(itemColor), itemRectangle);
			}
			Rectangle textBounds = cellBounds;
			// The text starts 23 pixels in, past the 3-pixel inset and the 20-pixel swatch.
			textBounds.Offset(23, 0);
			textBounds.Width -= 17;
			// Paint the content of the cell, as per the base implementation.
			base.OnPaintContents(graphics, clipBounds, textBounds, rowIndex, cellState, value,
				formattedValue, errorText, cellStyle,
				advancedBorderStyle, paintParts);
		}
	}
}
