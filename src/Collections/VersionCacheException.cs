/*
 * Serializable exception that carries only a message.
 */
using System;

namespace Sellario.Collections
{
	[Serializable()]
	public class VersionCacheException : Exception
	{
		public VersionCacheException(string message) : base(message) { }
	}
}
