/*
 * Sets up the generic list selector for CurriculumnCategory: the window title, a single
 * Description column, the adapter, and CurriculumnCategoriesDetailForm as the detail editor type.
 */
namespace Sellario.PresenceControl
{
    public sealed class CurriculumnCategoriesSelector : DatabaseApp.WinForms.ListSelector<CurriculumnCategory>
    {
        public CurriculumnCategoriesSelector()
        {
            this.Text = "Categorías de Curriculumns";
            this.Columns.Add("Description", "Nombre");
            this.Adapter = new CurriculumnCategoriesAdapter();
            this.DetailEditorType = typeof(CurriculumnCategoriesDetailForm);
        }
    }
}
