/*
 * Configures a DataGridView as a read-only list with one selectable whole row at a time,
 * fill-width columns and the configured alternating row color, then adds a single text column.
 */
using System.Windows.Forms;
using Sellario.WinForms;

namespace Sellario.PresenceControl {
    static class WorkDaysGridStyles {
        public static void Apply(DataGridView grid) {
            // Turning auto-generation off keeps bound data from creating columns, so only the
            // explicit column appears.
            grid.AutoGenerateColumns = false;            
            grid.AlternatingRowsDefaultCellStyle.BackColor = DatabaseApp.Global.Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;            
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;

            DataGridViewColumn column = GridUtil.CreateTextBoxColumn(
                "Descripción", "Description"
                               , DataGridViewAutoSizeColumnMode.Fill
            );
            // Columns.Add does not check for an existing column, so repeated calls add duplicates.
            grid.Columns.Add(column);

        }
    }
}
