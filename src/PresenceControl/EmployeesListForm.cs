/*
 * Employee list window: the generic list form hosting an EmployeesListCtrl, with the application
 * icon.
 */
using System.Windows.Forms;

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
	public sealed class EmployeesListForm : ListForm<Employee>
	{
		public EmployeesListForm()
			: base(new EmployeesListCtrl())
		{
			Icon = Global.Icon;
		}
	}
}
