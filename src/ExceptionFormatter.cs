/*
 * Turns an exception into an unreported LogEntry at Exception level, stamped with local time,
 * whose message joins the outer and every inner exception message.
 */
using System;
using System.Text;

namespace Sellario
{
	internal class ExceptionFormatter
	{
		private ExceptionFormatter()
		{
		}

		public static LogEntry Format(Exception ex, string details)
		{
			LogEntry entry = new LogEntry();
			entry.Message = FormatMessage(ex);
			entry.Level = LogLevel.Exception;
			entry.Date = DateTime.Now;
			entry.StackTrace = ex.StackTrace;
			entry.Details = details;
			entry.Reported = false;
			
			return entry;
		}
		
		public static string FormatMessage(Exception ex)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(ex.Message);
			sb.Append(Environment.NewLine);
			
			// Walks the InnerException chain: outer "A" with inner "B" gives "A", a newline, an
			// empty line, then ", Inner Exception: B" and a newline.
			while ((ex = ex.InnerException) != null) {
				sb.AppendLine();
				sb.AppendFormat(", Inner Exception: {0}", ex.Message);
				sb.AppendLine();
			}
			return sb.ToString();
		}
	}
}
