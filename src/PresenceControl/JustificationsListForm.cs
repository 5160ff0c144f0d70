/*
 * Displays Justification records by passing a new JustificationsListCtrl to the generic ListForm
 * base and giving the window the Global icon.
 */
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class JustificationsListForm : ListForm<Justification>
    {
        public JustificationsListForm()
            : base(new JustificationsListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
