using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Selector de usuarios
	/// </summary>
	public sealed class UsersSelector : ListSelector<User>
	{
		public UsersSelector()
		{
			Text = "Usuarios";
			// Shows the Name property under the heading Nombre.
			Columns.Add("Name", "Nombre");
			Adapter = new UsersAdapter();
			DetailEditorType = typeof(UsersDetailForm);
		}
	}
}
