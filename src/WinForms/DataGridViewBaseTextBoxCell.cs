using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace Sellario.WinForms
{
	/// <summary>
	/// Text box cell whose painting is split into overridable steps.
	/// </summary>
	public class DataGridViewBaseTextBoxCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// Paints the cell elements that are specified in the paintParts parameter.
		/// </summary>
		/// <param name="graphics">The Graphics used to paint the DataGridViewCell.</param>
		/// <param name="clipBounds">A Rectangle that represents the area of the DataGridView that
		/// requires painting.</param>
		/// <param name="cellBounds">A Rectangle that contains the bounds of the DataGridViewCell
		/// that is being painted.</param>
		/// <param name="rowIndex">The row index of the cell that is being painted.</param>
		/// <param name="cellState">A bitwise combination of DataGridViewElementState values that
		/// specifies the state of the DataGridViewCell that is being painted.</param>
		/// <param name="value">The value of the cell that is being painted.</param>
		/// <param name="formattedValue">The formatted value of the cell that is being painted.</param>
		/// <param name="errorText">An error message that is associated with the cell.</param>
		/// <param name="cellStyle">A DataGridViewCellStyle that contains formatting and style information
		/// about the cell.</param>
		/// <param name="advancedBorderStyle">A DataGridViewAdvancedBorderStyle that contains border styles for the cell that is
		/// being painted.</param>
		/// <param name="paintParts">One of the DataGridViewPaintParts values that specifies which parts of the cell need
		/// to be painted.</param>
		protected override void Paint(System.Drawing.Graphics graphics,
			System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value,
			object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// Paint the cell background if the Background part needs painting.
			if (this.PartPainted(paintParts, DataGridViewPaintParts.Background))
			{
				// Called only when the Background flag is set, so an override can replace the fill
				// without affecting text, error icon or border.
				this.OnPaintBackground(graphics, clipBounds, cellBounds,
					cellState, cellStyle);
			}

			// Paint the cell contents if the ContentBackground or ContentForeground
			// part needs painting.
			if (this.PartPainted(paintParts, DataGridViewPaintParts.ContentBackground) ||
				this.PartPainted(paintParts, DataGridViewPaintParts.ContentForeground))
			{
				// One call handles both content flags; the full paintParts value is passed on, so
				// the override decides which of the two to draw.
				this.OnPaintContents(graphics, clipBounds, cellBounds, rowIndex,
					cellState, value, formattedValue, errorText, cellStyle,
					advancedBorderStyle, paintParts);
			}

			// Paint the cell error icon if the ErrorIcon part needs painting.
			if (this.PartPainted(paintParts, DataGridViewPaintParts.ErrorIcon))
			{
				// The error icon is drawn after the contents so it stays on top of the text.
				this.OnPaintErrorIcon(graphics, clipBounds, cellBounds, errorText);
			}

			// Paint the cell borders if the Border part needs painting.
			if (this.PartPainted(paintParts, DataGridViewPaintParts.Border))
			{
				// The border is painted last so that no fill or content drawn earlier can cover
				// it.
				this.OnPaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}
		}

		/// <summary>
		/// Paints the border of the cell.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="clipBounds"></param>
		/// <param name="cellBounds"></param>
		/// <param name="cellStyle"></param>
		/// <param name="advancedBorderStyle"></param>
		protected virtual void OnPaintBorder(Graphics graphics,
			Rectangle clipBounds, Rectangle cellBounds,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle)
		{
			// Single overridable step; the default delegates to the framework border painting with
			// unchanged arguments.
			this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
		}

		/// <summary>
		/// Paints the content background.
		/// </summary>
		/// <param name="graphics">The Graphics used to paint the DataGridViewCell</param>
		/// <param name="clipBounds">A Rectangle that represents the area of the DataGridView that needs to be repainted</param>
		/// <param name="cellBounds">A Rectangle that contains the bounds of the DataGridViewCell that is being painted.</param>
		/// <param name="cellState">A bitwise combination of DataGridViewElementState values that specifies the state of the DataGridViewCell that is being painted.</param>
		/// <param name="cellStyle">A DataGridViewCellStyle that contains formatting and style information about the cell.</param>
		protected virtual void OnPaintBackground(Graphics graphics,
			Rectangle clipBounds, Rectangle cellBounds,
			DataGridViewElementStates cellState, DataGridViewCellStyle cellStyle)
		{
			// Default background step; an override that skips this call leaves the cell area
			// undrawn unless it paints it itself.
			this.PaintBackground(graphics, clipBounds, cellBounds, cellState, cellStyle);
		}

		/// <summary>
		/// Paints the contents of the cell.
		/// </summary>
		/// <param name="graphics">The Graphics used to paint the DataGridViewCell</param>
		/// <param name="clipBounds">A Rectangle that represents the area of the DataGridView that needs to be repainted</param>
		/// <param name="cellBounds">A Rectangle that contains the bounds of the DataGridViewCell that is being painted.</param>
		/// <param name="rowIndex">The row index of the cell that is being painted.</param>
		/// <param name="cellState">A bitwise combination of DataGridViewElementState values that specifies the state of the DataGridViewCell that is being painted.</param>
		/// <param name="value">The value of the cell that is being painted.</param>
		/// <param name="formattedValue">The formatted value of the cell that is being painted.</param>
		/// <param name="errorText">An error message that is associated with the cell.</param>
		/// <param name="cellStyle">A DataGridViewCellStyle that contains formatting and style information about the cell.</param>
		/// <param name="advancedBorderStyle">A DataGridViewAdvancedBorderStyle that contains border styles for the cell that is being painted.</param>
		/// <param name="paintParts">One of the DataGridViewPaintParts values that specifies which parts of the cell need to be painted.</param>
		protected virtual void OnPaintContents(Graphics graphics,
			Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value,
			object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// The framework's own painting does the actual work here, without the background,
			// border and error icon that Paint draws in their own steps; subclasses can change the
			// bounds or arguments before calling it.
			base.Paint(
				graphics, clipBounds, cellBounds, rowIndex,
				cellState, value, formattedValue,
				errorText, cellStyle, advancedBorderStyle,
				paintParts & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ErrorIcon));
		}

		/// <summary>
		/// Paints an error icon if there is an error.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="clipBounds"></param>
		/// <param name="cellBounds"></param>
		/// <param name="errorText"></param>
		protected virtual void OnPaintErrorIcon(Graphics graphics
			, Rectangle clipBounds, Rectangle cellBounds
			, string errorText)
		{
			// Default behaviour; the framework draws nothing when errorText is empty.
			this.PaintErrorIcon(graphics, clipBounds, cellBounds, errorText);
		}

		/// <summary>
		/// Draw the background of the cell.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="clipBounds"></param>
		/// <param name="cellBounds"></param>
		/// <param name="cellStyle"></param>
		/// <param name="cellState"></param>
		private void PaintBackground(System.Drawing.Graphics graphics,
			System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds,
			DataGridViewElementStates cellState, DataGridViewCellStyle cellStyle)
		{
			// Selected is a flag in a bitwise combination, so it is tested by masking rather than
			// by equality.
			bool selected = ((cellState & DataGridViewElementStates.Selected) != 0);
			// Brushes come from SolidBrushes.GetBrush and are not disposed here.
			SolidBrush backBrush = (selected)
				? SolidBrushes.GetBrush(cellStyle.SelectionBackColor)
				: SolidBrushes.GetBrush(cellStyle.BackColor);
			Rectangle rect = cellBounds;
			// Filling only the part of the cell inside the clip area avoids drawing outside the
			// region being repainted; an empty intersection fills nothing.
			rect.Intersect(clipBounds);
			graphics.FillRectangle(backBrush, rect);
		}

		/// <summary>
		/// Gets the bounds of the content area of the cell.
		/// </summary>
		/// <param name="cellBounds"></param>
		/// <param name="cellStyle"></param>
		/// <param name="advancedBorderStyle"></param>
		protected System.Drawing.Rectangle GetContentBounds(
			Rectangle cellBounds
			, DataGridViewCellStyle cellStyle
			, DataGridViewAdvancedBorderStyle advancedBorderStyle
			)
		{
			Rectangle retval = cellBounds;
			// BorderWidths returns left and top in X and Y and right and bottom in Width and
			// Height, so Right is left plus right and Bottom is top plus bottom.
			Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
			// The origin moves in by the left and top border widths.
			retval.Offset(borderWidths.X, borderWidths.Y);
			// Width shrinks by both side widths, e.g. 1 left and 1 right on a 100-wide cell gives
			// 98.
			retval.Width -= borderWidths.Right;
			retval.Height -= borderWidths.Bottom;
			// When padding is empty the bounds stay as the area inside the borders.
			if (cellStyle.Padding != Padding.Empty)
			{
				Padding padding = cellStyle.Padding;
				retval.Offset(padding.Left, cellStyle.Padding.Top);
				// Horizontal is Left plus Right and Vertical is Top plus Bottom, e.g. padding 2 on
				// every side takes 4 off the width and 4 off the height.
				retval.Width -= cellStyle.Padding.Horizontal;
				retval.Height -= cellStyle.Padding.Vertical;
			}
			return retval;
		} // eo GetContentBounds

		/// <summary>
		/// See whether a particular part is being painted.
		/// </summary>
		/// <param name="paintParts">A bitwise combination of the DataGridViewPaintParts values.</param>
		/// <param name="paintPart">One of the DataGridViewPaintParts values to test for.</param>
		/// <returns></returns>
		protected bool PartPainted(DataGridViewPaintParts paintParts,
			DataGridViewPaintParts paintPart)
		{
			// True when any bit of paintPart is set, so passing a combination tests for any of its
			// parts rather than all of them.
			return ((paintParts & paintPart) != 0);
		} // eo PartPainted
	}
}
