/*
 * Defines a serializable plugin exception and two log classes built on LogManager: LogWriter
 * appends entries to an XML log and LogReader reads them back. Each public LogWriter method builds
 * a LogEntry and passes it to the private Write, which loads the document with
 * GetXmlDocument(true), appends the formatted element under the root, saves it to fileName and
 * then raises LogWrite. LogReader loads the document with GetXmlDocument(false) and parses each
 * "item" child of the root, counting entries that fail to parse instead of throwing.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data.Common;
using System.Resources;
using System.Management;
using System.Security.Principal;
using System.Collections.Generic;
using System.Security;

namespace Sellario.Plugins
{
	[Serializable]
	public class PluginException : Exception {
	
		public PluginException() { }
		
		public PluginException( string message ) : base( message ) { }
		
		public PluginException(string message, Exception innerException) : base(message, innerException) { }
		
	}
}
namespace Sellario
{
	public sealed class LogWriter : LogManager
	{
		// Delegate and event to support log events.
		public event EventHandler<LogWriteEventArgs> LogWrite;
	
		public LogWriter() : base() { }

		public LogWriter(string path) : base(path) { }

		public LogWriter(bool appendDateToFileName, string xmlRootName) : base(appendDateToFileName, xmlRootName) { }

		public LogWriter(string path, string root) : base(path, root) { }

		public void Exception(Exception ex)
		{
			Exception(ex, null);
		}

		public void Exception(Exception ex, string details)
		{
			LogEntry entry = ExceptionFormatter.Format(ex, details);
			Write(entry);
		}

		public void Severe(string message)
		{
			// Severe is recorded at LogLevel.Exception, not a level of its own, and asks for a
			// stack trace, as Medium and Low do and Info does not.
			LogEntry entry = new LogEntry(message, LogLevel.Exception, true);
			Write(entry);
		}

		public void Medium(string message)
		{
			LogEntry entry = new LogEntry(message, LogLevel.Medium, true);
			Write(entry);
		}

		public void Low(string message)
		{
			LogEntry entry = new LogEntry(message, LogLevel.Low, true);
			Write(entry);
		}

		public void Info(string message)
		{
			LogEntry entry = new LogEntry(message, LogLevel.Info, false);
			Write(entry);
		}

		public void Write(string message, LogLevel level)
		{
			// Defaults to no stack trace.
			Write(message, level, false);
		}

		public void Write(string message, LogLevel level, bool adStackTrace)
		{
			LogEntry entry = new LogEntry(message, level, adStackTrace);
			Write(entry);
		}

		private void Write(LogEntry entry)
		{
			try
			{
				// GET LATEST LOG DATA AS READ WRITABLE XML DOCUMENT
				XmlDocument doc = GetXmlDocument(true);

				// PARSE LOG ENTRY TO XML ELEMENT
				XmlElement element = LogEntryFormatter.Format(entry, doc);

				// ADD THIS ERROR OBJECT TO LOG XML
				doc.DocumentElement.AppendChild(element);

				// SAVE LOGGED ERROR 
				doc.Save(fileName);

				// RAISE WRITE NOTIFICATION EVENT
				if (LogWrite != null)
				{
					// Raised only after the save succeeds; an exception thrown by a handler
					// reaches the catch below just like a failed write.
					LogWrite(this, new LogWriteEventArgs(entry));
				}
			}
			catch (Exception ex)
			{
				// A bare throw keeps the original stack trace; otherwise the error is only printed
				// to the console and the entry is lost.
				if (ThrowExceptions)
					throw;
				else
					Console.WriteLine(ex.ToString());
			}
		}
	}
}
namespace Sellario
{
	public sealed class LogReader : LogManager
	{
		public LogReader() : base() { }

		public LogReader(string path) : base(path) { }

		public LogReader(bool appendDateToFileName, string xmlRootName) : base(appendDateToFileName, xmlRootName) { }

		public LogReader(string path, string root) : base(path, root) { }
		
		public List<LogEntry> ReadEntries(out int parsingExceptions)
		{
			parsingExceptions = 0;
			List<LogEntry> list = new List<LogEntry>();
			
			XmlDocument doc = GetXmlDocument(false);
			// With no document the empty list is returned and parsingExceptions stays 0.
			if (doc != null)
			{
				foreach (XmlNode node in doc.DocumentElement.SelectNodes("item"))
				{
					try
					{
						list.Add(LogEntry.Parse(node));
					}
					catch
					{
						// A bad item is skipped, so 5 items with 1 malformed give 4 entries and a
						// count of 1.
						parsingExceptions++;
					}
				}
			}

			return list;
		}
	}
}
