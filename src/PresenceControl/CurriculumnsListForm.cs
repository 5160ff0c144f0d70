/*
 * Wraps a CurriculumnsListCtrl in a list form and gives it the shared application icon.
 */
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl {
	public sealed class CurriculumnsListForm : ListForm<Curriculumn> {
		public CurriculumnsListForm()
			: base(new CurriculumnsListCtrl()) {
			Icon = Global.Icon;
		}
	}
}
