namespace Sellario.WinForms
{
	/// <summary>
	/// Outcome of the last transfer of a Binding.
	/// </summary>
	public enum BindingStatus
	{
		Ok,
		ParseError
	}

	/// <summary>
	/// Direction of a Binding: ReadOnly bindings only show the data source value and never write it.
	/// </summary>
	public enum BindingMode
	{
		TwoWay,
		ReadOnly
	}

	/// <summary>
	/// When a Binding writes the control value to the data source.
	/// </summary>
	public enum PushMode
	{
		ControlLeave,
		Manual,
		EndEdit
	}

	/// <summary>
	/// Direction of BindingManager.UpdateCurrent: fill the controls from the item, or the item from
	/// the controls.
	/// </summary>
	public enum UpdateType
	{
		UpdateControls,
		UpdateSource
	}
}
