using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Selector de movimentos
    /// </summary>
    public sealed class MovementsSelector : DatabaseApp.WinForms.ListSelector<Movement>
    {
        /// <summary>
        /// Constructor del selector de movimentos
        /// </summary>
        public MovementsSelector()
        {
            this.Text = "Movimientos de Empleados";
            this.Columns.Add("Description", "Nombre");
            // The adapter supplies the Movement rows listed; the single column binds to its
            // Description property.
            this.Adapter = new MovementsAdapter();
            // Editing a selected item opens this form type, created by the base selector.
            this.DetailEditorType = typeof(MovementsDetailForm);
        }
    }
}
