using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ventana de lista de situaciones laborales.
    /// </summary>
    public sealed class EmployeeStatusesListForm : ListForm<EmployeeStatus>
    {
        public EmployeeStatusesListForm()
            : base(new EmployeeStatusesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
