using System;

using Sellario.WinForms;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// Logs an exception in the application log and shows its message to the user.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void OnException(Exception ex)
        {
            AppLog.Write(ex);
            AppMsgBox.ShowError(ExceptionFormatter.FormatException(ex));
        }

        /// <summary>
        /// Same as OnException, with the given message shown before the exception's own.
        /// </summary>
        public static void LogAndMsgBox(string message, Exception ex)
        {
            AppLog.Write(ex);
            AppMsgBox.ShowError(message + Environment.NewLine + ExceptionFormatter.FormatException(ex));
        }
    }
}
