using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Selector de empleados: lista los nombres y abre la ficha del empleado para editar.
	/// </summary>
	public sealed class EmployeesSelector : ListSelector<Employee>
	{
		public EmployeesSelector()
		{
			this.Text = "Empleados";

			Columns.Add("Name", "Nombre");
			Adapter = new EmployeesAdapter();
			DetailEditorType = typeof(EmployeesDetailForm);
		}
	}
}
