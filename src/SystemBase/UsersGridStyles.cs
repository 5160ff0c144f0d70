/*
 * Sets up a DataGridView for listing users. It is read-only and single-row selected, uses
 * alternating row colours from the appearance config, and shows four explicit columns.
 */
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.WinForms;

namespace Sellario.SystemBase
{
	internal static class UsersGridStyles
	{
		public static void Apply(DataGridView grid)
		{
			// With auto generation off, only the four columns added at the end are shown, whatever
			// properties the bound items have.
			grid.AutoGenerateColumns = false;
			grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;

			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Columns stretch to fill the grid width; users may reorder columns but cannot add,
			// delete or resize rows.
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.MultiSelect = false;

			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;

			// Only this column receives an explicit Fill mode argument.
			DataGridViewColumn column = GridUtil.CreateTextBoxColumn("Nombre", "Name", DataGridViewAutoSizeColumnMode.Fill);
			grid.Columns.Add(column);
			column = GridUtil.CreateTextBoxColumn("Login", "Login");
			grid.Columns.Add(column);
			column = GridUtil.CreateTextBoxColumn("Organización", "OrganizationDescription");
			grid.Columns.Add(column);
			column = GridUtil.CreateCheckBoxColumn("Activo", "Active");
			grid.Columns.Add(column);
		}
	}
}
