/*
 * Checks a group of WinForms controls as all-or-nothing: the group is valid when all are empty or
 * all hold a value, and invalid when only some do. Validate counts the filled controls, then, if
 * an ErrorProvider is set, flags the empty ones on failure and clears every error on success.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public class RequiredAllIfAnyHasValueValidation : IValidation
    {
        Control control;
        List<Control> controls = new List<Control>();
        ErrorProvider errorProvider;
        static Color controlBackColor = Color.Gold;

        /// <summary>
        /// The primary control always comes first in the list, followed by the params array; a null
        /// array leaves the primary control alone in the list. Setting Control later does not
        /// change the list.
        /// </summary>
        public RequiredAllIfAnyHasValueValidation(Control control, params Control[] controls)
        {
            this.control = control;
            this.controls.Add(control);
            
            if (controls != null)
	        {
                this.controls.AddRange(controls);
            }
        }
        
        public List<Control> Controls
        {
            get { return controls; }
            set { controls = value; }
        }

        public static Color ControlBackColor
        {
            get { return controlBackColor; }
            set { controlBackColor = value; }
        }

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

        public bool Validate()
        {
            bool validated = ValidateControls();

            if (errorProvider != null)
            {
                SetErrors(validated);
            }

            return validated;
        }
        
        private bool ValidateControls()
        {
            int filled = 0;

            foreach (Control control in controls)
            {
                if (!ControlUtil.ValueIsNullOrEmpty(control))
                {
                    filled++;
                }
            }

            // For example, with three controls and one filled, 1 is neither 0 nor 3, so the group
            // is invalid.
            return filled == 0 || filled == controls.Count;
        }

        private void SetErrors(bool validated)
        {
            string errorText;

            foreach (Control control in controls)
            {
                // On failure, filled controls get a null error, which clears any error set on them
                // earlier.
                errorText = (validated == false && ControlUtil.ValueIsNullOrEmpty(control)) ? GenResources.ErrorRequiredField : null;
                errorProvider.SetError(control, errorText);            
            }
        }        
    }
}
