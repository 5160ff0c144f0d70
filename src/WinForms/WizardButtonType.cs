namespace Sellario.WinForms
{
	/// <summary>
	/// Buttons of a wizard.
	/// </summary>
	public enum WizardButtonType
	{
		Back,
		Next,
		Finish,
		Cancel
	}
}
