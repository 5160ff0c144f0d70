/*
 * Sets up the workday-type list selector: its title, a Description name column, its data adapter
 * and the form opened to edit details.
 */
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class WorkDaysSelector : ListSelector<WorkDayType>
    {
        public WorkDaysSelector()
        {
            this.Text = "Jornadas";
            Columns.Add("Description", "Nombre");
            this.Adapter = new WorkDayTypesAdapter();
            this.DetailEditorType = typeof(WorkDaysDetailForm);
        }
    }
}
