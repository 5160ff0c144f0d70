/*
 * Carries event data that names a wizard button and says whether it should be enabled. Text is
 * optional and stays null unless set after construction.
 */
using System;

namespace Sellario.WinForms { 
    public class ButtonStatusEventArgs : EventArgs {
        private bool enabled;
        private WizardButtonType button;
        private string text;

        #region Properties
        public string Text {
            get { return text; }
            set { text = value; }
        }

        public WizardButtonType Button {
            get { return button; }
            set { button = value; }
        }

        public bool Enabled {
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        public ButtonStatusEventArgs(WizardButtonType button, bool enabled) {
            this.button = button;
            this.enabled = enabled;
        }
    }
}
