/*
 * Declares a sealed exception that pairs a message with the underlying exception that caused it.
 */
using System.Xml.Serialization;
using System;

namespace Sellario.PresenceControl
{
    public sealed class WorkCalendarException : Exception
    {
        /// <summary>
        /// Both arguments go to the base Exception, so InnerException keeps the original failure.
        /// </summary>
        public WorkCalendarException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
