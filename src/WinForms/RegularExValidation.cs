/*
 * Checks a control's text against a regular expression and, when an ErrorProvider is attached,
 * shows or clears the given error message beside that control.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public class RegularExValidation : IValidation
    {
        private Control control;
        private ErrorProvider errorProvider;
        private string regularExpression;
        private Regex _regex;
        private Regex Regex
        {
            get
            {
                if (_regex == null)
                {
                    // Built on first use from the constructor's pattern and then reused, so an
                    // invalid pattern throws on the first Validate call.
                    _regex = new Regex(regularExpression);
                }
                return _regex;
            }
            set { _regex = value; }
        }
        private string errorMessage;
        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
            set { errorProvider = value; }
        }

        public Control Control
        {
            get { return control; }
            set { control = value; }
        }

        public RegularExValidation(Control control, string regularExpression, string errorMessage)
        {
            this.control = control;
            this.regularExpression = regularExpression;
            this.errorMessage = errorMessage;
        }

        public bool Validate()
        {
            // Null or empty text always passes, so the pattern only checks what was typed. IsMatch
            // succeeds on a match anywhere in the text unless the pattern is anchored.
            bool validated = string.IsNullOrEmpty(control.Text) || Regex.IsMatch(control.Text);

            if (errorProvider != null)
            {
                // Passing null clears any error shown earlier for this control.
                string error = validated ? null : errorMessage;
                errorProvider.SetError(control, error);
            }

            return validated;
        }
    }
}
