/*
 * Configures a DataGridView as a read-only, single-row-select list of countries with two
 * hand-built text columns for Id and Description. Each call adds both columns again, so it should
 * run once per grid.
 */
using System.Windows.Forms;
using Sellario.WinForms;
using static Sellario.DatabaseApp.Global;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Crear los estilos para los countries
	/// </summary>
	internal static class CountriesGridStyles
	{
		/// <summary>
		/// Aplicar estilos a un grid
		/// </summary>
		/// <param name="grid"></param>
		public static void Apply(DataGridView grid)
		{
			// Turning off auto-generation stops a later-bound source from adding a column for
			// every property of the item.
			grid.AutoGenerateColumns = false;
			grid.AlternatingRowsDefaultCellStyle.BackColor = Config.Appearance.GridRowAlternatingBackColor;
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Combined with the Fill mode on the second column, the description column takes the
			// remaining width.
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;

			DataGridViewColumn column = GridUtil.CreateTextBoxColumn("Referencia", "Id");
			grid.Columns.Add(column);

			column = GridUtil.CreateTextBoxColumn("Nombre", "Description", DataGridViewAutoSizeColumnMode.Fill);
			grid.Columns.Add(column);
		}
	}
}
