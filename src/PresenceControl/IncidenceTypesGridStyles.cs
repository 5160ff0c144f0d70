/*
 * Sets up a DataGridView as a read-only list with single, whole-row selection and row colors that
 * alternate using the application configuration. Users cannot add, delete or resize rows but may
 * still reorder columns.
 */
using System.Windows.Forms;
using Sellario.WinForms;
using Sellario.Reports;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    internal static class IncidenceTypesGridStyles
    {
		public static void Apply(DataGridView grid)
		{
			// Turning off automatic columns means only the column added below appears, whatever
			// the bound data holds.
			grid.AutoGenerateColumns = false;

            grid.AlternatingRowsDefaultCellStyle.BackColor = Sellario.DatabaseApp.Global.Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;
            	
			//---------------------------------------------

			DataGridViewColumn column = GridUtil.CreateTextBoxColumn("Descripción", "Description", DataGridViewAutoSizeColumnMode.Fill);

		    grid.Columns.Add(column);
        }
    }
}
