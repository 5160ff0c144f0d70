/*
 * Sets up a DataGridView for read-only browsing with single full-row selection, columns filling
 * the width and alternating row color from the global appearance config, then adds one text
 * column.
 */
using Sellario.WinForms;
using System.Windows.Forms;

namespace Sellario.PresenceControl {
    static class WorkCalendarsGridStyles {
        public static void Apply(DataGridView grid) {
            // With auto-generation off, a bound data source shows only the column added below.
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
            // Each call appends another column, so applying this twice to one grid shows it twice.
            grid.Columns.Add(column);

        }
    }
}
