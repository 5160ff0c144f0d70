/*
 * Sets up a DataGridView as an employee picker. A narrow check-box column bound to "Selected" sits
 * before a name column and an organisation column that fills the remaining width. Call Apply once,
 * before binding, because each call appends another set of columns.
 */
namespace Sellario.PresenceControl
{
    using Sellario.DatabaseApp;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Sellario.WinForms;

    public static class ReportEmployeeSelectionGridStyles
    {
        public static void Apply(DataGridView grid)
        {
            // General
            grid.AutoGenerateColumns = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Sellario.DatabaseApp.Global.Config.Appearance.GridRowAlternatingBackColor;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToOrderColumns = true;
            // The grid stays editable; otherwise the check boxes in the first column could not be
            // ticked.
            grid.ReadOnly = false;

            // Columns
            DataGridViewColumn col = GridUtil.CreateCheckBoxColumn("", "Selected", 25);
            // The column is marked editable explicitly, so ticking works whatever default it was
            // created with.
            col.ReadOnly = false;
            grid.Columns.Add(col);

            col = GridUtil.CreateTextBoxColumn("Nombre", "Name", 250);
            grid.Columns.Add(col);

            col = GridUtil.CreateTextBoxColumn("Organización", "OrganizationDescription", DataGridViewAutoSizeColumnMode.Fill);
            // Only the organisation column is locked here; the name column keeps whatever
            // read-only state it was created with.
            col.ReadOnly = true;
            grid.Columns.Add(col);
        }
    }
}
