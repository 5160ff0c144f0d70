/*
 * Province list window: the generic list form hosting a ProvincesListCtrl, with the shared
 * application icon.
 */
namespace Sellario.SystemBase
{
	public sealed class ProvincesListForm : DatabaseApp.WinForms.ListForm<Province>
	{
		public ProvincesListForm()
			: base(new ProvincesListCtrl())
		{
			Icon = DatabaseApp.Global.Icon;
		}
	}
}
