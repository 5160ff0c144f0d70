/*
 * Extends the date picker so it can hold no date while the native control keeps a real date
 * underneath. A flag marks the empty state, and the empty text is shown by replacing the base
 * custom format with a quoted literal. The control returns to a date when Value is assigned, when
 * a native date-change or user-string notification arrives, or when the base reports a date that
 * differs from the one saved on emptying. Each of these paths goes through SetToDateTimeValue,
 * which restores the display pattern. TimeMode adjusts the time part on read, and the Delete key
 * clears the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public sealed class NullableDateTimePicker : System.Windows.Forms.DateTimePicker, IInputControl
    {
        /// <summary>
        /// Mirrors the Win32 notification header carried in the lParam of WM_NOTIFY; sequential
        /// layout keeps Code at the native offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NMHDR
        {
            public IntPtr HwndFrom;
            public IntPtr IdFrom;
            public int Code;
        }

        private const int WM_ERASEBKGND = 0x0014;

        /// <summary>
        /// Paints the background while empty; it is replaced when BackColor changes and created on
        /// demand in WndProc.
        /// </summary>
        SolidBrush backBrush;

        private bool _isNull;
        private string _nullValue;
        private string _customFormat;
        private DateTimePickerFormat _format = DateTimePickerFormat.Long;
        private string _formatAsString;
        private EditorTimeMode timeMode;
        /// <summary>
        /// The base date at the moment of emptying; OnValueChanged compares against it to tell a
        /// real pick from a no-op.
        /// </summary>
        private DateTime valueWhenEmptied;


        public NullableDateTimePicker()
           : base()
        {
            // The base stays in Custom format permanently, so base.CustomFormat alone decides what
            // is displayed; the hiding Format property only records which pattern to write there.
            base.Format = DateTimePickerFormat.Custom;
            this.NullValue = " ";
            // Runs while _isNull is still false, so SetFormat writes the culture's long pattern
            // before Value = null replaces it with the empty text.
            this.Format = DateTimePickerFormat.Long;
            this.Value = null;
        }

        
        public EditorTimeMode TimeMode
        {
            get { return timeMode; }
            set { timeMode = value; }
        }
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }
        /// <summary>
        /// Disposes the old brush before swapping it, and invalidates so the next erase in WndProc
        /// uses the new color.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }
                base.BackColor = value;
                backBrush = new SolidBrush(value);
                Invalidate();
            }
        }          
        
        /// <summary>
        /// Never null: when empty it returns MaxValue in Max mode and MinValue otherwise, so it can
        /// serve as an open range bound.
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                var value = Value;
                if (value != null)
                {
                    return (System.DateTime)value;
                }
                else
                {
                    if (TimeMode == EditorTimeMode.Max)
                    {
                        return DateTime.MaxValue;
                    }
                    return DateTime.MinValue;
                }
            }
        }

        [Bindable(true)]
        [DefaultValue(null)]
        [Browsable(true)]
        public new object Value
        {
            get
            {
                if (_isNull) return null;

                // A base time of 14:30 reads as 00:00:00.000 in Min mode and as 23:59:59 with 59
                // milliseconds in Max mode.
                switch (timeMode)
                {
                    case EditorTimeMode.Min:
                        return new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 0, 0, 0, 0);
                    case EditorTimeMode.Max:
                        return new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 23, 59, 59, 59);
                    default:
                        return base.Value;
                }
                
            }
            set
            {
                // DBNull covers data-bound database columns; both it and null empty the control.
                if (value == null || value == DBNull.Value)
                {
                    SetToNullValue();
                    return;
                }
                // Any other non-DateTime object makes this cast throw InvalidCastException.
                var dateTime = (DateTime) value;
                // Out-of-range dates empty the control rather than reaching base.Value, which
                // would throw.
                if (dateTime < MinDate || dateTime > MaxDate)
                {
                    SetToNullValue();
                    return;
                }
                // Called before the assignment so the display pattern is restored and the
                // empty-to-date change is reported only if the control was empty.
                SetToDateTimeValue();
                base.Value = dateTime;                
            }
        }
        [Bindable(true)]
        [Browsable(true)]
        [DefaultValue(null)]
        public object BindableValue
        {
            get { return Value; }
            set { Value = value; }
        }

        [DefaultValue(DateTimePickerFormat.Long)]
        [Browsable(true)]
        [TypeConverter(typeof(Enum))]
        public new DateTimePickerFormat Format
        {
            get { return _format; }
            set
            {
                _format = value;
                // While empty, the null literal stays in base.CustomFormat; the new pattern is
                // applied when the control leaves the empty state.
                if (!_isNull)
                {
                    SetFormat();
                }
                OnFormatChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Only stored here; it reaches the display the next time SetFormat runs with Format set to
        /// Custom.
        /// </summary>
        public string CustomFormat
        {
            get { return _customFormat; }
            set { _customFormat = value; }
        }

        [Category("Behavior")]
        [Description("The string used to display null values in the control")]
        [DefaultValue(" ")]
        [Browsable(true)]
        public string NullValue
        {
            get { return _nullValue; }
            set { 
                _nullValue = value;
            }
        }

        /// <summary>
        /// Writes through to base.CustomFormat, the only pattern the base uses because its format
        /// is fixed to Custom.
        /// </summary>
        private string FormatAsString
        {
            get { return _formatAsString; }
            set
            {
                _formatAsString = value;
                base.CustomFormat = value;
            }
        }

        private void SetFormat()
        {
            // The culture is read at call time, so a later culture change shows only after
            // SetFormat runs again.
            var cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            var dateTimeFormat = cultureInfo.DateTimeFormat;

            switch (_format)
            {
                case System.Windows.Forms.DateTimePickerFormat.Long:
                    FormatAsString = dateTimeFormat.LongDatePattern;
                    break;
                case System.Windows.Forms.DateTimePickerFormat.Short:
                    FormatAsString = dateTimeFormat.ShortDatePattern;
                    break;
                case System.Windows.Forms.DateTimePickerFormat.Time:
                    FormatAsString = dateTimeFormat.ShortTimePattern;
                    break;
                case System.Windows.Forms.DateTimePickerFormat.Custom:
                    FormatAsString = CustomFormat;
                    break;
            }
        }

        private void SetToNullValue()
        {
            _isNull = true;
            valueWhenEmptied = base.Value;
            // Single quotes make the custom format print the text literally, so letters such as d
            // or M are not read as date specifiers; a null or empty value becomes a single space
            // so the box shows blank.
            base.CustomFormat = (_nullValue == null || _nullValue == string.Empty)
                ? " "
                : "'" + _nullValue + "'";
        }

        private void SetToDateTimeValue()
        {
            // Acts only when leaving the empty state, so assigning a date to a non-empty control
            // raises nothing here.
            if (_isNull)
            {
                SetFormat();
                _isNull = false;
                base.OnValueChanged(new EventArgs());
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (_isNull)
            {
                if (m.Msg == 0x4e)   // WM_NOTIFY
                {
                    // Only Code is needed from the header the lParam points to.
                    var nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
                    if (nmhdr.Code == -746 ||   // DTN_DATETIMECHANGE
                        nmhdr.Code == -722)     // DTN_USERSTRING
                    {
                        // Typing or picking a date while empty restores the date state; the
                        // message still passes to the base afterwards.
                        SetToDateTimeValue();
                    }
                }
                else
                {
                    if (m.Msg == NullableDateTimePicker.WM_ERASEBKGND)
                    {
                        // When enabled, the background is filled with BackColor and the message is
                        // consumed; a disabled control falls through to the default erase.
                        if (Enabled)
                        {                            
                            using (Graphics gr = Graphics.FromHdc(m.WParam))
                            {
                                if (backBrush == null)
                                {
                                    backBrush = new SolidBrush(BackColor);
                                }
                                gr.FillRectangle(backBrush, ClientRectangle);                            
                            }
                            return;
                        }
                    }
                }
            }
            base.WndProc(ref m);
        }        

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // SetToNullValue raises no event, so one is raised explicitly; the override passes
                // it on because base.Value still equals the date just saved in valueWhenEmptied.
                Value = null;                
                OnValueChanged(EventArgs.Empty);
            }
            base.OnKeyUp(e);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Mono's managed picker sends no WM_NOTIFY: a date picked while empty arrives here.
            if (_isNull && base.Value != valueWhenEmptied)
            {
                // A different date while empty means the user picked one; this call restores the
                // pattern and raises the event itself, and returning prevents raising it twice.
                SetToDateTimeValue();
                return;
            }
            base.OnValueChanged(eventargs);            
        }



        /// <summary>
        /// False only while the control is empty, since Value returns null solely in that state.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return Value != null;
            }
        }
    }
}
