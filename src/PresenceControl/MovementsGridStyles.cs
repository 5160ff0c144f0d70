/*
 * Configures a movements grid as a read-only list with one selectable row at a time, then adds
 * five bound text columns for employee, time, type, capture method and terminal. Column
 * auto-generation is turned off first, so only these five columns appear even if the bound items
 * expose more properties.
 */
using System.Windows.Forms;
using Sellario.WinForms;

using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Columnas de la lista de movimientos: empleado, fecha y hora, tipo, método de captura y terminal.
	/// </summary>
	static class MovementsGridStyles
	{
		public static void Apply(DataGridView grid)
		{
			grid.AutoGenerateColumns = false;
			grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			// Users may still drag columns into another order, though rows cannot be added,
			// deleted, resized or edited.
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;

			// This is the only column given Fill mode, so it takes whatever width the other
			// columns leave.
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Empleado", "EmployeeName", DataGridViewAutoSizeColumnMode.Fill));
			// The format shows the day before the month and uses a 24-hour clock.
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Fecha y hora", "InsertDate", 130, "dd/MM/yyyy HH:mm"));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Tipo", "MovementTypeDescription", 120));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Captura", "CaptureMethodDescription", 120));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Terminal", "DeviceId", 70));
		}
	}
}
