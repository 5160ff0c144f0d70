/*
 * Configures the work-calendar list selector: its window title, one name column bound to
 * Description, its data adapter and the detail editor form.
 */
namespace Sellario.PresenceControl
{
    public sealed class WorkCalendarsSelector : Sellario.DatabaseApp.WinForms.ListSelector<WorkCalendar>
    {
        public WorkCalendarsSelector()
        {
            this.Text = "Calendarios Trabajo";
            Columns.Add("Description", "Nombre");
            this.Adapter = new WorkCalendarsAdapter();
            this.DetailEditorType = typeof(WorkCalendarsDetailForm);
        }
    }
}
