using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Formulario para la edición de  movimientos en lista
    /// </summary>
    sealed public class MovementsListForm : DatabaseApp.WinForms.ListForm<Movement>
    {
        /// <summary>
        /// Crea un formulario para la edición de la tabla de movimientos.
        /// </summary>
        public MovementsListForm() : base(new MovementsListCtrl())
        {
            // The list control is supplied through the base constructor; only the window icon is
            // set here.
            this.Icon = Global.Icon;
        }
    }
}
