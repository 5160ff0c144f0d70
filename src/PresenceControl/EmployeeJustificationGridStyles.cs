/*
 * Turns a DataGridView into a read-only list with single full-row selection and three columns:
 * type, start date and end date. The columns are added by hand through GridUtil, and the
 * alternating row colour comes from the shared appearance config.
 */
using static Sellario.DatabaseApp.Global;
using Sellario.WinForms;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    internal static class EmployeeJustificationGridStyles
    {
        /// <summary>
        /// Call once per grid, because each call adds three more columns to whatever the grid
        /// already holds.
        /// </summary>
        public static void Apply(DataGridView grid)
        {
            // Kept off so that binding a data source does not add columns for its other properties
            // beside the three added below.
            grid.AutoGenerateColumns = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;

            var column = GridUtil.CreateTextBoxColumn("Tipo", "TypeDescription", DataGridViewAutoSizeColumnMode.Fill);
            grid.Columns.Add(column);

            column = GridUtil.CreateTextBoxColumn("Inicio", "StartDate");
            // The two date columns are right-aligned so their digits line up, while the type text
            // keeps its default alignment.
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns.Add(column);

            column = GridUtil.CreateTextBoxColumn("Fin", "EndDate");
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns.Add(column);
        }
    }
}
