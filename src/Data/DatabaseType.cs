namespace Sellario.Data
{
    /// <summary>
    /// Values that represents the type engine for a database.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude=true)]
    public enum DatabaseType
    {
        /// <summary>
        /// Database engine of <b>Microsoft Sql Server</b>.
        /// </summary>
        SqlServer = 0,
        /// <summary>
        /// Database engine of <b>Microsoft Sql Server Everywhere</b>.
        /// </summary>
        SqlServerEveryWhere = 1,
    }
}
