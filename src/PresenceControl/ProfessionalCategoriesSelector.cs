/*
 * Configures a list selector for professional categories: one Description column, its data
 * adapter, and the form type used to edit an entry.
 */
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
	public sealed class ProfessionalCategoriesSelector : ListSelector<ProfessionalCategory>
	{
		public ProfessionalCategoriesSelector()
		{
			this.Text = "Categorías Profesionales";
			
			Columns.Add("Description", "Nombre");
			Adapter = new ProfessionalCategoriesAdapter();
			DetailEditorType = typeof(ProfessionalCategoriesDetailForm);
		}
	}
}
