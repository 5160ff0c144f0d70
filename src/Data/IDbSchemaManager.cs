using System.Collections.Generic;

namespace Sellario.Data
{
    /// <summary>
    /// Represents an schema manager of a database.
    /// </summary>
    public interface IDbSchemaManager
    {
        /// <summary>
        /// Gets a <see cref="DbSchema"/> object that represent the current database domain for the nominal connection.
        /// </summary>
        /// <returns>A <see cref="DbSchema"/> object.</returns>
        DbSchema GetSchema(bool lazyLoad);

        /// <summary>
        /// Gets the names of the all user tables in the database.
        /// </summary>
        /// <returns>The all user tables in the database.</returns>
        List<string> GetTables();

        /// <summary>
        /// Gets all the <see cref="DbTable"/> object that matches with the given name.
        /// </summary>
        /// <param name="name">Name of the expected table.</param>
        /// <returns>A <see cref="DbTable"/> object instance.</returns>
        DbTable GetTable(string name, bool lazyLoad);

        /// <summary>
        /// Gets all the <see cref="DbTable"/> object that matches with the given name.
        /// </summary>
        /// <param name="dbSchema">Database's schema.</param>
        /// <param name="name">Name of the expected table.</param>
        /// <returns>A <see cref="DbTable"/> object instance.</returns>
        DbTable GetTable(DbSchema dbSchema, string name, bool lazyLoad);

        /// <summary>
        /// Gets the names of the all sotred procedures in the database in a human way.
        /// </summary>
        /// <returns>The all store procedures in the database.</returns>
        List<DbStoredProcedure> GetStoredProcedures();

        /// <summary>
        /// Gets a column collection from the given table.
        /// </summary>
        /// <param name="table">Table to analyze.</param>
        /// <returns>A collection of column.</returns>
        List<DbColumn> GetColumns(DbTable table);

        /// <summary>
        /// Gets relations between two tables (Pk&gt;FK).
        /// </summary>
        /// <param name="pkTable">Table that contains Primary Key column.</param>
        /// <param name="fkTable">Table that contains Foreign Key column.</param>
        /// <returns>A collection of <see cref="DbReferentialConstraint"/> objects.</returns>
        System.Collections.ObjectModel.Collection<DbReferentialConstraint> GetRelations(string pkTable, string fkTable);

        /// <summary>
        /// Returns all Foreign Keys in a table.
        /// </summary>
        List<DbReferentialConstraint> GetForeignKeys(string table);

        /// <summary>
        /// Returns all Foreign Keys in the database.
        /// </summary>
        List<DbReferentialConstraint> GetForeignKeys();

        /// <summary>
        /// Gets the constraints.
        /// </summary>
        /// <param name="tableName">Name of the table name.</param>
        List<DbConstraint> GetConstraints(string tableName);
    }

}
