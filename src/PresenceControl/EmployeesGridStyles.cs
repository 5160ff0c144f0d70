/*
 * Sets up a DataGridView as a read-only employee list. Users select one full row at a time and may
 * reorder the columns. It uses the configured alternating row color and four text columns that are
 * added explicitly.
 */
using System.Windows.Forms;
using Sellario.WinForms;

using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	static class EmployeesGridStyles
	{
		public static void Apply(DataGridView grid)
		{
			// With auto-generation turned off, the grid shows only the columns added below and no
			// extra columns for the other bound properties.
			grid.AutoGenerateColumns = false;

			grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;

			#region Grid General properties
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;
			#endregion

			DataGridViewColumn col;

			// The name column is the only one given an explicit Fill auto-size mode, so it takes
			// up the spare width.
			col = GridUtil.CreateTextBoxColumn("Nombre",
				 "Name", DataGridViewAutoSizeColumnMode.Fill);
			grid.Columns.Add(col);

			col = GridUtil.CreateTextBoxColumn("ID",
				"idLocal", "00000");
			grid.Columns.Add(col);

			col = GridUtil.CreateTextBoxColumn("Dni",
				"Login");
			grid.Columns.Add(col);

			col = GridUtil.CreateTextBoxColumn("Organización",
				"OrganizationDescription", 200);
			grid.Columns.Add(col);
		}
	}


}
