/*
 * Sets up a read-only grid that selects one whole row at a time and shows a description column and
 * a comments column, both bound by property name.
 */
using System.Windows.Forms;
using Sellario.WinForms;

using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Columnas de la lista de tipos de contrato.
	/// </summary>
	static class ContractTypesGridStyles
	{
		public static void Apply(DataGridView grid)
		{
			// Without this, the grid would also add a column for every other public property of
			// the bound items.
			grid.AutoGenerateColumns = false;
			grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;

			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Descripción", "Description", 250));
			// Comments takes whatever width is left after the fixed-width description column.
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Observaciones", "Comments", DataGridViewAutoSizeColumnMode.Fill));
		}
	}
}
