/*
 * Sets up a grid as a read-only, single-row, full-row-select list with four columns bound by
 * property name: employee, type, start and end. Each call adds four more columns, so a grid should
 * be set up only once.
 */
using System.Windows.Forms;

using Sellario.DatabaseApp;

using Sellario.WinForms;

namespace Sellario.PresenceControl
{
  /// <summary>
  /// Estilos de la rejilla de justificaciones.
  /// </summary>
  static class JustificationsGridStyles
  {
    public static void Apply(DataGridView grid)
    {
      // Without this, binding a data source would also add a column for every public property
      // besides the four below.
      grid.AutoGenerateColumns = false;
      grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;

      grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      grid.MultiSelect = false;

      grid.AllowUserToAddRows = false;
      grid.AllowUserToDeleteRows = false;
      grid.AllowUserToResizeRows = false;
      // Users may drag columns into another order but cannot add, delete or resize rows.
      grid.AllowUserToOrderColumns = true;
      grid.ReadOnly = true;

      DataGridViewColumn col = GridUtil.CreateTextBoxColumn("Empleado", "EmployeeName", DataGridViewAutoSizeColumnMode.Fill);
      grid.Columns.Add(col);

      col = GridUtil.CreateTextBoxColumn("Tipo", "TypeDescription", 200);
      grid.Columns.Add(col);

      col = GridUtil.CreateTextBoxColumn("Inicio", "StartDate");
      col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      // Values show as two-digit day and month, a four-digit year, then hours on a 24-hour clock
      // and minutes.
      col.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
      grid.Columns.Add(col);

      col = GridUtil.CreateTextBoxColumn("Fin", "EndDate");
      col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      col.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
      grid.Columns.Add(col);
    }
  }
}
