using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Binds the controls of a detail form to the properties of the current item: setting Current
	/// fills the controls, and the controls write back on leave, on EndEdit or on demand according
	/// to their PushMode. ReadOnly bindings only show the item's value.
	/// </summary>
	public class BindingManager<T> where T : class
	{
		private T current;
		private List<Binding> bindings = new List<Binding>();
		private Validator validator = new Validator();
		private ControlValueChangeTracker changeTracker = new ControlValueChangeTracker();
		private bool isUpdatingControl;

		/// <summary>
		/// The user changed a bound control; not raised while the manager fills the controls.
		/// </summary>
		public event EventHandler ControlChanged;
		public event EventHandler<PropertyUpdateEventArgs> PropertyUpdated;

		public BindingManager()
		{
			changeTracker.ControlChanged += new EventHandler(changeTracker_ControlChanged);
		}

		public T Current
		{
			get { return current; }
			set
			{
				current = value;
				Pull(bindings);
			}
		}

		/// <summary>
		/// True while values are being put into the controls.
		/// </summary>
		public bool IsUpdatingControl
		{
			get { return isUpdatingControl; }
		}

		public void AddBinding(Control control, string controlProperty, string dataSourceProperty)
		{
			AddBinding(control, controlProperty, dataSourceProperty, BindingMode.TwoWay, PushMode.ControlLeave);
		}

		public void AddBinding(Control control, string controlProperty, string dataSourceProperty, BindingMode bindingMode)
		{
			AddBinding(control, controlProperty, dataSourceProperty, bindingMode, PushMode.ControlLeave);
		}

		public void AddBinding(Control control, string controlProperty, string dataSourceProperty, PushMode pushMode)
		{
			AddBinding(control, controlProperty, dataSourceProperty, BindingMode.TwoWay, pushMode);
		}

		private void AddBinding(Control control, string controlProperty, string dataSourceProperty, BindingMode bindingMode, PushMode pushMode)
		{
			Binding binding = new Binding(typeof(T), control, controlProperty, dataSourceProperty, null, null, pushMode);
			binding.BindingMode = bindingMode;
			binding.UpdateOnControlChange = bindingMode != BindingMode.ReadOnly;
			binding.Validator = validator;
			binding.PropertyUpdated += new EventHandler<PropertyUpdateEventArgs>(binding_PropertyUpdated);
			if (pushMode == PushMode.ControlLeave)
				control.Leave += new EventHandler(control_Leave);
			changeTracker.Add(control);
			bindings.Add(binding);
		}

		public void AddValidation(IValidation validation)
		{
			validator.Add(validation);
		}

		/// <summary>
		/// Runs every validation; when all pass, the controls not yet left write their pending
		/// values so that no change is lost.
		/// </summary>
		public bool Validate()
		{
			if (!validator.Validate())
				return false;
			Push(current, PushMode.ControlLeave);
			return true;
		}

		/// <summary>
		/// Drops the current item and empties the controls and their errors.
		/// </summary>
		public void Clear()
		{
			Current = null;
			validator.ErrorProvider.Clear();
		}

		/// <summary>
		/// Puts the current item's value back into one control.
		/// </summary>
		public void Read(Control control)
		{
			Pull(bindings.FindAll(b => b.Control == control));
		}

		/// <summary>
		/// Writes the value of one control into the current item, whatever its PushMode.
		/// </summary>
		public void UpdateCurrent(Control control)
		{
			foreach (Binding binding in bindings.FindAll(b => b.Control == control))
				binding.UpdateValueIfChanged(current);
		}

		/// <summary>
		/// Sets a property of the current item and shows the new value in its controls.
		/// </summary>
		public void UpdateCurrent(string property, object value)
		{
			if (current == null)
				return;
			typeof(T).GetProperty(property).SetValue(current, value, null);
			List<Binding> updated = bindings.FindAll(b => b.DataSourceProperty == property);
			Pull(updated);
			foreach (Binding binding in updated)
				OnPropertyUpdated(new PropertyUpdateEventArgs(binding.Control, null, value));
		}

		/// <summary>
		/// UpdateControls makes item the current one and fills the controls from it; UpdateSource
		/// makes it the current one and fills it from the controls.
		/// </summary>
		public void UpdateCurrent(T item, UpdateType type)
		{
			if (type == UpdateType.UpdateControls)
			{
				Current = item;
				return;
			}
			current = item;
			foreach (Binding binding in bindings)
				binding.UpdateValueIfChanged(item);
		}

		/// <summary>
		/// Writes the EndEdit bindings, and the controls not yet left, into the current item.
		/// </summary>
		public void EndEdit()
		{
			Push(current, PushMode.EndEdit);
			Push(current, PushMode.ControlLeave);
		}

		private void Push(T item, PushMode pushMode)
		{
			foreach (Binding binding in bindings)
			{
				if (binding.PushMode == pushMode)
					binding.UpdateValueIfChanged(item);
			}
		}

		private void Pull(List<Binding> list)
		{
			isUpdatingControl = true;
			try
			{
				foreach (Binding binding in list)
					binding.PullValue(current);
			}
			finally
			{
				isUpdatingControl = false;
			}
		}

		private void control_Leave(object sender, EventArgs e)
		{
			foreach (Binding binding in bindings)
			{
				if (binding.Control == sender && binding.PushMode == PushMode.ControlLeave)
					binding.UpdateValueIfChanged(current);
			}
		}

		private void binding_PropertyUpdated(object sender, PropertyUpdateEventArgs e)
		{
			OnPropertyUpdated(e);
		}

		private void OnPropertyUpdated(PropertyUpdateEventArgs e)
		{
			if (PropertyUpdated != null)
				PropertyUpdated(this, e);
		}

		private void changeTracker_ControlChanged(object sender, EventArgs e)
		{
			if (!isUpdatingControl && ControlChanged != null)
				ControlChanged(sender, e);
		}
	}
}
