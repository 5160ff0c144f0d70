using System;
using System.IO;
using Sellario.ConfigurationManagement;
using Sellario.Cryptography;

namespace Sellario.ConfigurationManagement
{
	/// <summary>
	/// Este tipo no puede ser heredado por otras clases
	/// </summary>
	internal static class ConfigurationEncription
	{
		private const string ENCRIPTION_DATA_FILE = "Security.config";
		
		/// <summary>
		/// Obtiene los datos de seguridad que se utilizan para 
		/// encryptar / desencryptar la información
		/// </summary>
		/// <returns>Un objeto instanciado con las propiedades 
		/// reales o NULL si el archivo de seguridad en disco no
		/// existe</returns>
		public static ConfigEncriptionProperties GetEncryptionData(string path)
		{
			// The file is read from the directory that holds path, not from path itself.
			string fullName = StringUtil.Concat(Path.DirectorySeparatorChar, new string[] { Path.GetDirectoryName(path), ENCRIPTION_DATA_FILE });
			if (!File.Exists(fullName))
				// Sin este archivo no se encryta nada
				return null;
			try // La lectura del archivo de seguridad
			{
				using (StreamReader sr = new StreamReader(fullName, System.Text.Encoding.Default))
				{
					ConfigEncriptionProperties prop = new ConfigEncriptionProperties();
					prop.Key = sr.ReadLine();
					sr.ReadLine(); // Comentarios
					sr.ReadLine(); // Comentarios
					sr.ReadLine(); // Comentarios
					prop.Entropy = sr.ReadLine();

					return prop;
				}
			}
			catch (Exception ex)
			{
				// Any read failure surfaces as ConfigurationException, with the cause as inner
				// exception.
				throw new ConfigurationException(GenResources.Error_InvalidSecurityConfigurationFile, ex);
			}

		}
		

	}
}
