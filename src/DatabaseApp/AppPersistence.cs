using Sellario.Data;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// The program's database provider, made from the global connection settings at first use.
    /// </summary>
    public static class AppPersistence
    {
        private static DbProvider _dbProvider;

        public static DbProvider DbProvider
        {
            get
            {
                if (_dbProvider == null)
                {
                    _dbProvider = DbProviderFactory.Create(Global.DatabaseType, Global.ConnectionString);
                }
                return _dbProvider;
            }
        }
    }
}
