using System;
using System.Text;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// Formats exception messages.
    /// </summary>
    public sealed class ExceptionFormatter
    {
        /// <summary>
        /// Formats the terminating exception message.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>String representing the message.</returns>
        public static string FormatTerminatingException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(ex.Message);
            // Messages are written outermost first, one per line, down to the last inner
            // exception. Stack traces and exception types are left out. A null exception throws on
            // ex.Message.
            for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
            {
                sb.AppendLine(innerEx.Message);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formats the exception message.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>String representing the message.</returns>
        public static string FormatException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(ex.Message);
            // The output is the same as FormatTerminatingException, so a change to one has to be
            // copied to the other.
            for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
            {
                sb.AppendLine(innerEx.Message);
            }

            return sb.ToString();
        }
    }
}
