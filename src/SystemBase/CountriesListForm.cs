/*
 * Puts a CountriesListCtrl inside the generic ListForm for Country entities and gives the window
 * the application's shared icon.
 */
#region Using Directives

using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

#endregion

namespace Sellario.SystemBase
{
    /// <summary>
    /// Displays a list of countries
    /// </summary>
    
    public sealed class CountriesListForm : ListForm<Country>
    {
        public CountriesListForm() : base(new CountriesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
