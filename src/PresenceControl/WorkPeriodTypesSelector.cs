/*
 * Selector for work-day period types that shows one name column and passes a
 * WorkDayPeriodTypesAdapter and WorkPeriodTypesDetailForm to the ListSelector base.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class WorkPeriodTypesSelector : ListSelector<WorkDayPeriodType>
    {
        public WorkPeriodTypesSelector()
        {
            Text = "Tipos de Horas";
            
            Columns.Add("Description", "Nombre");

            Adapter = new WorkDayPeriodTypesAdapter();
            DetailEditorType = typeof(WorkPeriodTypesDetailForm);
        }
    }
}
