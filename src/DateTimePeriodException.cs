/*
 * Sealed exception type that adds nothing to Exception; its three constructors forward an optional
 * message and inner exception to the base class.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Sellario {
    public sealed class DateTimePeriodException : Exception {
        public DateTimePeriodException() : base() { }
        public DateTimePeriodException(string message) : base(message) { }
        public DateTimePeriodException(string message, Exception inner) : base(message, inner) { }
    }
}
