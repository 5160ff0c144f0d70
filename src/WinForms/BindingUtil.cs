/*
 * Static helpers for WinForms data binding. They move a BindingSource to a row chosen by id or by
 * DataRow, add query parameters to a dictionary while skipping null or empty values, and reset
 * input controls, recursing through nested containers. The private constructor blocks instances,
 * so only the static members are used.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Sellario.WinForms
{
	/// <summary>
	/// Rutinas utiles para el trabajo con origenes de datos binding.
	/// </summary>
	public sealed class BindingUtil
	{
		private BindingUtil() { }

		public static void SetCurrentById(BindingSource bindingSource, object id)
		{
			// Find searches the "id" property, so the underlying list must support searching on
			// that property.
			bindingSource.Position = bindingSource.Find("id", id);
		}

		public static void SetCurrent(BindingSource bindingSource, DataRow row)
		{
			// This is a linear scan comparing DataRow references. If no row matches, Position is
			// left unchanged.
			for (int i = 0; i < bindingSource.List.Count; i++)
			{
				DataRowView rowView = bindingSource.List[i] as DataRowView;

				// The check runs per item, so rows before a foreign item may still be compared
				// before the throw.
				if (rowView == null)
					throw new InvalidOperationException("The list needs to contain DataRowViews");

				if (rowView.Row == row)
				{
					bindingSource.Position = i;
					return;
				}
			}
		}

		public static void AddParameter(Dictionary<string, object> parameters, string name, string value)
		{
			// A null or empty value adds no entry, so the dictionary holds only the filters
			// actually given.
			if (String.IsNullOrEmpty(value)) return;

			// Without a wildcard the value is wrapped for a contains search, so "ana" becomes
			// "%ana%", while "an%" is passed as typed. Dictionary.Add throws if the name is
			// already present.
			if (value.IndexOf('%') == -1)
			{
				// busqueda de tipo contains
				parameters.Add(name, "%" + value + "%");
			}
			else
			{
				parameters.Add(name, value);
			}
		}

		public static void AddParameter(Dictionary<string, object> parameters, string name, object value, TypeCode typeCode)
		{
			if (value == null) return;

			if (value is string && String.IsNullOrEmpty((string)value)) return;

			// The value is converted to the requested type, e.g. "42" with TypeCode.Int32 gives
			// 42; text that does not parse throws.
			parameters.Add(name, Convert.ChangeType(value, typeCode));
		}

		public static void AddParameter(Dictionary<string, object> parameters, string name, object value)
		{
			if (value == null) return;

			if (value is string && String.IsNullOrEmpty((string)value)) return;

			parameters.Add(name, value);
		}

		public static void ClearControls(Control control)
		{
			foreach(Control item in control.Controls)
			{
				// Children are cleared before their container, depth first. The container itself
				// is then passed to Clear, which ignores types it does not list.
				if (item.HasChildren)
				{
					ClearControls(item);
				}
				Clear(item);
			}
		}

		/// <summary>
		/// Only the types tested below are reset; any other control is left untouched.
		/// </summary>
		public static void Clear(Control control)
		{
			if (control is ComboBox)
			{
				ComboBox comboBox = control as ComboBox;
				comboBox.SelectedIndex = -1;
				comboBox.SelectedIndex = -1;
				
				return;
			}

			if (control is TextBox || control is MaskedTextBox)
			{
				control.Text = String.Empty;
				return;
			}

			if (control is CheckBox)
			{
				((CheckBox)control).Checked = false;
				return;
			}

			if (control is RadioButton)
			{
				((RadioButton)control).Checked = false;
				return;
			}

			if (control is NullableDateTimePicker)
			{
				((NullableDateTimePicker)control).Value = null;
				return;
			}

			if (control is EntitySelector)
			{
				((EntitySelector)control).Clear();
				return;
			}
		}


		#region obsolete
		/// <summary>
		/// This obsolete member only forwards to ComboBoxUtil, which attaches the Delete-key
		/// handler.
		/// </summary>
		[Obsolete("use Sellario.WinForms.ComboBoxUtil", false)]
		public static void SetNullOnDelKeyDown(ComboBox combo)
		{
			ComboBoxUtil.SetNullOnDelKeyDown(combo);
		}

		#endregion obsolete
	}
}
