/*
 * A country picker that lists the Description property under the heading "Nombre", loads data
 * through CountriesAdapter and opens CountriesDetailForm for details.
 */
using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Selector de paises
	/// </summary>
	public sealed class CountriesSelector : ListSelector<Country>
	{
		public CountriesSelector()
		{
			Text = "Paises";
			Columns.Add("Description", "Nombre");
			Adapter = new CountriesAdapter();
			DetailEditorType = typeof(CountriesDetailForm);
		}
	}
}
