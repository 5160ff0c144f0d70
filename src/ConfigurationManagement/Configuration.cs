using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Sellario.ConfigurationManagement
{
	/// <summary>
	/// XML configuration file of named sections under a root "Config" element. Paths use "/" as
	/// separator and may start with "/" or with the root name: "Config/Sprog", "/Config/Sprog" and
	/// "Sprog" name the same section. Objects are stored with XmlSerializer inside their section.
	/// </summary>
	public class Configuration : IDisposable
	{
		private const string ROOT = "Config";
		private string file;

		public Configuration(string file)
		{
			this.file = file;
		}

		/// <summary>
		/// For FormUtil, which asks for a plain (not encrypted) store.
		/// </summary>
		public Configuration(string file, bool encrypted)
			: this(file)
		{
		}

		/// <summary>
		/// Every write is saved at once, so nothing is left to release.
		/// </summary>
		public void Dispose()
		{
		}

		public string FileName
		{
			get { return file; }
		}

		/// <summary>
		/// Text of the section, or null when the file or the section does not exist.
		/// </summary>
		public string Read(string path)
		{
			XmlNode node = GetNode(Load(), path, false);
			return node == null ? null : node.InnerText;
		}

		/// <summary>
		/// Reads the section converted to T (IConvertible) with the invariant culture.
		/// </summary>
		public T Read<T>(string path)
		{
			return (T)Convert.ChangeType(Read(path), typeof(T), CultureInfo.InvariantCulture);
		}

		public void Write(object value, string path)
		{
			lock (this)
			{
				XmlDocument doc = Load() ?? NewDocument();
				GetNode(doc, path, true).InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
				doc.Save(file);
			}
		}

		/// <summary>
		/// Deserializes the object stored in the section; null when it is not there.
		/// </summary>
		public object ReadObject(Type type, string path)
		{
			XmlNode node = GetNode(Load(), path, false);
			if (node == null || !(node.FirstChild is XmlElement))
				return null;
			using (XmlNodeReader reader = new XmlNodeReader(node.FirstChild))
			{
				return new XmlSerializer(type).Deserialize(reader);
			}
		}

		public T ReadObject<T>(string path)
		{
			return (T)ReadObject(typeof(T), path);
		}

		/// <summary>
		/// Serializes the object into the section, replacing what it held.
		/// </summary>
		public void WriteObject(object value, string path)
		{
			lock (this)
			{
				XmlDocument doc = Load() ?? NewDocument();
				XmlNode node = GetNode(doc, path, true);
				node.RemoveAll();
				XmlDocument objectDoc = new XmlDocument();
				using (XmlWriter writer = objectDoc.CreateNavigator().AppendChild())
				{
					new XmlSerializer(value.GetType()).Serialize(writer, value);
				}
				node.AppendChild(doc.ImportNode(objectDoc.DocumentElement, true));
				doc.Save(file);
			}
		}

		private XmlDocument Load()
		{
			if (!File.Exists(file))
				return null;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc;
		}

		private static XmlDocument NewDocument()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			doc.AppendChild(doc.CreateElement(ROOT));
			return doc;
		}

		private static XmlNode GetNode(XmlDocument doc, string path, bool create)
		{
			if (doc == null)
				return null;
			string[] names = path.Trim('/').Split('/');
			XmlNode node = doc.DocumentElement;
			for (int i = (names[0] == ROOT && names.Length > 1) ? 1 : 0; i < names.Length; i++)
			{
				XmlNode child = node[names[i]];
				if (child == null)
				{
					if (!create)
						return null;
					child = node.AppendChild(doc.CreateElement(names[i]));
				}
				node = child;
			}
			return node;
		}
	}
}
