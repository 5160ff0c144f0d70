/*
 * Configures a read-only, single-select DataGridView that lists items by Description under a
 * Nombre header. It uses full-row selection and takes the alternating row colour from the
 * application's appearance settings.
 */
using Sellario.WinForms;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
  static class ProfessionalCategoriesGridStyles
  {
    public static void Apply(DataGridView grid)
    {
      // Columns are not generated from the bound data, so only the Description column added below
      // appears.
      grid.AutoGenerateColumns = false;

      grid.AlternatingRowsDefaultCellStyle.BackColor = Sellario.DatabaseApp.Global.Config.Appearance.GridRowAlternatingBackColor;

      grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      grid.MultiSelect = false;
      grid.AllowUserToAddRows = false;
      grid.AllowUserToDeleteRows = false;
      grid.AllowUserToResizeRows = false;
      grid.AllowUserToOrderColumns = true;
      grid.ReadOnly = true;

      DataGridViewColumn column;

      column = GridUtil.CreateTextBoxColumn("Nombre", "Description", DataGridViewAutoSizeColumnMode.Fill);
      grid.Columns.Add(column);
    }
  }
}
