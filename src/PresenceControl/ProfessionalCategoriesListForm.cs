/*
 * Builds the professional categories list window by passing a new ProfessionalCategoriesListCtrl
 * to the ListForm base and setting the application icon.
 */
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ventana de lista de categorías profesionales.
    /// </summary>
    public sealed class ProfessionalCategoriesListForm : ListForm<ProfessionalCategory>
    {
        /// <summary>
        /// Each form instance gets its own newly created list control.
        /// </summary>
        public ProfessionalCategoriesListForm()
            : base(new ProfessionalCategoriesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
