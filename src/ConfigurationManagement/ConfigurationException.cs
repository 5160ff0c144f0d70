using System;

namespace Sellario.ConfigurationManagement
{
	/// <summary>
	/// Error al leer o escribir la configuración.
	/// </summary>
	[Serializable()]
	public class ConfigurationException : Exception
	{
		public ConfigurationException(string message) : base(message) { }

		public ConfigurationException(string message, Exception innerException) : base(message, innerException) { }
	}
}
