/*
 * Shows the list of work day period types, using WorkPeriodTypesListCtrl and the global
 * application icon.
 */
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class WorkPeriodTypesListForm : ListForm<WorkDayPeriodType>
    {

        public WorkPeriodTypesListForm()
            : base(new WorkPeriodTypesListCtrl())
        {
            Icon = Global.Icon;
        }

    }
}
