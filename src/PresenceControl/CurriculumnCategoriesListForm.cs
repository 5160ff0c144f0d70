using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ventana de lista de categorías de curriculums.
    /// </summary>
    public sealed class CurriculumnCategoriesListForm : ListForm<CurriculumnCategory>
    {
        public CurriculumnCategoriesListForm()
            : base(new CurriculumnCategoriesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
