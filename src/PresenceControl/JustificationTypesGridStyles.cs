/*
 * Sets up any DataGridView showing justification types as a read-only, single-selection, full-row
 * grid with exactly two explicit columns: a description text column and a productive checkbox.
 */
using System.Windows.Forms;
using Sellario.WinForms;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Definición común de columnas para los grids de tipos de justificación
    /// </summary>
    internal static class JustificationTypesGridStyles
    {
        public static void Apply(DataGridView grid)
        {
            // Turned off so that, once a data source is bound, only the two columns added below
            // appear rather than one per property.
            grid.AutoGenerateColumns = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            // Column reordering is the only layout change left to users; rows cannot be added,
            // deleted, resized or edited.
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;
           
            // Fill mode lets the description take the grid width the checkbox column leaves.
            DataGridViewColumn col = GridUtil.CreateTextBoxColumn("Descripción", "Description", DataGridViewAutoSizeColumnMode.Fill);
            grid.Columns.Add(col);
           
            col = GridUtil.CreateCheckBoxColumn("Productiva", "Productive");
            grid.Columns.Add(col);
        }
    }
}
