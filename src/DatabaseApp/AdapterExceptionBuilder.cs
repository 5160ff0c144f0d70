/*
 * Wraps an exception in an AdapterException whose message EntityFormatter builds from the entity,
 * the operation and the error kind, all of which stay on the result.
 */
using System;
using Sellario.Data;

namespace Sellario.DatabaseApp
{
	internal static class AdapterExceptionBuilder
    {
		public static AdapterException Build(Entity item, DbOperation dbOperation, DbExceptionType exceptionType, Exception ex)
        {
			string message = EntityFormatter.GetExceptionMessage(item, dbOperation, exceptionType);
			return new AdapterException(message, ex, item, dbOperation, exceptionType);
		}
	}
}
