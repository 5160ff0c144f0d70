/*
 * Lays out a cost grid with three bound columns. The work period type and the category cost are
 * gray read-only reference columns, and an editable custom cost fills the remaining width. Apply
 * adds columns without clearing existing ones, so a second call on the same grid duplicates them.
 */
using System.Drawing;
using System.Windows.Forms;
using Sellario.WinForms;

namespace Sellario.PresenceControl
{
    static class EconomicCostsGridStyles
    {
        public static void Apply(DataGridView grid)
        {
            DataGridViewColumn column;

            // General grid properties
            grid.AutoGenerateColumns = false;

            // General properties
            grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Cell selection combined with EditOnEnter puts the one editable cell into edit mode
            // as soon as it gets focus.
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = false;
            grid.RowHeadersVisible = false;

            // Work period type
            column = GridUtil.CreateTextBoxColumn("Tipo de Hora",
                "WorkPeriodTypeDescription",
                200);
            // The minimum matches the 200 passed above, so the description column cannot be
            // squeezed narrower.
            column.MinimumWidth = 200;
            column.ReadOnly = true;
            column.DefaultCellStyle.BackColor = Color.LightGray;
            grid.Columns.Add(column);

            // Global cost
            column = GridUtil.CreateTextBoxColumn("Coste por Categoría Profesional",
                "ProfessionalCategoryCost",
                200,
                "c");
            column.ReadOnly = true;
            column.DefaultCellStyle.BackColor = Color.LightGray;
            grid.Columns.Add(column);

            // Specific cost
            column = GridUtil.CreateTextBoxColumn("Coste Personalizado",
                "Cost",
                DataGridViewAutoSizeColumnMode.Fill,
                "c");
            // This is the only editable column; the gray columns beside it are reference values.
            column.ReadOnly = false;
            grid.Columns.Add(column);
        }
    }
}
