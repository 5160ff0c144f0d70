/*
 * Sets up a ListSelector for experience categories with one column and a detail form for adding
 * new ones.
 */
using System.Windows.Forms;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl {
    public sealed class ExperienceCategoriesSelector: ListSelector<ExperienceCategory> {
        public ExperienceCategoriesSelector() {
            this.Text = "Categorías de Formación";

            // The header text stays hidden unless ListViewColumnHeaderStyle is changed.
            this.Columns.Add("Description", "Nombre");

            Adapter = new ExperienceCategoriesAdapter();
            DetailEditorType = typeof(ExperienceCategoriesDetailForm);
        }
    }
}
