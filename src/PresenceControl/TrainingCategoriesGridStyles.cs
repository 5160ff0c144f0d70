/*
 * Sets up a DataGridView as a read-only list where the user selects one whole row at a time, with
 * a single text column showing each item's Description and filling the grid's width.
 */
using System.Windows.Forms;
using Sellario.WinForms;
using static Sellario.DatabaseApp.Global;

namespace Sellario.PresenceControl
{
    static class TrainingCategoriesGridStyles
    {
        #region Métodos públicos

        public static void Apply(DataGridView grid)
        {
            // With automatic generation off, only the column added below appears when a data
            // source is bound, rather than one column per public property of the bound items.
            grid.AutoGenerateColumns = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            // Users may still drag columns into a new order even though the cells cannot be
            // edited.
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;

            // Inicializa las columnas
            DataGridViewColumn descriptionColumn = GridUtil.CreateTextBoxColumn("Descripción", "Description", DataGridViewAutoSizeColumnMode.Fill);
            grid.Columns.Add(descriptionColumn);

            return;
        }

        #endregion
    }
}
