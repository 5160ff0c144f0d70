using System;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Drawing.Imaging;

namespace Sellario.ResourcesManagement
{
    public sealed class ResourcesManager
    {
        string resourcesFile;
        XmlDocument resourcesXml;

        public ResourcesManager(string resourcesFile)
        {
            this.resourcesFile = resourcesFile;
            this.resourcesXml = new XmlDocument();
            // No resolver, so the resource file cannot pull in external entities or DTDs while
            // loading.
            this.resourcesXml.XmlResolver = null;
            this.resourcesXml.Load(this.resourcesFile);
        }

        /// <summary>
        /// Retorna o establece un texto en el archivo de recursos
        /// </summary>
        public string this[string name]
        {
            get { return this.GetString(name); }
            set { this.SetString(name, value); }
        }

        /// <summary>
        /// Retorna el nombre de recurso de la cadena dada
        /// </summary>
        public string FindResourceName(string value)
        {
            // Returns the first entry whose value matches exactly, or null; entries without a
            // value child throw here.
            foreach (XmlNode node in this.resourcesXml.DocumentElement.GetElementsByTagName("data"))
            {
                if (GetFirstChild(node, "value").InnerText == value)
                    return node.Attributes["name"].Value;
            }
            return null;
        }

        public void SetString(string name, string value)
        {
            XmlNode node = this.GetResNode(name);
            
            // Create the node if it does not exist!
            if (node == null)
            {
                // A missing entry is appended with xml:space="preserve" so surrounding whitespace
                // in the text survives saving.
                node = this.CreateResNode(name, value);
                this.resourcesXml.DocumentElement.AppendChild(node);
                return;
            }

            // Set the value
            GetFirstChild(node, "value").InnerText = value;
        }

        private XmlNode CreateResNode(string name, string value)
        {
            XmlNode resNode = null;
            resNode = resNode = this.resourcesXml.CreateNode(XmlNodeType.Element, null, "data", null);

            XmlAttribute nameAttr = this.resourcesXml.CreateAttribute("name");
            nameAttr.Value = name;
            resNode.Attributes.Append(nameAttr);

            XmlAttribute spaceAttr = this.resourcesXml.CreateAttribute("xml:space");
            spaceAttr.Value = "preserve";
            resNode.Attributes.Append(spaceAttr);

            XmlNode valNode = this.resourcesXml.CreateNode(XmlNodeType.Element, null, "value", null);
            valNode.InnerText = value;
            resNode.AppendChild(valNode);

            return resNode;
        }

        /// <summary>
        /// Retorna el texto del recurso en el archivo de recursos
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetString(string name)
        {
            XmlNode node = this.GetResNode(name);
            if (node == null)
                return null;
            // Throws if the data node exists but has no value child.
            return GetFirstChild(node, "value").InnerText;
        }

        private XmlNode GetFirstChild(XmlNode node, string name)
        {
            if (node.HasChildNodes)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Child names are matched ignoring case, while GetResNode matches resource
                    // names case-sensitively.
                    if (string.Equals(child.Name, name, StringComparison.CurrentCultureIgnoreCase))
                        return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Retorna el nodo que describe el recurso en el archivo de recursos
        /// </summary>
        private XmlNode GetResNode(string name)
        {
            foreach (XmlNode node in this.resourcesXml.DocumentElement.GetElementsByTagName("data"))
            {
                if (node.Attributes != null)
                {
                    XmlAttribute attribute = node.Attributes["name"];
                    if (attribute != null && string.Equals(attribute.Value, name))
                        return node;
                }
            }
            return null;
        }

        public void Save()
        {
            // Changes are only kept in memory until Save writes them back to the same file.
            this.resourcesXml.Save(this.resourcesFile);
        }

		#region Imágenes

		/// <summary>
		/// Carga las imagenes de un archivo de recursos Incrustado, debe ingresar el
		/// "path" de la imagen en el ensamado
		/// </summary>
		public static Image LoadImage(string path)
		{
			// GetCallingAssembly is evaluated here, so the image comes from the assembly that
			// called this overload.
			return LoadImage(Assembly.GetCallingAssembly(), path);
		}

		/// <summary>
		/// Carga las imagenes de un archivo de recursos Incrustado en determinado tipo, debe ingresar el
		/// "path" de la imagen en el ensamado
		/// </summary>
		public static Image LoadImage(Type type, string path)
		{
			return LoadImage(type.Assembly, path);
		}

		/// <summary>
		/// Carga las imagenes de un archivo de recursos Incrustado en determinado ensamble, debe ingresar el
		/// "path" de la imagen en el ensamado
		/// </summary>
		public static Image LoadImage(Assembly assembly, string path)
		{
			string fullName = assembly.FullName;
			// The resource name is the assembly's simple name, the part of FullName before the
			// first comma, plus a dot and the path. Example: assembly "App, Version=..." and path
			// "Images.logo.png" give "App.Images.logo.png".
			string ensambleName = fullName.Substring(0, fullName.IndexOf(','));
			string imagePath = ensambleName + "." + path;

			// GetManifestResourceStream returns null for an unknown name, so a wrong path fails in
			// Image.FromStream.
			return Image.FromStream(assembly.GetManifestResourceStream(imagePath));
		}

		/// <summary>
		/// Carga las imagenes de un archivo de recursos Incrustado, debe ingresar el
		/// "path" de la imagen en el ensamado
		/// </summary>
		public static Image LoadImage(string path, bool isFullPath)
		{
			Assembly assembly = Assembly.GetCallingAssembly();
			if (!isFullPath)
			{
				return LoadImage(assembly, path);
			}
			// With isFullPath the path is used as the complete manifest resource name, with no
			// assembly prefix.
			return Image.FromStream(assembly.GetManifestResourceStream(path));
		}

		  #endregion

		#region Iconos

		/// <summary>
		/// Carga un icono en el ensamble que realiza la llamada
		/// </summary>
		public static Icon LoadIcon(string path)
		{
			return LoadIcon(Assembly.GetCallingAssembly(), path);
		}

		/// <summary>
		/// Carga un icono en determinado ensamble
		/// </summary>
		public static Icon LoadIcon(Assembly assembly, string path)
		{
			string fullName = assembly.FullName;
			string ensambleName = fullName.Substring(0, fullName.IndexOf(','));
			string imagePath = ensambleName + "." + path;

			return new Icon(assembly.GetManifestResourceStream(imagePath));
		}

		#endregion

		#region Archivos de Texto

		/// <summary>
		/// Carga un archivo de texto como cadena
		/// </summary>
		public static string LoadText(string name)
		{
			// Only the calling assembly is searched, and name must be the full manifest resource
			// name.
			Assembly compilation = Assembly.GetCallingAssembly();
			using (System.IO.Stream input = compilation.GetManifestResourceStream(name))
			{
				using (StreamReader reader = new StreamReader(input))
				{
					return reader.ReadToEnd();
				}
			}
		}  

		#endregion
    }
}
