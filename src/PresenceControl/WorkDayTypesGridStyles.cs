using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Las columnas de WorkDaysGridStyles, con la descripción pintada por WorkDayTypeCell (una
    /// muestra del color de la jornada, del tipo de hora o del tipo de incidencia).
    /// </summary>
    static class WorkDayTypesGridStyles {
        public static void Apply(DataGridView grid) {
            WorkDaysGridStyles.Apply(grid);
            grid.Columns[0].CellTemplate = new WorkDayTypeCell();
        }
    }
}
