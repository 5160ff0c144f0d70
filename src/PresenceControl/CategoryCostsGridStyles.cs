/*
 * Configures a DataGridView as a two-column cost editor: a grey, read-only hour-type description
 * column and an editable cost column. Columns are added by hand, and rows cannot be added, deleted
 * or resized.
 */
using Sellario.WinForms;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
  static class CategoryCostsGridStyles
  {
    public static void Apply(DataGridView grid)
    {
      // EditOnEnter with single-cell selection puts a cell straight into edit mode when it is
      // selected, so costs can be typed without a double-click.
      grid.EditMode = DataGridViewEditMode.EditOnEnter;
      grid.AutoGenerateColumns = false;
      grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
      grid.MultiSelect = false;
      grid.AllowUserToAddRows = false;
      grid.AllowUserToDeleteRows = false;
      grid.AllowUserToResizeRows = false;
      grid.AllowUserToOrderColumns = true;
      grid.ReadOnly = false;
      grid.RowHeadersVisible = false;
      DataGridViewColumn column;
      column = GridUtil.CreateTextBoxColumn("Tipo de Hora", "WorkPeriodTypeDescription", 200);
      column.MinimumWidth = 200;
      column.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

      column.ReadOnly = true;
      grid.Columns.Add(column);
      column = GridUtil.CreateTextBoxColumn("Coste", "Cost", DataGridViewAutoSizeColumnMode.Fill, "c");
      column.ReadOnly = false;
      grid.Columns.Add(column);
    }
  }
}
