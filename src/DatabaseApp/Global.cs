/*
 * Holds the application's shared static state: it prepares the per-user data folder, locates and
 * lazily loads the main configuration, and exposes settings read from it. Most settings go through
 * Config, so the first read of any of them loads the configuration file through
 * ConfigurationManager, which is built once from ConfigFileLocation. InitAppData copies config.xml
 * into the local data folder, where ConfigFileLocation points by default, so it has to run before
 * the first load when that copy does not exist yet.
 */
using System;
using System.IO;
using Sellario.ConfigurationManagement;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Guarda toda la configuración, inicialización y propiedades generales de la aplicación
    /// </summary>
	public static class Global
	{
        #region Inicialización
        /// <summary>
        /// Este método inicializa estuctura de archivos de datos de la aplicación
        /// </summary>
        public static void InitAppData()
        {
            // Any failure, whether creating the folder or any of the three copies, is rethrown as
            // one general exception with the cause as its inner exception; files copied before the
            // failure stay.
            try
            {
                if (!Directory.Exists(AppUtil.LocalApplicationData))
                {
                    Directory.CreateDirectory(AppUtil.LocalApplicationData);
                }

                // Files are copied one by one from the program folder, so a source file that is
                // not there stops the remaining copies.
                CopyToLocalAppData("config.xml");
                CopyToLocalAppData("Security.config");
                CopyToLocalAppData("data.db");
            }
            catch (Exception ex)
            {
                throw new Exception("No se pueden crear los archivos de inicialización", ex);
            }
        }

        static void CopyToLocalAppData(string file)
        {
            string localDataTo = Path.Combine(AppUtil.LocalApplicationData, file);
            // An existing copy is never overwritten, so local changes to these files survive later
            // starts.
            if (!File.Exists(localDataTo))
            {
                string localDataFrom = Path.Combine(AppUtil.AppDirectory, file);
                File.Copy(localDataFrom, localDataTo);
            }
        }
        #endregion

        #region InfoGeneral
        static System.Drawing.Icon icon;

        /// <summary>
        /// Icono del Programa
        /// </summary>
        public static System.Drawing.Icon Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        static string configFileLocation;

        /// <summary>
        /// Ubicación donde se encunetra el archivo de configuración principal de la aplicación
        /// </summary>
        public static string ConfigFileLocation
        {
            get 
            {
                // With nothing set, the path defaults to config.xml in the local data folder and
                // is cached; a value set earlier, even an empty one, is returned as it is.
                if (configFileLocation == null)
                {
                    configFileLocation = !string.IsNullOrEmpty(configFileLocation)
                        ? configFileLocation : Path.Combine(AppUtil.LocalApplicationData, "config.xml");
                }
                return configFileLocation;
            }
            set { configFileLocation = value; }
        }
        #endregion

        #region Configuración
        /// <summary>
        /// Held only by LoadConfiguration, so two loads never read the file at the same time.
        /// </summary>
        static object thisLock = new object();

        static Configuration _configManager;
        /// <summary>
        /// Objeto usado para administrar la leectura y escritura del archivo de configuración.
        /// </summary>
        public static Configuration ConfigurationManager
        {
            get
            {
                // Built once from the ConfigFileLocation of that moment; changing the location
                // afterwards does not move this manager.
                if (_configManager == null)
                {
                    _configManager = new Configuration(ConfigFileLocation);
                }
                return _configManager;
            }
        }

        /// <summary>
        /// Configuración principal de la aplicación
        /// </summary>
        static Config config;
        public static Config Config
        {
            get
            {
                if (config == null)
                {
                    // In design mode a default Config is made without touching the file system.
                    if (DesignerUtil.DesignMode)
                    {
                        config = new Config();
                    }
                    else
                    {
                        config = LoadConfiguration();
                    }
                }
                return config;
            }
            // Replacing the cached Config also changes what SaveConfiguration writes.
            set { config = value; }
        }

        /// <summary>
        /// Carga la configuración principal de la Aplicación
        /// </summary>
        public static Config LoadConfiguration()
        {
            lock (thisLock)
            {
                try
                {
                    // The cast yields null both when the section is absent and when it holds
                    // another type; that case is thrown and then wrapped by the general catch
                    // below, so callers get a ConfigurationException whose inner exception carries
                    // the file location.
                    Config config = ConfigurationManager.ReadObject(typeof(Config), "GlobalConfig") as Config;
                    if (config == null)
                    {
                        // Config file not found
                        string msg = string.Format(
                            AppResources.ErrorConfigFileNotFound, ConfigFileLocation);

                        throw new Exception(msg);
                    }
                    // The loaded object keeps the manager it came from.
                    config.ConfigurationManager = ConfigurationManager;
                    return config;
                }
                catch (UnauthorizedAccessException ex)
                {
                    throw new ConfigurationException("Acceso denegado. Asegurese de que es administrador o que" +
                        " tiene permisos de lectura y escritura en la carpeta del programa", ex);
                }
                catch (Exception ex)
                {
                    throw new ConfigurationException("Error abriendo la configuración", ex);
                }
            }
        }

        /// <summary>
        /// Salva la configuración principal de la aplicación
        /// </summary>
        public static void SaveConfiguration()
        {
            try
            {
                // Writes the cached field, not the Config property, so nothing is loaded here;
                // whatever Config last held or was set to is what gets written.
                ConfigurationManager.WriteObject(config, "GlobalConfig");
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new ConfigurationException("Acceso denegado. Asegurese de que es administrador o que" +
                    " tiene permisos de lectura y escritura en la carpeta del programa", ex);
            }
            catch (Exception ex)
            {
                throw new ConfigurationException("Error guardando la configuración", ex);
            }
        }
        #endregion

        #region Propiedades de Configuracion

        /// <summary>
        /// <para>Tipo de pregrama.</para>
        /// <para>Solo puede ser Windows Forms o Web Forms.</para>
        /// </summary>
        public static ApplicationType ApplicationType
        {
            // Fixed value: every call reports WinForms.
            get { return Sellario.DatabaseApp.ApplicationType.WinForms; }
        }

        /// <summary>
        /// This and the following settings read through Config, so the first access to any of them
        /// loads the configuration.
        /// </summary>
        public static string ConnectionString
        {
            get { return Config.LocalDatabaseConfig.ConnectionString; }
        }

        public static Sellario.Data.DatabaseType DatabaseType
        {
            get { return Config.LocalDatabaseConfig.DatabaseType; }
        }

        /// <summary>
        /// These setters change the loaded Config object; SaveConfiguration writes that object to
        /// disk.
        /// </summary>
        public static string SystemPassword
        {
            get { return Config.Security.SystemPassword; }
            set { Config.Security.SystemPassword = value; }
        }

        public static string SystemLogin
        {
            get { return Config.Security.SystemLogin; }
            set { Config.Security.SystemLogin = value; }
        }

        public static int IdServer
        {
            get { return Config.SystemConfig.IdServer; }
        }

        /// <summary>
        /// Ativar/desativar el modo demo
        /// </summary>
        public static bool DemoMode
        {
            // Demo mode is stored in the DebugMode setting of SystemConfig.
            get { return Config.SystemConfig.DebugMode; }
            set { Config.SystemConfig.DebugMode = value; }
        }

        /// <summary>
        /// Tipo de ejecución de la aplicación, para diferenciarlo del modo debug
        /// </summary>
        public static AppRunMode RunMode
        {
            get { return Config.RunMode; }
        }
        #endregion
	}
}
