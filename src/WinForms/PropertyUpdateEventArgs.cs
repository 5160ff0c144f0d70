/*
 * Carries event data for a change to a control's value: the control, the old and new values, and a
 * flag a handler can set.
 */
using System;

namespace Sellario.WinForms {
    public sealed class PropertyUpdateEventArgs : EventArgs {
        private System.Windows.Forms.Control control;
        private object oldValue;
        private object newValue;
        private bool cancelUpdate;

        #region Properties
        /// <summary>
        /// Starts false. Setting it has an effect only if the code that raised the event reads it
        /// back afterward.
        /// </summary>
        public bool CancelUpdate {
            get { return cancelUpdate; }
            set { cancelUpdate = value; }
        }

        public object NewValue {
            get { return newValue; }
            set { newValue = value; }
        }

        public object OldValue {
            get { return oldValue; }
            set { oldValue = value; }
        }

        public System.Windows.Forms.Control Control {
            get { return control; }
            set { control = value; }
        }
        #endregion

        public PropertyUpdateEventArgs(System.Windows.Forms.Control control, object oldValue, object newValue) {
            this.control = control;
            this.newValue = newValue;
            this.oldValue = oldValue;
        }
    }
}
