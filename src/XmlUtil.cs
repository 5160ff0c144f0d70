using System.Xml;

namespace Sellario
{
	public static class XmlUtil
	{
		/// <summary>
		/// Appends &lt;name&gt;value&lt;/name&gt; to the node.
		/// </summary>
		public static void AddChild(string name, object value, XmlNode node)
		{
			XmlElement child = node.OwnerDocument.CreateElement(name);
			child.InnerText = value.ToString();
			node.AppendChild(child);
		}
	}
}
