/*
 * Fixed-size masked text box for entering a time of day as hours and minutes. Init sets a "00:00"
 * mask, centred text and key, text and focus handlers. The Time property parses the displayed text
 * into a Time, or null when it does not parse, and its setter writes either the formatted time or
 * a default chosen by TimeMode. Every text change, and every Time assignment, raises ValueChanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sellario.WinForms.Controls
{
    public class TimeSelector : MaskedTextBox, IInputControl
    {
        /// <summary>
        /// Size in pixels that the control is given at creation and forced back to on every resize.
        /// </summary>
        const int CONTROL_WIDTH = 38;
        const int CONTROL_HEIGHT = 21;

        private EditorTimeMode timeMode;

        public event EventHandler ValueChanged;

        public TimeSelector(){
            Init();
        }

        private void Init() {
            // Defines control size
            this.Size = new Size(CONTROL_WIDTH, CONTROL_HEIGHT);



            // TextAlign
            TextAlign = HorizontalAlignment.Center;

            Mask = "00:00";
            // The mask's prompt characters are hidden while the control does not have focus.
            HidePromptOnLeave = true;

            this.KeyDown += new KeyEventHandler(TimeSelector_KeyDown);
            this.TextChanged += new EventHandler(TimeSelector_TextChanged);
            this.GotFocus += new EventHandler(TimeSelector_GotFocus);
        }


        // (Select time when the control has focus)
        void TimeSelector_GotFocus(object sender, EventArgs e) {
          // Selects the whole text on focus so typing replaces the current time.
          this.SelectionStart = 0;
          this.SelectionLength = this.Text.Length;
        }

        // EditorTimeMode
        public EditorTimeMode TimeMode {
            get { return timeMode; }
            set { 
                timeMode = value;
                // Min and Max fill the text with the first and last minute of the day; any other
                // mode leaves the text as it is.
                if (timeMode == EditorTimeMode.Min) {
                    this.Text = "00:00";
                }
                else if (timeMode == EditorTimeMode.Max) {
                    this.Text = "23:59";
                }
            }
        }


        void TimeSelector_TextChanged(object sender, EventArgs e) {
            // Trigged ValueChanged event
            EventUtil.Invoke(ValueChanged, this);
        }

        void TimeSelector_KeyDown(object sender, KeyEventArgs e)
        {
            // Space is swallowed so it cannot be entered as a character in the mask.
            if (e.KeyCode == Keys.Space)
            {
                // (Avoid entering spaces)
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Right && SelectionStart == Text.Length)
            {
                ControlUtil.FocusNextControl(this, true);
            }
            else if (e.KeyCode == Keys.Left && SelectionStart == 0)
            {
                ControlUtil.FocusNextControl(this, false);
            }
        }

        /// <summary>
        /// Base handling is not called; the size is simply reset to the fixed size.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            // Avoid resize
            this.Size = new Size(CONTROL_WIDTH, CONTROL_HEIGHT);
        }

        #region IInputControl Members

        // Time
        public Time? Time {
            get {
                Time time;
                // Any text that Time.TryParse rejects, such as an incomplete entry, gives null.
                if (Sellario.Time.TryParse(GetTimeText(), out time)) {
                    return time;
                }
                return null;
            }
            set {
                if (value != null) {
                    this.Text = ((Time)value).ToShortTimeString();
                }
                else{
                    // Empty value
                    switch (timeMode) {
                        // A null value shows 00:00 in Min mode, 23:59 in Max mode and empty text
                        // otherwise.
                        case EditorTimeMode.Min:
                            this.Text = "00:00";
                            break;
                        case EditorTimeMode.Max:
                            this.Text = "23:59";
                            break;
                        default:
                            this.Text = String.Empty;
                            break;
                    }
                }
                // Trigger Vale Changed event to reset settings
                EventUtil.Invoke(ValueChanged, this);
            }
        }

        private string GetTimeText() {
            // Splits on the mask's colon and trims each side, so prompt spaces around the digits
            // are dropped before parsing.
            string[] s = this.Text.Split(':');
            return s[0].Trim() + ":" + s[1].Trim();
        }

        public bool HasValue{
            get { return this.Time.HasValue; }  
        }

        #endregion

    }
}
