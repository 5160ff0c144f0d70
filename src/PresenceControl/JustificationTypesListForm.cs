/*
 * Builds the justification-type list form from ListForm, using a JustificationTypesListCtrl and
 * Global.Icon.
 */
using System.Windows.Forms;

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class JustificationTypesListForm: ListForm<JustificationType>
    {
        public JustificationTypesListForm(): base(new JustificationTypesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
