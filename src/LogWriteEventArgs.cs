using System;

namespace Sellario
{
	/// <summary>
	/// Data of the LogWriter.LogWrite event: the entry just saved.
	/// </summary>
	public sealed class LogWriteEventArgs : EventArgs
	{
		private LogEntry entry;

		public LogWriteEventArgs(LogEntry entry)
		{
			this.entry = entry;
		}

		public LogEntry Entry
		{
			get { return entry; }
		}
	}
}
