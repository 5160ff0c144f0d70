/*
 * Static front door for application logging. Every Write and Debug overload goes through one
 * shared LogWriter, except Write(Exception, string), which writes to a file the caller chooses.
 * Debug overloads log at Debug level and add a stack trace by default; Write overloads log at Info
 * level without one unless asked.
 */
using System;
using System.IO;

namespace Sellario.DatabaseApp
{
    public class AppLog
    {
        private static LogWriter logWriter;

        private static LogWriter LogWriter
        {
            get
            {
                if (logWriter == null)
                {
                    // The date is fixed when the writer is first created, so a process running
                    // past midnight keeps writing to the earlier day's file.
                    string fileName = string.Format("AppLog_{0}.log", DateTime.Now.ToString("dd-MM-yy"));
                    logWriter = new LogWriter(Path.Combine(AppUtil.LocalApplicationData, fileName));
                }
                return logWriter;
            }
            set { logWriter = value; }
        }

        public static void Write(Exception ex)
        {
            // A null exception is silently ignored.
            if (ex != null)
            {
                LogWriter.Exception(ex);
            }
        }

        public static void Debug(string message)
        {
            Write(message, LogLevel.Debug, true);
        }

        public static void Debug(string message, bool addStackTrace)
        {
            Write(message, LogLevel.Debug, addStackTrace);
        }


        public static void Write(string message)
        {
            Write(message, LogLevel.Info, false);
        }

        public static void Write(string message, bool addStackTrace)
        {
            Write(message, LogLevel.Info, addStackTrace);
        }

        public static void Write(string message, LogLevel level)
        {
            Write(message, level, false);
        }

        public static void Write(string message, LogLevel level, bool addStackTrace)
        {
            LogWriter.Write(message, level, addStackTrace);
        }

        public static void Write(Exception ex, string file)
        {
            // A fresh writer is made for each call; the shared writer and its file are not
            // involved.
            LogWriter l = new LogWriter(file);
            l.Exception(ex);
        }
    }
}
