using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ventana de lista de tipos de contrato.
    /// </summary>
    public sealed class ContractTypesListForm : ListForm<ContractType>
    {
        public ContractTypesListForm()
            : base(new ContractTypesListCtrl())
        {
            Icon = Global.Icon;
        }
    }
}
