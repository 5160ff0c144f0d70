using System;

namespace Sellario.WinForms
{
	/// <summary>
	/// A binding that names a missing property, or a value that can't be converted.
	/// </summary>
	[Serializable]
	public class BindingException : Exception
	{
		public BindingException(string message)
			: base(message)
		{
		}

		public BindingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
