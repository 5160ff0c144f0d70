/*
 * Turns a log entry into an "item" element of the given document, with one child per field in a
 * fixed order, skipping fields that are null or whose text is empty.
 */
using System.Xml;

namespace Sellario
{
    internal static class LogEntryFormatter
    {
        public static XmlElement Format(LogEntry entry, XmlDocument document)
        {
            XmlElement root = document.CreateElement("item");

            AddChild("level", entry.Level, root);
            AddChild("message", entry.Message, root);
            AddChild("details", entry.Details, root);
            AddChild("date", entry.Date, root);
            AddChild("stackTrace", entry.StackTrace, root);
            AddChild("reported", entry.Reported, root);
            
            return root;
        }

        private static void AddChild(string name, object value, XmlNode node)
        {
            // Values whose text form is an empty string are dropped as well as nulls, so no blank
            // child element is written.
            if (value != null && value.ToString() != string.Empty)
            {
                XmlUtil.AddChild(name, value, node);
            }
        }
    }
}
