/*
 * Checks that the named columns of a grid hold a value in every row. Each empty required cell is
 * marked with an error text, and that text is cleared once the cell is filled. The error provider
 * is only stored here; errors show through the cells' own error text.
 */
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public class GridRequiredValidator : IValidation
    {
        private string[] requiredColumns;
        private DataGridView grid;
        private ErrorProvider errorProvider;
        public System.Windows.Forms.ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
            set { errorProvider = value; }
        }
        //not valid for this..
        public System.Windows.Forms.Control Control
        {
            get { return grid; }
            set { grid = value as DataGridView; }
        }

        public GridRequiredValidator(DataGridView grid, params string[] requiredColumns)
        {
            this.grid = grid;
            this.requiredColumns = requiredColumns;
        }

        public bool Validate()
        {
            bool valid = true;

            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (string requiredColumn in requiredColumns)
                {
                    DataGridViewCell cell = row.Cells[requiredColumn];
                    // The grid's placeholder new row has its error cleared and is not checked
                    // unless it is the current row, so an untouched blank row does not fail
                    // validation.
                    if (row.IsNewRow && row != grid.CurrentRow)
                    {
                        cell.ErrorText = null;                        
                    }
                    else if (cell.Value == null || cell.Value == System.DBNull.Value)
                    {
                        // The scan keeps going after a failure so that every empty required cell
                        // gets marked, not just the first one.
                        valid = false;
                        cell.ErrorText = GenResources.ErrorRequiredField;
                    }
                    else if (!string.IsNullOrEmpty(cell.ErrorText))
                    {
                        cell.ErrorText = null;
                    }
                }
            }

            return valid;
        }
    }
}
