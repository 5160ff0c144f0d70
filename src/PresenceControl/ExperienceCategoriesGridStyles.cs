/*
 * Sets up a DataGridView as a read-only list where only one row can be selected. Its single column
 * is added here by hand and shows "Description", filling the grid's width. Call Apply once, before
 * binding, because each call adds another column.
 */
namespace Sellario.PresenceControl
{
    using Sellario.DatabaseApp;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Sellario.WinForms;

    internal static class ExperienceCategoriesGridStyles
    {
        public static void Apply(DataGridView grid)
        {
            // General
            grid.AutoGenerateColumns = false;
            // The colour is read from the shared configuration when Apply runs, so later changes
            // to that setting don't reach a grid that is already styled.
            grid.AlternatingRowsDefaultCellStyle.BackColor = Sellario.DatabaseApp.Global.Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            // Read-only, single-row selection and the blocked add and delete make the grid a pure
            // picker.
            grid.ReadOnly = true;

            // Columns
            DataGridViewColumn col = GridUtil.CreateTextBoxColumn("Descripción", "Description", DataGridViewAutoSizeColumnMode.Fill);
            grid.Columns.Add(col);
        }
    }
}
