using System.IO;
using System.Xml;
using System.Reflection;
using System.Text;

namespace Sellario
{
    /// <summary>
    /// Each instance keeps its own file name and root element name.
    /// </summary>
    public abstract class LogManager
    {
        protected string fileName;
        protected string xmlRoot = "APPLICATION_LOG";

        private bool throwExceptions;
        public bool ThrowExceptions
        {
            get { return throwExceptions; }
            set { throwExceptions = value; }
        }

        /// <summary>
        /// Defaults to log.xml beside the calling assembly.
        /// </summary>
        public LogManager()
        {
            // Load File Name
            string location = Assembly.GetCallingAssembly().Location;
            fileName = Path.Combine(Path.GetDirectoryName(location), "log.xml");
        }

        public LogManager(string path)
        {
            fileName = path;
        }

        public LogManager(bool appendDateToFileName, string xmlRootName)
        {
            // Load File Name
            string location = Path.GetDirectoryName(this.GetType().Assembly.Location);

            if (appendDateToFileName)
            {
                // Slashes from the short date are replaced because they are not allowed in file
                // names; other culture separators pass through unchanged.
                string nameFile = System.DateTime.Now.ToShortDateString();
                nameFile = nameFile.Replace("/", "-");
                fileName = Path.Combine(location, nameFile + " log.xml");
            }
            else
            {
                fileName = Path.Combine(location, "log.xml");
            }

            // This overload also sets the root element name used by CreateLogFile.
            xmlRoot = xmlRootName;
        }

        public LogManager(string path, string root)
        {
            // Load File Name
            fileName = path;

            xmlRoot = root;
        }

        /// <summary>
        /// Retorna o Xml Document do arquivo de log. Caso o arquivo não exista, o arquivo será criado.
        /// </summary>
        protected XmlDocument GetXmlDocument(bool createIfNotExists)
        {
            // Returns null when the file is missing and createIfNotExists is false.
            XmlDocument xmlDoc = null;
            // ------------------------
            // Carrega o arquivo de log
            // ------------------------

            if (!File.Exists(fileName))
            {
                if (createIfNotExists)
                    xmlDoc = CreateLogFile();
            }
            else
            {
                xmlDoc = new XmlDocument();

                using (StreamReader strRead = new StreamReader(fileName, Encoding.Default))
                {
                    try
                    {
                        xmlDoc.Load(strRead);
                    }
                    catch (XmlException)
                    {
                        // A file that won't parse is left in place; a fresh document is returned
                        // and fileName switches to a numbered name in the same folder, from the
                        // count of matching files there.
                        xmlDoc = CreateLogFile();
                        string fileNameNoExt = Path.GetFileNameWithoutExtension(fileName);
                        string directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
                        int count = Directory.GetFiles(directory, fileNameNoExt + "*").Length;
                        fileName = Path.Combine(directory, fileNameNoExt + "_" + count + Path.GetExtension(fileName));
                    }
                }
            }

            return xmlDoc;
        }

        /// <summary>
        /// Create a new Xml Log File
        /// </summary>
        protected XmlDocument CreateLogFile()
        {
            XmlDocument xmlDoc = new XmlDocument();

            // The root element is appended first so the declaration and comment can be inserted
            // before it.
            XmlElement element = xmlDoc.CreateElement(xmlRoot);
            xmlDoc.AppendChild(element);

            XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            // The declaration names iso-8859-1, while reading uses Encoding.Default.
            dec.Encoding = "iso-8859-1";
            dec.Standalone = "yes";

            XmlComment comments = xmlDoc.CreateComment("SCY Log File, Version 2.0");
            xmlDoc.InsertBefore(dec, element);
            xmlDoc.InsertBefore(comments, element);

            return xmlDoc;
        }
    }
}
