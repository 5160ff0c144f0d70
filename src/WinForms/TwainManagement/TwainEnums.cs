namespace Sellario.WinForms.TwainManagement
{
	/// <summary>
	/// What a window message means for the open TWAIN source.
	/// </summary>
	public enum TwainCommand
	{
		Not,
		Null,
		CloseRequest,
		CloseOk,
		TransferReady,
		DeviceEvent
	}

	/// <summary>
	/// Outcome of choosing the scanner.
	/// </summary>
	public enum TwainResult
	{
		Success,
		Cancel,
		Failure
	}
}
