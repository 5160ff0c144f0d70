/*
 * Binds one property of a WinForms control to a named property of a data-source type through
 * reflection, and moves values both ways. PullValue reads the source property, formats it for the
 * control property's type and writes it to the control, or to a ComboBox's SelectedValue.
 * PushValue runs the optional Validator, parses the control value into the source property's type
 * and writes it back. UpdateValueIfChanged compares both sides in formatted form and lets
 * PropertyUpdating handlers cancel the push, which puts the source value back on the control. The
 * PropertyInfo and Type lookups are found on first use and then kept, and SetStatus keeps Status
 * and the validator's error text in step.
 */
using System;
using System.Windows.Forms;
using System.Reflection;


namespace Sellario.WinForms {
    /// <summary>
    /// Represents a data binding
    /// This class supports the Sellario.WinForms infraestructure and is not
    /// intended to be used directly from your code.
    /// </summary>
    public class Binding {
        #region Private variables

        /// <summary>
        /// Type whose public property named by dataSourceProperty is read and written; the
        /// data-source instances are passed to each call.
        /// </summary>
        private Type dataSourceType;
        private Control control;
        private string formatString;
        private bool formattingEnabled;
        private object nullValue;
        private string dataSourceProperty;
        private string controlProperty;

        // Performance Optimization prpoerties
        private PropertyInfo _controlPropertyInfo;
        private PropertyInfo _sourcePropertyInfo;
        private Type _sourcePropertyType;
        private Type _controlPropertyType;

        private Validator validator;
        private BindingStatus status;
        private BindingMode bindingMode;
        private PushMode pushMode;


        public event EventHandler<PropertyUpdateEventArgs> PropertyUpdating;
        public event EventHandler<PropertyUpdateEventArgs> PropertyUpdated;
        #endregion

        #region Public properties

        public PushMode PushMode {
            get { return pushMode; }
            set { pushMode = value; }
        }

        public BindingMode BindingMode {
            get { return bindingMode; }
            set { bindingMode = value; }
        }

        public BindingStatus Status {
            get { return status; }
            set { status = value; }
        }

        public Validator Validator {
            get { return validator; }
            set { validator = value; }
        }

        /// <summary>
        /// When false, UpdateValueIfChanged returns false at once and nothing is pushed.
        /// </summary>
        private bool updateOnControlChange = true;
        public bool UpdateOnControlChange{
            get { return updateOnControlChange; }
            set { updateOnControlChange = value; }
        }

        /// <summary>
        /// Property value on the control
        /// </summary>
        public string ControlProperty {
            get { return controlProperty; }
            set { controlProperty = value; }
        }

        /// <summary>
        /// PropertyInfo on the control
        /// This value can be cached for fast access
        /// </summary>
        public PropertyInfo ControlPropertyInfo {
            // Looked up by name on the control's runtime type. Once found, the PropertyInfo is
            // kept, so setting Control or ControlProperty later does not clear it.
            get {
                if (_controlPropertyInfo == null) {
                    _controlPropertyInfo = control.GetType().GetProperty(controlProperty);

                    // A missing property raises BindingException here, on first use, not in the
                    // constructor.
                    if (_controlPropertyInfo == null) {
                        // Property does not exist of WinForms control
                        string message = string.Format(GenResources.ErrorCannotFindProperty,
                          controlProperty, control.Name);
                        throw new BindingException(message);
                    }
                }
                return _controlPropertyInfo;
            }
        }

        /// <summary>
        /// PropertyInfo on the data source
        /// This property can be cached for fast access
        /// </summary>
        public PropertyInfo SurcePropertyInfo {
            get {
                // Resolved against dataSourceType, not against any instance, so every data source
                // passed in is expected to be of that type.
                if (_sourcePropertyInfo == null) {
                    _sourcePropertyInfo = dataSourceType.GetProperty(dataSourceProperty);
                    AssertPropertyInfo(_sourcePropertyInfo);
                }
                return _sourcePropertyInfo;
            }
        }

        private void AssertPropertyInfo(PropertyInfo propertyInfo) {

            if (_sourcePropertyInfo == null) {
                string message = string.Format(GenResources.ErrorCannotFindPropertyInDataSource, 
                    dataSourceProperty);
                throw new BindingException(message);
            }
        }

        /// <summary>
        /// PropertyType of the data source value
        /// This property can be cached for fast access
        /// </summary>
        public Type SourcePropertyType {
            get {
                if (_sourcePropertyType == null) {
                    // Forces the SurcePropertyInfo lookup, so a missing source property throws
                    // here as well.
                    _sourcePropertyType = SurcePropertyInfo.PropertyType;
                }
                return _sourcePropertyType;
            }
        }

        /// <summary>
        /// PropertyType of the control value
        /// This property can be cached for fast access
        /// </summary>
        public Type ControlPropertyType {
            get {
                if (_controlPropertyType == null) {
                    _controlPropertyType = ControlPropertyInfo.PropertyType;
                }
                return _controlPropertyType;
            }
        }

        /// <summary>
        /// Data source property
        /// </summary>
        public string DataSourceProperty {
            get { return dataSourceProperty; }
            set { dataSourceProperty = value; }
        }

        /// <summary>
        /// Value that represents null
        /// </summary>
        public object NullValue {
            get { return nullValue; }
            set { nullValue = value; }
        }

        public bool FormattingEnabled {
            get { return formattingEnabled; }
            set { formattingEnabled = value; }
        }

        /// <summary>
        /// Format of the value on the control
        /// </summary>
        public string FormatString {
            get { return formatString; }
            set { formatString = value; }
        }

        /// <summary>
        /// Control
        /// </summary>
        public Control Control {
            get { return control; }
            set { control = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Shorter forms pass a null format and null NullValue, and push on ControlLeave.
        /// </summary>
        public Binding(Type dataSourceType, Control control, string controlProperty, string dataSourceProperty)
          : this(dataSourceType, control, controlProperty, dataSourceProperty, null, null, PushMode.ControlLeave) {
        }

        public Binding(Type dataSourceType, Control control, string controlProperty,
          string dataSourceProperty, string format)
          : this(dataSourceType, control, controlProperty, dataSourceProperty, format, null, PushMode.ControlLeave) {
        }

        public Binding(Type dataSourceType, Control control, string controlProperty,
          string dataSourceProperty, string format, object nullValue, PushMode pushMode) {

            this.dataSourceType = dataSourceType;
            this.control = control;
            this.controlProperty = controlProperty;
            this.dataSourceProperty = dataSourceProperty;
            this.formatString = format;
            this.nullValue = nullValue;

            this._controlPropertyInfo = null;
            this._sourcePropertyInfo = null;

            this.pushMode = pushMode;
            // Formatting is on only when a non-empty format string is given; null or "" leaves it
            // off.
            this.formattingEnabled = !string.IsNullOrEmpty(format);
        }

        #endregion

        #region Private methods

      /// <summary>
      /// Gets the date member value
      /// Uses a cached value for faster access
      /// </summary>
      private object GetDataMemberValue(object dataSource) {
            // A null data source gives null instead of a reflection call.
            if (dataSource == null) {
                return null;
            }
            return SurcePropertyInfo.GetValue(dataSource, null);
        }

        
        private object GetControlValue() {

            // Any exception from reading the property or from ValueParser.Parse reaches the
            // caller; UpdateValueIfChanged and PushValue catch it and set ParseError.
            object value = ControlPropertyInfo.GetValue(control, null);

            value = ValueParser.Parse(SourcePropertyType, value);

            return value;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// This method is called when the control value has beeen changed
        /// and the value should be checked.
        /// This allow the control changes to not be lost
        /// </summary>
        public bool UpdateValueIfChanged(object dataSource) {

            // No data source, or change tracking switched off, means nothing to compare, so the
            // call reports no change.
            if (dataSource == null || !updateOnControlChange) {
                return false;
            }
            bool changed;

            object controlValue;
            try {
                controlValue = GetControlValue();
            } catch (Exception e) {
                // A control value that cannot be parsed is not pushed; the exception message goes
                // to the validator as the error text.
                SetStatus(BindingStatus.ParseError, e.Message);
                return false;
            }
            // check new value
            object dataMemberValue = GetFormattedDataMemberValue(dataSource);
            // The parsed control value is formatted again before comparing, so both sides are in
            // the control's representation and a value that only differs in its raw form does not
            // count as a change.
            changed = !EqualValues(Format(controlValue), dataMemberValue);

            if (changed) {
                // The value has changed
                PropertyUpdateEventArgs args = new PropertyUpdateEventArgs(control,
                  dataMemberValue, controlValue);

                if (PropertyUpdating != null) {
                    PropertyUpdating(this, args);
                }

                if (!args.CancelUpdate) {
                    // Uses the private overload, so the Validator is not run on this path.
                    PushValue(dataSource, controlValue);
                    if (PropertyUpdated != null) {
                        PropertyUpdated(this, args);
                    }
                } else {
                    // A cancelled update puts the formatted source value back on the control,
                    // undoing the user's edit.
                    PullValueToControl(dataMemberValue);
                }

            }
            // Reached whether or not a change was pushed, clearing any earlier parse error.
            SetStatus(BindingStatus.Ok, null);
            return changed;
        }

        private object GetFormattedDataMemberValue(object dataSource) {
            object value = GetDataMemberValue(dataSource);
            return Format(value);
        }


        /// <summary>
        /// Null-safe comparison that relies on the first value's Equals, so boxed values of
        /// different types (an int 5 and a long 5) compare unequal.
        /// </summary>
        private bool EqualValues(object value1, object value2) {
            if (value1 == null) {
                return (value2 == null);
            }
            return value1.Equals(value2);
        }

        /// <summary>
        /// Formats for ControlPropertyType; ValueFormatter receives formattingEnabled and
        /// formatString as they stand.
        /// </summary>
        private object Format(object value) {
            return ValueFormatter.Format(ControlPropertyType, value, formattingEnabled,
              formatString);
        }

        /// <summary>
        /// Puts the data source value to the control
        /// </summary>
        public void PullValue(object dataSource) {
            object value;
            // A null data source still writes null to the control, clearing it.
            if (dataSource != null) {
                value = GetDataMemberValue(dataSource);
                value = Format(value);
            } else {
                value = null;
            }
            PullValueToControl(value);
        }

        /// <summary>
        /// Puts the control value to the data source
        /// </summary>
        public bool PushValue(object dataSource) {
            if (dataSource == null) {
                return false;
            }
            // A failed validation returns false without reading the control and leaves Status as
            // it was.
            if (validator != null) {
                if (!validator.Validate(control)) {
                    return false;
                }
            }
            bool result;
            try {
                object controlValue = GetControlValue();
                PushValue(dataSource, controlValue);
                SetStatus(BindingStatus.Ok, null);
                result = true;
            } catch (Exception e) {
                string message = string.Format(GenResources.ErrorReadingValue, e.Message);
                SetStatus(BindingStatus.ParseError, message);
                result = false;
            }
            return result;
        }

        private void PushValue(object dataSource, object value) {

            // A ComboBox bound through SelectedValue goes through its own path so an empty
            // selection is written as null.
            if (control is ComboBox && StringUtil.Equals(controlProperty, "SelectedValue")) {
                // Push value from ComboBox
                PushValueFromComboBox(dataSource, value);
                return;
            }

            // Push value
            SurcePropertyInfo.SetValue(dataSource, value, null);
        }

        private void PushValueFromComboBox(object dataSource, object value) {
            ComboBox combo = control as ComboBox;
            // With no item selected, null is written whatever value was parsed, so the source
            // property must accept null.
            if (combo.SelectedIndex == -1) {
                // No selected value
                SurcePropertyInfo.SetValue(dataSource, null, null);
                return;
            }

            SurcePropertyInfo.SetValue(dataSource, value, null);

        }

        #region PullValue methods

        private void PullValueToControl(object value) {
            ComboBox combo = control as ComboBox;
            // The ComboBox path is taken only with a non-empty ValueMember; the property name is
            // matched ignoring case.
            if (combo != null && !string.IsNullOrEmpty(combo.ValueMember) &&
                controlProperty.Equals("SelectedValue", StringComparison.InvariantCultureIgnoreCase)) {
                // This is a ComboBox
                PullValueToComboBox(combo, value);
            } else {
                ControlPropertyInfo.SetValue(Control, value, null);
            }
        }

        private void PullValueToComboBox(ComboBox combo, object value) {
            // A null value clears the selection instead of searching the items for null.
            if (value == null) {
                combo.SelectedIndex = -1;
                combo.SelectedIndex = -1;
                return;
            }
            combo.SelectedValue = value;
        }

        #endregion

        /// <summary>
        /// Any status other than Ok passes the message to the validator; Ok passes null, which
        /// clears its error for the control.
        /// </summary>
        private void SetStatus(BindingStatus status, string message) {
            this.status = status;
            if (validator != null) {
                if (status != BindingStatus.Ok) {
                    validator.SetError(control, message);
                } else {
                    validator.SetError(control, null);
                }
            }
        }

        #endregion
    }
}
