/*
 * Sets up a grid as a read-only, single-selection, full-row list bound by property name to four
 * holiday-request columns.
 */
using System.Windows.Forms;
using Sellario.WinForms;

using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Columnas de la lista de solicitudes de vacaciones.
	/// </summary>
	static class HolidayRequestsGridStyles
	{
		public static void Apply(DataGridView grid)
		{
			// With auto-generation off, only the four columns added below appear, whatever other
			// properties the items have.
			grid.AutoGenerateColumns = false;
			grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Full-row single selection lets SelectedRows[0] stand for the current item in the
			// list control.
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;

			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Empleado", "EmployeesName", DataGridViewAutoSizeColumnMode.Fill));
			// Dates are shown day/month/year, for example "05/08/2024", in fixed 90-pixel columns;
			// only the employee column fills the remaining width.
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Inicio", "StartDate", 90, "dd/MM/yyyy"));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Fin", "EndDate", 90, "dd/MM/yyyy"));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Estado", "HolidayRequestsStatusDescription", 120));
		}
	}
}
