/*
 * Window listing incidence types: the generic ListForm base is given a new IncidenceTypesListCtrl,
 * and the form takes the shared application icon.
 */
using System.Drawing;
using System.Windows.Forms;
using Sellario.WinForms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class IncidenceTypesListForm: ListForm<IncidenceType>
    {
        public IncidenceTypesListForm(): base(new PresenceControl.IncidenceTypesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
