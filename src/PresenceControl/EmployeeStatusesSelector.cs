/*
 * Configures a list selector for EmployeeStatus items: sets its title, shows one column taken from
 * Description, and assigns the adapter and the detail form type it uses.
 */
using System.Windows.Forms;
using Sellario;
using Sellario.WinForms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    public sealed class EmployeeStatusesSelector : Sellario.DatabaseApp.WinForms.ListSelector<EmployeeStatus>
    {
        public EmployeeStatusesSelector()
        {
            this.Text = "Estados de Empleado";
            this.Columns.Add("Description", "Nombre");
            this.Adapter = new EmployeeStatusesAdapter();
            this.DetailEditorType = typeof(EmployeeStatusesDetailForm);
        }
    }
}
