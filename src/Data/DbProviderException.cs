/*
 * Exception type for provider errors, derived from DataException, whose constructors pass their
 * arguments straight to the base.
 */
using System;

namespace Sellario.Data
{
	public sealed class DbProviderException : System.Data.DataException
	{
		public DbProviderException()											: base() {}
		public DbProviderException(string message)							: base(message) {}
		public DbProviderException(string message, Exception innerException): base(message, innerException) {}
	}
}
