/*
 * Holds the connection string and database type as public read-write properties so that XML
 * serialization can set them. Until the properties are set, they stay null and the enum's default
 * value.
 */
using System.Reflection;
using Sellario.Data;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Database settings, serialized as part of Config.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class DatabaseConfig
    {
        private string connectionString;
        private DatabaseType databaseType;

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public DatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }
    }
}
