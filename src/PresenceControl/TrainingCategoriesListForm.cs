using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ventana de lista de categorías de formación.
    /// </summary>
    public sealed class TrainingCategoriesListForm : ListForm<TrainingCategory>
    {
        public TrainingCategoriesListForm()
            : base(new TrainingCategoriesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
