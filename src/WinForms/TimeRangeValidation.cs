/*
 * Checks that two TimeSelector controls form an increasing time range. The range is valid when
 * either selector has no value. When both have values, the max time must be strictly later than
 * the min. The min selector is stored in the same field as Control, so the error appears beside
 * it. The message comes from the constructor.
 */
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public class TimeRangeValidation:IValidation
    { 
        private string errorMessage;
        private Control control;
        private ErrorProvider errorProvider;
        private Sellario.WinForms.Controls.TimeSelector maxRange;
        public Sellario.WinForms.Controls.TimeSelector MaxRange
        {
            get { return maxRange; }
            set { maxRange = value; }
        }
        public Sellario.WinForms.Controls.TimeSelector MinRange
        {
            // Reads the shared control field back with 'as', so assigning a non-TimeSelector
            // through Control makes MinRange return null.
            get { return control as Sellario.WinForms.Controls.TimeSelector; }
            set { control = value; }
        }
        public ErrorProvider ErrorProvider
        {
            get
            {
                return errorProvider;
            }
            set
            {
                errorProvider = value;
            }

        }
        public Control Control
        {
            get
            {
                return control;
            }
            set
            {
                control = value;
            }
        }

        public TimeRangeValidation(Sellario.WinForms.Controls.TimeSelector minRange, Sellario.WinForms.Controls.TimeSelector maxRange,  string errorMessage)
        {

            this.control = minRange;
            this.maxRange = maxRange;
            this.errorMessage = errorMessage;
        }
        
        #region IValidation Members

        public bool Validate()
        {
            bool success;

            if (!MinRange.HasValue || !MaxRange.HasValue)
                success = true;
            else
                success = maxRange.Time.Value > MinRange.Time.Value;
            
            if (errorProvider != null)
            {
                string error = success ? null : errorMessage;
                // Passing null on success clears any message left from an earlier failed check.
                errorProvider.SetError(control, error);
            }
            return success;
        }
        #endregion
    }
}
