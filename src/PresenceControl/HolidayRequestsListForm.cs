/*
 * Wraps a HolidayRequestsListCtrl in the generic list form for HolidayRequest items and gives it
 * the application icon.
 */
using System.Drawing;
using System.Windows.Forms;

using Sellario;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class HolidayRequestsListForm : ListForm<HolidayRequest>
    {
        public HolidayRequestsListForm()
            : base(new HolidayRequestsListCtrl())
        { 
            this.Icon = Global.Icon;
        }
    }
}
