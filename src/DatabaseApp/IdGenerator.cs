/*
 * Hands out integer ids by keeping a counter row in SystemIdCounters for each name and idServer,
 * and reconciling it with the highest id already stored in the target table. Each request reads
 * the counter under an update lock, reads the MAX of the id column, takes the larger of the two
 * plus one, and writes that back as the new counter, all inside one transaction. The private
 * overload opens its own connection and commits. The public five-argument overload runs inside the
 * caller's connection and transaction and leaves the commit to the caller. The database provider
 * is created from Global settings on first use.
 */
using System;
using System.Data;
using Sellario.Data;

namespace Sellario.DatabaseApp
{
    public static class IdGenerator
    {
        private static DbProvider _dbProvider;

        private static DbProvider DbProvider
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

        public static int NewId(string table, string column)
        {
            return NewId(table, column, Global.IdServer, false);
        }

        public static int NewId(string table)
        {
            return NewId(table, "id", Global.IdServer, false);
        }

        /// <summary>
        /// Local ids are counted against the idLocal column and only among rows with the current
        /// idServer. They still share the table-name counter key with NewId(table).
        /// </summary>
        public static int NewLocalId(string table)
        {
            return NewId(table, "idLocal", Global.IdServer, true);
        }
        
        /// <summary>
        /// counterName keys the counter row separately from the table, so several tables can share
        /// one sequence. The maximum is taken over the whole table regardless of idServer.
        /// </summary>
        public static int NewId(string counterName, string table, string column, IDbConnection conn, IDbTransaction trans)
        {
            try
            {
                using (DbCommand cmd = DbProvider.CreateCommand(conn, trans))
                {
                    int currentCounter = GetCurrentCounter(cmd, counterName, Global.IdServer);
                    // A counter of 0 is read as "no row yet", which makes UpdateCounter INSERT
                    // instead of UPDATE.
                    bool rowExists = (currentCounter != 0);

                    int maxTableId = GetMaxTableId(cmd, table, column, Global.IdServer, false);

                    // Example: a counter of 40 and a table maximum of 42 give 43, and the counter
                    // then becomes 43, so ids inserted outside this generator are stepped over.
                    int newId = Math.Max(currentCounter, maxTableId) + 1;

                    UpdateCounter(cmd, counterName, Global.IdServer, newId, rowExists);

                    return newId;
                }
            }
            catch (Exception ex)
            {
                // On failure the caller's transaction is rolled back here before the exception is
                // wrapped, so the caller must not keep using that transaction.
                trans.Rollback();
                throw new IdGeneratorException("Error generating new Id: " + ex.Message, ex);
            }
        }

        private static int NewId(string table, string column, int serverId, bool isLocalId)
        {
            using (IDbConnection conn = DbProvider.CreateConnection())
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        using (DbCommand cmd = DbProvider.CreateCommand(conn, trans))
                        {
                            int currentCounter = GetCurrentCounter(cmd, table, serverId);
                            bool rowExists = (currentCounter != 0);

                            int maxTableId = GetMaxTableId(cmd, table, column, serverId, isLocalId);

                            int newId = Math.Max(currentCounter, maxTableId) + 1;

                            UpdateCounter(cmd, table, serverId, newId, rowExists);

                            // Committing ends the transaction, which also releases the counter row
                            // lock taken in GetCurrentCounter.
                            trans.Commit();

                            return newId;
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw new IdGeneratorException("Error generating new Id: " + ex.Message, ex);
                    }
                }
            }
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes so a name can sit inside a quoted SQL literal; null passes
            // through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private static void UpdateCounter(DbCommand cmd, string table, int serverId, int newId, bool rowExists)
        {
            if (rowExists)
            {
                cmd.CommandText = string.Format(@"UPDATE SystemIdCounters SET counter = {0} 
                                      WHERE tableName = '{1}' AND idServer = {2}", newId, EscapeLiteral(table), serverId);

                cmd.ExecuteNonQuery();
            }
            else
            {
                cmd.CommandText = string.Format(@"INSERT INTO SystemIdCounters (tableName, idServer, counter)
                                      VALUES ('{0}', {1}, {2})", EscapeLiteral(table), serverId, newId);

                cmd.ExecuteNonQuery();
            }
        }

        private static int GetCurrentCounter(DbCommand cmd, string table, int serverId)
        {
            // UPDLOCK with ROWLOCK is a SQL Server hint that holds an update lock on the counter
            // row until the transaction ends. Concurrent requests for the same counter therefore
            // wait instead of reading the same value.
            cmd.CommandText = string.Format(@"SELECT counter FROM SystemIdCounters WITH (UPDLOCK, ROWLOCK)
                                    WHERE tableName = '{0}' AND idServer = {1}", EscapeLiteral(table), serverId);

            object counter = cmd.ExecuteScalar();

            if (!DbUtil.IsNullOrDBNull(counter))
            {
                // This is a direct unboxing, so the counter column must come back as a 32-bit int.
                // No row or a NULL value yields 0.
                return (int)counter;
            }

            return 0;
        }

        private static int GetMaxTableId(DbCommand cmd, string table, string column, int serverId, bool isLocalId)
        {
            if (isLocalId)
            {
                // In local mode only rows of this idServer count toward the maximum.
                cmd.CommandText = string.Format(@"SELECT MAX({0}) FROM {1} WHERE idServer = {2}", column, table, serverId);
            }
            else
            {
                cmd.CommandText = string.Format(@"SELECT MAX({0}) FROM {1}", column, table);
            }

            object id = cmd.ExecuteScalar();

            if (!DbUtil.IsNullOrDBNull(id))
            {
                // Convert accepts any numeric type that MAX returns. An empty table yields 0, so
                // the first id is 1 when no counter exists either.
                return Convert.ToInt32(id);
            }

            return 0;
        }

    }    
}
