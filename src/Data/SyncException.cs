using System;

namespace Sellario.Data
{
	/// <summary>
	/// Error raised while synchronizing the changes of a row.
	/// </summary>
	[Serializable]
	public class SyncException : Exception
	{
		public SyncException(string message) : base(message) { }
		public SyncException(string message, Exception innerException) : base(message, innerException) { }
	}
}
