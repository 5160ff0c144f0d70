/*
 * Hosts a user list control in the generic list form, so a User can be browsed or picked.
 */
using Sellario.DatabaseApp.WinForms;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
    public sealed class UsersListForm : Sellario.DatabaseApp.WinForms.ListForm<User>
    {
        public UsersListForm()
            : base(new UsersListCtrl())
        {
            this.Icon = Sellario.DatabaseApp.Global.Icon;
        }
    }
}
