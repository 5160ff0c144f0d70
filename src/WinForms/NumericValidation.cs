/*
 * Checks that a control's text parses as a double, treating empty text as valid, and sets or
 * clears a message on the error provider when one is assigned.
 */
using System;
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public class NumericValidation : IValidation
    {
        private Control control;
        private ErrorProvider errorProvider;

        public System.Windows.Forms.ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
            set { errorProvider = value; }
        }

        public System.Windows.Forms.Control Control
        {
            get { return control; }
            set { control = value; }
        }

        public NumericValidation(Control control)
        {
            this.control = control;
        }

        public bool Validate()
        {
            double d;
            // Double.TryParse here follows the current culture's number format; whitespace-only
            // text is not empty, so it is parsed and fails.
            bool valid = !String.IsNullOrEmpty(control.Text) ? Double.TryParse(control.Text, out d) : true;
            if (errorProvider != null)
            {
                string errorMsg = valid ? null : GenResources.ErrorNonNumericValue;
                // A null message clears any earlier error shown for the control.
                errorProvider.SetError(control, errorMsg);
            }

            return valid;
        }
    }
}
