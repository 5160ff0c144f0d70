/*
 * Sets a DataGridView up as a read-only, single-row-selection list with four fixed terminal
 * columns. The alternating row color comes from the application's appearance settings.
 */
using System.Windows.Forms;
using Sellario.WinForms;

namespace Sellario.PresenceControl
{
    internal static class AccessReadersGridStyles
    {
		/// <summary>
		/// Read-only grid with one row per terminal: its description, address, port and
		/// department.
		/// </summary>
		public static void Apply(DataGridView grid)
		{
			// Without this, binding a list would add one column per public property alongside the
			// four defined below.
			grid.AutoGenerateColumns = false;

            grid.AlternatingRowsDefaultCellStyle.BackColor = Sellario.DatabaseApp.Global.Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Together with FullRowSelect, this allows one whole row to be selected at a time.
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.ReadOnly = true;

			// Fill makes this column take the width the others leave. The remaining three use
			// AllCells, so they size to their widest header or value.
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Descripción", "Description", DataGridViewAutoSizeColumnMode.Fill));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Dirección / Puerto Serie", "IpAddress", DataGridViewAutoSizeColumnMode.AllCells));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Puerto / Baudios", "IpPort", DataGridViewAutoSizeColumnMode.AllCells));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Departamento", "OrganizationsDescription", DataGridViewAutoSizeColumnMode.AllCells));
        }
    }
}
