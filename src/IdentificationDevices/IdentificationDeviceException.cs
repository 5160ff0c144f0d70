using System;

namespace Sellario.IdentificationDevices {
	/// <summary>
	/// Represents an exception that occurs in our IdentificationDevices library.
	/// </summary>
	public sealed class IdentificationDeviceException : Exception {

		/// <summary>
		/// Initializes a new instance of the <see cref="IdentificationDeviceException"/> class.
		/// </summary>
		public IdentificationDeviceException() : base() { }
		/// <summary>
		/// Initializes a new instance of the <see cref="IdentificationDeviceException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">The message that descibes the error.</param>
		public IdentificationDeviceException(string message) : base(message) { }
		/// <summary>
		/// Initializes a new instance of the <see cref="IdentificationDeviceException"/> class with a specified error message a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The message that descibes the error.</param>
		/// <param name="innerException">The exception that is the cause of the current exception. If the <paramref name="innerException"/> parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public IdentificationDeviceException(string message, Exception innerException) : base(message, innerException) { }
	}

}
