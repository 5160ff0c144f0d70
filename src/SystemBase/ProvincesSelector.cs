/*
 * Sets up the province picker: title, one Description column, ProvincesAdapter as adapter and
 * ProvincesDetailForm as editor.
 */
using Sellario.DatabaseApp.WinForms;
using Sellario.SystemBase;

namespace Sellario.SystemBase
{
	public sealed class ProvincesSelector : ListSelector<Province> {
		public ProvincesSelector()
		{
			Text = "Provincias";
			Columns.Add("Description", "Nombre");

			Adapter = new ProvincesAdapter();
			DetailEditorType = typeof(ProvincesDetailForm);
		}

	}
}
