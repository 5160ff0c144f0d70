/*
 * Exception subclass whose two constructors pass a message, and optionally an inner exception, to
 * Exception.
 */
using System;
namespace Sellario.DatabaseApp
{
	public class ModelException : Exception
	{
		public ModelException( string msg ) : base( msg )
		{
		}

		public ModelException( string msg, Exception innerException ) : base( msg, innerException )
		{
		}
	}
}
