/*
 * Turns a DataTable into XML that carries its schema, and builds a new DataTable from that XML.
 */
using System.Data;
using System.IO;
using System.Xml;

namespace Sellario
{
    public static class DataTableUtil
    {
        /// <summary>
        /// Serializa un DataTable
        /// </summary>
        public static string Serialize(DataTable table)
        {
			// WriteXml throws for an unnamed table, so a name is set here, on the caller's own
			// table.
			if (string.IsNullOrEmpty(table.TableName))
			{
				table.TableName = "table1";
			}
            using (StringWriter sw = new StringWriter())
            {
                // The inline schema lets ReadXml rebuild the columns and their types in an empty
                // DataTable.
                table.WriteXml(sw, XmlWriteMode.WriteSchema, false);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Des-Serializa un DataTable
        /// </summary>
        public static DataTable DeSerialize(string xml)
        {
            using (StringReader sr = new StringReader(xml))
            {
                using (XmlTextReader reader = new XmlTextReader(sr))
                {
                    // No external resources are resolved, and any DTD makes the read throw.
                    reader.XmlResolver = null;
                    reader.DtdProcessing = DtdProcessing.Prohibit;
                    DataTable table = new DataTable();
                    table.ReadXml(reader);
                    return table;
                }
            }
        }
    }
}
