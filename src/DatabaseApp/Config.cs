using System;
using System.Reflection;
using System.Xml.Serialization;
using Sellario.ConfigurationManagement;
using Sellario.Data;
using Sellario.Logging;
using Sellario.Net;

namespace Sellario.DatabaseApp
{
	/// <summary>
	/// Centralized configuration in the application.
	/// Proxies all configuration settings to the under-laying ConfigurationManager.
	/// If you need to access configuration values using a path syntax e.g. "Config/hello/homer",
	/// then you should use the ConfigurationManager, which allows this kind of access.
	/// The following syntaxes are allowed:
	/// ReadConfig("Konfiguration/Sprog");
	/// ReadConfig("Config/Sprog");
	/// ReadConfig("/Config/Sprog");
	/// ReadConfig("Sprog");
	/// </summary>
	/// <remarks>
	/// Do not remove the attributes Obfuscation and XmlInclude, to ensure that
	/// serialization works.
	/// </remarks>
	[Obfuscation(Exclude = true)]
	[XmlInclude(typeof (SecurityConfig))]
	[XmlInclude(typeof (SmtpConfig))]
	public class Config
	{
		/// <summary>
		/// Each section is created on first read, so a section missing from the XML yields default
		/// settings instead of null.
		/// </summary>
		private SecurityConfig security;
		private AppearanceConfig appearance;

		//-------- Values saved to XML ---------------
		private Configuration configurationManager;
		private LicenseConfig licenseConfig;
		private SystemConfig systemConfig;
		private DatabaseConfig localDatabaseConfig;
		private SmtpConfig smtpConfig;

		#region Properties

		/// <summary>
		/// Excluded from the XML. It must be assigned after loading, before the indexer, Read,
		/// Write or ReadObject are used.
		/// </summary>
		[XmlIgnore]
		public Configuration ConfigurationManager
		{
			get { return configurationManager; }
			set { configurationManager = value; }
		}

		/// <summary>
		/// Get-only, so XmlSerializer skips it. The value is stored in SystemConfig.
		/// </summary>
		public int IdServer
		{
			get { return SystemConfig.IdServer; }
		}

		/// <summary>
		/// Gets the applications run mode e.g. WindowsApplication or ShellApplication.
		/// </summary>
		public AppRunMode RunMode
		{
			// Get-only and not serialized; the value comes from LicenseConfig.
			get { return LicenseConfig.RunMode; }
		}

		public bool DebugMode
		{
			get { return SystemConfig.DebugMode; }
		}

		/// <summary>
		/// Gets the system configuration.
		/// </summary>
		public SystemConfig SystemConfig
		{
			get
			{
				if (systemConfig == null)
				{
					systemConfig = new SystemConfig();
				}
				return systemConfig;
			}
			set { systemConfig = value; }
		}

		/// <summary>
		/// Gets the license configuration. This controls what
		/// application mode e.g. TCP, Shell, Foo is to run.
		/// </summary>
		public LicenseConfig LicenseConfig
		{
			get
			{
				if (licenseConfig == null)
				{
					licenseConfig = new LicenseConfig();
				}
				return licenseConfig;
			}
			set { licenseConfig = value; }
		}

		/// <summary>
		/// Gets the database configuration.
		/// </summary>
		public DatabaseConfig LocalDatabaseConfig
		{
			get
			{
				if (localDatabaseConfig == null)
				{
					localDatabaseConfig = new DatabaseConfig();
				}
				return localDatabaseConfig;
			}
			set { localDatabaseConfig = value; }
		}

		/// <summary>
		/// The appearance setting for the whole application.
		/// </summary>
		public AppearanceConfig Appearance
		{
			get
			{
				if (appearance == null)
				{
					appearance = new AppearanceConfig();
				}
				return appearance;
			}
			set { appearance = value; }
		}

		/// <summary>
		/// Gets the security configuration settings. This include settings like
		/// whether users must login or not.
		/// </summary>
		public SecurityConfig Security
		{
			get
			{
				if (security == null)
				{
					security = new SecurityConfig();
				}
				return security;
			}
			set { security = value; }
		}

		/// <summary>
		/// SMTP Config.
		/// </summary>
		public SmtpConfig SmtpConfig
		{
			get
			{
				if (smtpConfig == null)
				{
					smtpConfig = new SmtpConfig();
				}
				// Forced to true on every read, overriding any false value loaded or assigned.
				smtpConfig.IsHtml = true;
				return smtpConfig;
			}
			set { smtpConfig = value; }
		}

		#endregion

		/// <summary>
		/// Looks up the value of the specified key, in case it is a well known configuration key.
		/// </summary>
		/// <seealso cref="Sellario.DatabaseApp.Config.Read(System.String)"></seealso>
		public string this[string key]
		{
			get
			{
				// The key "Config" is rejected on reads as well as writes.
				AssertValidConfigKey(key);
				return configurationManager.Read(key);
			}
			set
			{
				AssertValidConfigKey(key);
				// The manager takes the value before the path.
				configurationManager.Write(value, key);
			}
		}

		/// <summary>
		/// Reads the Config File setting and converts it to object of type T.
		/// To object must implement the interface IConvertible.
		/// Example: To read the integer tree1.branch2.port, call this method as
		/// <code>Read&lt;int&gt;("Tree1/Branch2/Port")</code>
		/// </summary>
		/// <param name="path">The path to config setting, using a "/" as seperator.</param>
		/// <returns>The converted value.</returns>
		public T Read<T>(string path)
		{
			return configurationManager.Read<T>(path);
		}

		/// <summary>
		/// Reads a configuration setting as string.
		/// </summary>
		/// <param name="path">The path to config setting, using a "/" as seperator.</param>
		public string Read(string path)
		{
			return configurationManager.Read(path);
		}

		/// <summary>
		/// Writes a configuration setting.
		/// </summary>
		/// <param name="path">The path to config setting, using a "/" as seperator.</param>
		/// <param name="value">The new value.</param>
		public void Write(string path, string value)
		{
			// The arguments are swapped here because this method takes the path first but the
			// manager takes the value first.
			configurationManager.Write(value, path);
		}

		/// <summary>
		/// Reads an object of the given type using XmlSerialization.
		/// </summary>
		/// <param name="type">The type to deserialize</param>
		/// <param name="path">The path to the object in the config</param>
		public object ReadObject(Type type, string path)
		{
			return configurationManager.ReadObject(type, path);
		}

		/// <summary>
		/// Reads an object of type T using XmlSerialization.
		/// </summary>
		/// <typeparam name="T">The type to deserialize</typeparam>
		/// <param name="path">The path to the object in the config</param>
		public T ReadObject<T>(string path)
		{
			return configurationManager.ReadObject<T>(path);
		}

		/// <summary>
		/// Assert that it's not one of the configurations keys in one
		/// of the well-known classes below this one.
		/// </summary>
        /// <param name="key">The key to check is a valid key for the under-liing ConfigurationManager.</param>
		private void AssertValidConfigKey(string key)
		{
			// Rejects a key that StringUtil.Equals matches to "Config". Any other key goes to the
			// manager unchanged.
			if (StringUtil.Equals(key, "Config"))
			{
				throw new ConfigurationException(
					"'Config' is not valid as a config key name. Try another name");
			}
		}
	}
}
