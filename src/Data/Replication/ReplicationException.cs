/*
 * Exception type for replication failures, carrying a message and, optionally, the exception that
 * caused it.
 */
using System;

namespace Sellario.Data.Replication
{
    public sealed class ReplicationException : Exception
    {
        public ReplicationException(string message) : base(message)
        {
        }
        public ReplicationException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
