/*
 * Checks that a control holds a value, using ControlUtil.ValueIsNullOrEmpty. When an ErrorProvider
 * is assigned, the required-field message is shown beside the control on failure. ControlBackColor
 * is static, so every instance shares one color. The one-argument constructor passes true for
 * setBackColor.
 */
using System.Windows.Forms;
using System.Drawing;
namespace Sellario.WinForms
{
    public class RequiredValidation : IValidation 
    {
       
        private Control control;
        private ErrorProvider errorProvider;
        private static Color controlBackColor = Color.Gold;
        public static Color ControlBackColor
        {
            get { return controlBackColor; }
            set { controlBackColor = value; }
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

        public RequiredValidation(Control control) : this(control, true)
        {
        }
        public RequiredValidation(Control control, bool setBackColor)
        {
            this.control = control;
        }

        public bool Validate()
        {
            bool success = !ControlUtil.ValueIsNullOrEmpty(control);

            if (errorProvider != null)
            {
                // A null error clears any earlier message, so once the control holds a value its
                // error indicator is removed.
                string error = success ? null : GenResources.ErrorRequiredField;
                errorProvider.SetError(control, error);
            }
            return success;
        }
    }
}
