/*
 * Turns a DataSet into an XML string with its schema written inline, and reads such a string back
 * into a new DataSet, so tables, columns and types come back with the data.
 */
using System.Data;
using System.IO;
using System.Xml;

namespace Sellario
{
    public static class DatasetUtil
    {
        public static string Serialize(DataSet dataSet)
        {
            // The DataSet name becomes the XML root element, so an empty name is replaced first;
            // this renames the caller's own DataSet.
            if (string.IsNullOrEmpty(dataSet.DataSetName))
            {
                dataSet.DataSetName = "dataSet1";
            }
            
            using (StringWriter writer = new StringWriter())
            {
                dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        public static DataSet DeSerialize(string xml)
        {
            using (StringReader stringReader = new StringReader(xml))
            {
                using (XmlTextReader xmlTextReader = new XmlTextReader(stringReader))
                {
                    // DTDs are refused and no resolver is set, so reading never fetches outside
                    // entities.
                    xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                    xmlTextReader.XmlResolver = null;
                    DataSet dataSet = new DataSet();
                    dataSet.ReadXml(xmlTextReader);
                    return dataSet;
                }
            }
        }
    }
}
