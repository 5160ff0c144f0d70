#region Using Directives

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

#endregion

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Displays a list of work calendars
    /// </summary>
    
    public sealed class WorkCalendarsListForm : ListForm<WorkCalendar>
    {
        public WorkCalendarsListForm() : base(new WorkCalendarsListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
