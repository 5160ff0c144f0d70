/*
 * Sets up a DataGridView as a read-only list with single full-row selection, then adds three text
 * columns bound to the Id, Description and CountryDescription properties of the bound items. The
 * caller must bind the data source itself.
 */
using System.Windows.Forms;
using static Sellario.DatabaseApp.Global;
using Sellario.WinForms;

namespace Sellario.SystemBase
{
    internal static class ProvincesGridStyles
    {
        public static void Apply(DataGridView grid)
        {
            // Turned off so that only the three columns added below appear, not one column per
            // property of the bound items.
            grid.AutoGenerateColumns = false;            
            grid.AlternatingRowsDefaultCellStyle.BackColor = Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Fill stretches the columns to span the grid width.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            // Users may drag columns into a new order, but rows stay fixed and cannot be edited,
            // added or deleted.
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;
            
            //Columna ID Interna
            DataGridViewColumn column = GridUtil.CreateTextBoxColumn("Referencia", "Id");
            grid.Columns.Add(column);

            //Col Descripción
            column = GridUtil.CreateTextBoxColumn("Nombre", "Description", DataGridViewAutoSizeColumnMode.Fill);            
            grid.Columns.Add(column);

            //Col País
            column = GridUtil.CreateTextBoxColumn("Pais", "CountryDescription");
            grid.Columns.Add(column);                                    
        }
    }
}
