/*
 * Builds DataGridView columns through overloads that each call a simpler one and add one setting,
 * and finds or selects grid rows by the object bound to them.
 */
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Column factories and bound-row helpers for the list grids.
	/// </summary>
	public static class GridUtil
	{
		public static DataGridViewColumn CreateTextBoxColumn(string header, string dataProperty)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.HeaderText = header;
			column.DataPropertyName = dataProperty;
			// The column is named after its data property, so it can be found by that name in the
			// grid's Columns.
			column.Name = dataProperty;
			return column;
		}

		public static DataGridViewColumn CreateTextBoxColumn(string header, string dataProperty, int width)
		{
			DataGridViewColumn column = CreateTextBoxColumn(header, dataProperty);
			// With auto-size mode None the given width is kept instead of being set by the grid's
			// column sizing.
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column.Width = width;
			return column;
		}

		public static DataGridViewColumn CreateTextBoxColumn(string header, string dataProperty, string format)
		{
			DataGridViewColumn column = CreateTextBoxColumn(header, dataProperty);
			// The format applies to every cell of the column, e.g. "N2" shows numbers with two
			// decimals.
			column.DefaultCellStyle.Format = format;
			return column;
		}

		public static DataGridViewColumn CreateTextBoxColumn(string header, string dataProperty, int width, string format)
		{
			DataGridViewColumn column = CreateTextBoxColumn(header, dataProperty, width);
			column.DefaultCellStyle.Format = format;
			return column;
		}

		public static DataGridViewColumn CreateTextBoxColumn(string header, string dataProperty, DataGridViewAutoSizeColumnMode autoSizeMode)
		{
			DataGridViewColumn column = CreateTextBoxColumn(header, dataProperty);
			column.AutoSizeMode = autoSizeMode;
			return column;
		}

		public static DataGridViewColumn CreateTextBoxColumn(string header, string dataProperty, DataGridViewAutoSizeColumnMode autoSizeMode, string format)
		{
			DataGridViewColumn column = CreateTextBoxColumn(header, dataProperty, autoSizeMode);
			column.DefaultCellStyle.Format = format;
			return column;
		}

		public static DataGridViewColumn CreateCheckBoxColumn(string header, string dataProperty)
		{
			DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
			column.HeaderText = header;
			column.DataPropertyName = dataProperty;
			column.Name = dataProperty;
			return column;
		}

		public static DataGridViewColumn CreateCheckBoxColumn(string header, string dataProperty, int width)
		{
			DataGridViewColumn column = CreateCheckBoxColumn(header, dataProperty);
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column.Width = width;
			return column;
		}

		/// <summary>
		/// Object bound to the row, or null for an index outside the rows, such as a header's -1.
		/// </summary>
		public static object GetDataBountItem(DataGridView grid, int rowIndex)
		{
			// Checking the range first keeps an out-of-range index from throwing in Rows.
			if (rowIndex < 0 || rowIndex >= grid.Rows.Count)
				return null;
			return grid.Rows[rowIndex].DataBoundItem;
		}

		/// <summary>
		/// Moves the selection from the row bound to oldItem to the row bound to newItem.
		/// </summary>
		public static void SelectDataBoundItem(DataGridView grid, object newItem, object oldItem)
		{
			// One pass handles both items: a row that matches both is first unselected and then
			// selected again, so it ends selected. A null item is skipped.
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (oldItem != null && ObjectComparer.AreEqual(row.DataBoundItem, oldItem))
					row.Selected = false;
				if (newItem != null && ObjectComparer.AreEqual(row.DataBoundItem, newItem))
				{
					row.Selected = true;
					// The current cell moves to the first visible cell of the matching row; a row
					// with no visible cell is selected but the current cell stays where it was,
					// and when several rows match, the last one ends current.
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Visible)
						{
							grid.CurrentCell = cell;
							break;
						}
					}
				}
			}
		}
	}
}
