/*
 * Turns a DataGridView into a read-only, full-row, single-selection list of work periods with
 * three bound columns: the period type, which fills the spare width, and start and end times shown
 * as hours and minutes.
 */
#region Using Directives

using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.WinForms;

#endregion

namespace Sellario.PresenceControl
{
    internal static class WorkPeriodsGridStyles
    {
        #region Methods
        public static void Apply(DataGridView grid)
        {
            // Turned off first so that only the three columns added below appear, whatever
            // properties the bound items expose.
            grid.AutoGenerateColumns = false;

            // Alternating Color
            grid.AlternatingRowsDefaultCellStyle.BackColor = Global.Config.Appearance.GridRowAlternatingBackColor;

            // General grid props
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.RowHeadersVisible = false;
            grid.ReadOnly = true;
            
 
            // Each call adds these columns again, so Apply should run once per grid.
            DataGridViewColumn column = GridUtil.CreateTextBoxColumn("Tipo", "PeriodTypeDescription", DataGridViewAutoSizeColumnMode.Fill);
            grid.Columns.Add(column);

            column = GridUtil.CreateTextBoxColumn("Inicio", "StartTime", 40, "HH:mm");
            grid.Columns.Add(column);

            column = GridUtil.CreateTextBoxColumn("Fin", "EndTime", 40, "HH:mm");
            grid.Columns.Add(column);
        }
        #endregion
    }
}
