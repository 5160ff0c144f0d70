/*
 * Configures a DataGridView for editing role rights: single full-row selection, no user-added or
 * deleted rows, and three explicit columns bound to RightDescription, Allowed and Denied.
 */
using System.Windows.Forms;
using System.Drawing;
using Sellario.WinForms;

namespace Sellario.SystemBase
{
	internal static class  RoleRightsGridStyles
	{
		public static void Apply(DataGridView grid)
		{
			// Turning off auto generation keeps bound data from adding its own columns beside the
			// three defined below.
			grid.AutoGenerateColumns = false;
			grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(232, 242, 254);
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.RowHeadersVisible = false;
			// Stays editable so both checkbox columns can be toggled while the description column
			// is locked; every call adds three more columns.
			grid.ReadOnly = false;

			DataGridViewColumn column = GridUtil.CreateTextBoxColumn("Permiso", "RightDescription", DataGridViewAutoSizeColumnMode.Fill);
			column.ReadOnly = true;
			grid.Columns.Add(column);
			column = Sellario.WinForms.GridUtil.CreateCheckBoxColumn("Permitido", "Allowed");
			grid.Columns.Add(column);
			column = GridUtil.CreateCheckBoxColumn("Denegado", "Denied");
			grid.Columns.Add(column);
		}
	}
}
