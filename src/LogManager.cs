using System.IO;
using System.Xml;
using System.Reflection;
using System.Text;

namespace Sellario
{
    /// <summary>
    /// Static fileName and xmlRoot are shared by every instance, so the last constructor that runs
    /// decides the file and root for all.
    /// </summary>
    public abstract class LogManager
    {
        protected static string fileName;
        protected static string xmlRoot;

        private bool throwExceptions;
        public bool ThrowExceptions
        {
            get { return throwExceptions; }
            set { throwExceptions = value; }
        }

        /// <summary>
        /// Static defaults: the root element name and log.xml beside the calling assembly.
        /// </summary>
        static LogManager()
        {
            // Config
            xmlRoot = "APPLICATION_LOG";

            // Load File Name
            string location = Assembly.GetCallingAssembly().Location;
            // Keeps the trailing backslash, so the path then has a doubled separator before
            // log.xml.
            location = location.Substring(0, location.LastIndexOf('\\') + 1);
            fileName = location + @"\log.xml";
        }

        public LogManager()
        {
            // Load File Name
            string location = Assembly.GetCallingAssembly().Location;
            location = location.Substring(0, location.LastIndexOf('\\') + 1);
            fileName = location + @"\log.xml";
        }

        public LogManager(string path)
        {
            fileName = path;
        }

        public LogManager(bool appendDateToFileName, string xmlRootName)
        {
            // Load File Name
            string location = this.GetType().Assembly.Location;
            location = location.Substring(0, location.LastIndexOf('\\') + 1);

            if (appendDateToFileName)
            {
                // Slashes from the short date are replaced because they are not allowed in file
                // names; other culture separators pass through unchanged.
                string nameFile = System.DateTime.Now.ToShortDateString();
                nameFile = nameFile.Replace("/", "-");
                fileName = location + @"\" + nameFile + " log.xml";
            }
            else
            {
                fileName = location + @"\log.xml";
            }

            // This overload also replaces the shared root element name used by CreateLogFile.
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
        protected static XmlDocument GetXmlDocument(bool createIfNotExists)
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
                        // and fileName switches to a numbered name, from the count of matching
                        // files in LocalApplicationData.
                        xmlDoc = CreateLogFile();
                        string fileNameNoExt = Path.GetFileNameWithoutExtension(fileName);
                        int count = Directory.GetFiles(AppUtil.LocalApplicationData, fileNameNoExt + "*").Length;
                        // The new name has no directory, so it resolves against the current
                        // working directory.
                        fileName = fileNameNoExt + "_" + count + Path.GetExtension(fileName);
                    }
                }
            }

            return xmlDoc;
        }

        /// <summary>
        /// Create a new Xml Log File
        /// </summary>
        protected static XmlDocument CreateLogFile()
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
