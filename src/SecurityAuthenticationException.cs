using System;

namespace Sellario
{
	/// <summary>
	/// Signals a failure while authenticating a user.
	/// </summary>
	[Serializable()]
	public class SecurityAuthenticationException : Exception
	{
		public SecurityAuthenticationException(string message, Exception innerException) : base(message, innerException) { }
	}
}
