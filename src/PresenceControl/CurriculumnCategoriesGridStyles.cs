/*
 * Sets up a DataGridView as a read-only grid where only one row can be selected, with a single
 * description text column that fills the width. Each call adds another column, so it is meant to
 * run once per grid.
 */
using System.Windows.Forms;
using static Sellario.DatabaseApp.Global;
using Sellario.WinForms;

namespace Sellario.PresenceControl {
    ///<summary>Represents the grid style for a curriculum categories grid.</summary>
    internal static class CurriculumnCategoriesGridStyles {

        ///<summary>Applies the style to a curriculum categories grid.</summary>
        ///<param name="grid">The curriculum categories grid.</param>
        public static void Apply(DataGridView grid) {
            // Kept off so that binding data does not add a column for every property, leaving only
            // the column added below.
            grid.AutoGenerateColumns = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Together with FullRowSelect, at most one whole row is selected at a time.
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;

            DataGridViewColumn colDescription = GridUtil.CreateTextBoxColumn("Descripción", "Description", DataGridViewAutoSizeColumnMode.Fill);
            
            grid.Columns.Add(colDescription);
        }
    }
}
