/*
 * Sets a grid up as a read-only, single-selection list and adds five columns bound by property
 * name, so callers only need to assign a data source afterwards.
 */
using System.Windows.Forms;
using Sellario.WinForms;

using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Columnas de la lista de curriculums.
	/// </summary>
	static class CurriculumnsGridStyles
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
			grid.AllowUserToOrderColumns = true;
			grid.ReadOnly = true;

			// The three category columns bind to description properties rather than category ids,
			// so the list shows text.
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Nombre", "Name", DataGridViewAutoSizeColumnMode.Fill));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Cif", "Cif", 90));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Categoría", "CurriculumnCategoriesDescription", 150));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Formación", "TrainingCategoriesDescription", 150));
			grid.Columns.Add(GridUtil.CreateTextBoxColumn("Experiencia", "ExperienceCategoriesDescription", 150));
		}
	}
}
