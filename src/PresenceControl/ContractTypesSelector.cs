/*
 * Configures a list selector for contract types with a Spanish title, a single description column,
 * its adapter and its detail editor form.
 */
using Sellario.Data;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl {
	public sealed class ContractTypesSelector : ListSelector<ContractType> {
		public ContractTypesSelector() {
			this.Text = "Tipos de Contrato";
			this.Columns.Add("Description", "Nombre");
			this.Adapter = new ContractTypesAdapter();
			this.DetailEditorType = typeof(ContractTypesDetailForm);
		}
	}
}
