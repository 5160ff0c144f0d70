/*
 * Holds one log record and rebuilds it from an XML element. A record has a message, a level, a
 * date, an optional stack trace, optional details and a reported flag. The live constructor stamps
 * the local time and can capture the caller's stack. The full constructor takes every field as
 * given, and Parse uses it after reading the child elements.
 */
using System;
using System.Xml;

namespace Sellario
{
    public sealed class LogEntry
    {
        public LogEntry()
        {
        }

        public LogEntry(String message, LogLevel level, Boolean addStackTrace)
        {
            this.Message = message;
            this.Level = level;
            this.Date = DateTime.Now;
            if (addStackTrace)
            {
                // Skips the top three frames (this constructor and the two calls above it), so the
                // stored text starts further up the call chain.
                this.StackTrace = new System.Diagnostics.StackTrace(3).ToString();
            }
        }

        public LogEntry(string message, LogLevel level, DateTime date, string stackTrace, string details, Boolean reported)
        {
            this.Message = message;
            this.Level = level;
            this.Date = date;
            this.StackTrace = stackTrace;
            this.Details = details;
            this.Reported = reported;
        }

        private String message;
        public String Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        private String details;
        public String Details
        {
            get { return this.details; }
            set { this.details = value; }
        }

        private String stackTrace;
        public String StackTrace
        {
            get { return this.stackTrace; }
            set { this.stackTrace = value; }
        }

        private Boolean reported;
        public Boolean Reported
        {
            get { return this.reported; }
            set { this.reported = value; }
        }

        private DateTime date;
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        private LogLevel level;
        public LogLevel Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        /// <summary>
        /// Reads child elements of node by name. Message, details and stackTrace are optional and
        /// become null when absent. Level, date and reported are required: if one is missing,
        /// SelectSingleNode returns null and reading InnerText throws NullReferenceException.
        /// </summary>
        public static LogEntry Parse(XmlNode node)
        {
            String details = null;
            String stackTrace = null;
            
            XmlNode messageNode = node.SelectSingleNode("message");
            String message = messageNode != null ? messageNode.InnerText : null;
            String logLevel = node.SelectSingleNode("level").InnerText;

            // Enum.Parse is case-sensitive here and throws ArgumentException for text that names
            // no LogLevel member.
            LogLevel level = (LogLevel)Enum.Parse(typeof(LogLevel), logLevel);
            XmlNode auxNode = node.SelectSingleNode("details");
            if (auxNode != null)
            {
                details = auxNode.InnerText;
            }

            auxNode = node.SelectSingleNode("stackTrace");
            if (auxNode != null)
            {
                stackTrace = auxNode.InnerText;
            }

            // DateTime.Parse reads the text with the current culture, and Boolean.Parse accepts
            // only "True" or "False" in any case. Either one throws FormatException on other text.
            DateTime date = DateTime.Parse(node.SelectSingleNode("date").InnerText);
            Boolean reported = Boolean.Parse(node.SelectSingleNode("reported").InnerText);

            LogEntry result = new LogEntry(message, level, date, stackTrace, details, reported);

            return result;
        }
    }
}
