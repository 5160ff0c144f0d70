using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Selector de categorías de formación: lista las descripciones y abre la ficha para editar.
	/// </summary>
	public sealed class TrainingCategoriesSelector : ListSelector<TrainingCategory>
	{
		public TrainingCategoriesSelector()
		{
			this.Text = "Categorías de Formación";

			Columns.Add("Description", "Nombre");
			Adapter = new TrainingCategoriesAdapter();
			DetailEditorType = typeof(TrainingCategoriesDetailForm);
		}
	}
}
