/*
 * Shows work day types in a list window, using a WorkDaysListCtrl and the application's shared
 * icon.
 */
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class WorkDaysListForm : ListForm<WorkDayType>
    {
        public WorkDaysListForm()
            : base(new WorkDaysListCtrl())
        {
            Icon = DatabaseApp.Global.Icon;
        }
    }
}
