using System;
using System.Collections.Generic;
using System.Data;

namespace Sellario.Data
{
    /// <summary>
    /// Generic DbCommand.
    /// </summary>
    public sealed class DbCommand : IDisposable
    {
        #region Private fields

        private bool disposed;
        private IDbCommand command;
        private string parameterPrefix = "@";
        private Dictionary<string, IDbDataParameter> parameters;

        #endregion

        /// <summary>
        /// This instance takes over the given command and disposes it in Dispose.
        /// </summary>
        internal DbCommand(global::System.Data.IDbCommand command)
        {
            this.command = command;

            this.parameters = new Dictionary<string, IDbDataParameter>();
        }

        #region Public members

        /// <summary>
        /// Gets or sets the command Transaction.
        /// </summary>
        public IDbTransaction Transaction
        {
            get { return this.command.Transaction; }
            set { this.command.Transaction = value; }
        }

        /// <summary>
        /// Gets or sets the command Connection.
        /// </summary>
        public IDbConnection Connection
        {
            get { return this.command.Connection; }
            set { this.command.Connection = value; }
        }

        /// <summary>
        /// Gets or sets the CommandType for the command.
        /// </summary>
        public CommandType CommandType
        {
            get { return this.command.CommandType; }
            set { this.command.CommandType = value; }
        }

        /// <summary>
        /// Gets the collection of parameter objects.
        /// </summary>
        public DbParameterCollection Parameters
        {
            // Each read returns a new DbParameterCollection built over the same dictionary.
            get { return new DbParameterCollection(this.parameters); }
        }

        /// <summary>
        /// Gets or sets the command text.
        /// </summary>
        public string CommandText
        {
            get { return this.command.CommandText; }
            set { this.command.CommandText = value; }
        }

        /// <summary>
        /// Gets or sets the prefix for every parameter in the command. 
        /// By default it's "@".
        /// </summary>
        public string ParameterPrefix
        {
            get { return parameterPrefix; }
            set { parameterPrefix = value; }
        }

        /// <summary>
        /// Gets the parameter with the specified name.
        /// </summary>
        /// <param name="key">Name of the parameter.</param>
        /// <returns>IDbDataParameter object</returns>
        public IDbDataParameter GetParameter(string key)
        {
            // This scans the keys with StringUtil.Equals instead of using the dictionary lookup,
            // so matching follows that comparison rather than the dictionary's comparer. The
            // lookup uses the unprefixed name.
            foreach (string name in this.parameters.Keys)
            {
                if (StringUtil.Equals(key, name))
                {
                    return this.parameters[name];
                }
            }

            // Null is returned when no name matches.
            return null;
        }

        #region AddParameter

        /// <summary>
        /// Adds a parameter with the specified name.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <returns>A new IDbDataParameter object created.</returns>
        public IDbDataParameter AddParameter(string name)
        {
            return AddParameter(name, null);
        }
        /// <summary>
        /// Adds a parameter with the specified name and DbType.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="dbType">DbType of the parameter.</param>
        /// <returns>A new IDbDataParameter object created.</returns>
        public IDbDataParameter AddParameter(string name, DbType? dbType)
        {
            IDbDataParameter param = command.CreateParameter();

            // The command sees the prefixed name while the dictionary keeps the bare name. For
            // example, prefix "@" and name "id" give "@id" on the command and "id" as the key. A
            // null prefix leaves the name unchanged.
            param.ParameterName = ((this.parameterPrefix != null) ? this.parameterPrefix + name : name);

            if (dbType.HasValue)
                param.DbType = dbType.Value;

            command.Parameters.Add(param);

            // A name already present throws ArgumentException here, because the dictionary key is
            // the unprefixed name.
            parameters.Add(name, param);

            return param;
        }
        /// <summary>
        /// Adds a parameter with the specified name, DbType and value.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="dbType">DbType of the parameter.</param>
        /// <param name="value">Value of the parameter.</param>
        /// <returns>A new IDbDataParameter object created.</returns>
        public IDbDataParameter AddParameter(string name, DbType dbType, object value)
        {
            IDbDataParameter param = AddParameter(name, dbType);

            // A null value becomes DBNull.Value so that it is sent as database NULL.
            param.Value = (value ?? DBNull.Value);

            return param;
        }
        /// <summary>
        /// Sets the value of a parameter with the specified name.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="value">Value of the parameter.</param>
        /// <returns>A new IDbDataParameter object created.</returns>
        public IDbDataParameter AddParameterWithValue(string name, object value)
        {
            IDbDataParameter param = AddParameter(name);

            param.Value = (value ?? DBNull.Value);

            return param;
        }
        /// <summary>
        /// Adds a set of parameters with the specified name and value, formatted as name-value pairs.
        /// </summary>
        /// <param name="parameters">Parameters to be passed to the command.</param>
        public void AddParameters(object[] parameters)
        {
            //
            // Assert we pass an even number of parameters.
            //
            if (parameters == null)
                return;

            // Entries alternate name then value, so the length must be even. For example, { "id",
            // 5, "name", null } adds two parameters, and the second is sent as NULL.
            if ((parameters.Length % 2) != 0)
                throw new ArgumentException("Incorrect number of parameters. The format is name-value pairs");

            //
            // Add each pari as a parameter with the specified name
            // and value.
            //
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    // Names at even indexes must be strings, or the cast throws
                    // InvalidCastException.
                    AddParameterWithValue((string)parameters[i], parameters[i + 1]);
                }
            }
        }
        private void AssertParameters(object[] parameters)
        {
            if (parameters == null)
                return;

            if ((parameters.Length % 2) != 0)
                throw new ArgumentException("Incorrect number of parameters. The format is name-value pairs");
        }
        /// <summary>
        /// Adds a parameter using the Parameter value object.
        /// </summary>
        /// <param name="parameter">Value holding the parameter information.</param>
        /// <returns>A new IDbDataParameter object created</returns>
        public IDbDataParameter AddParameter(Parameter parameter)
        {
            IDbDataParameter param;
            param = AddParameter(parameter.Name, parameter.DbType);
            // A null value becomes DBNull.Value so that it is sent as database NULL.
            param.Value = (parameter.Value ?? DBNull.Value);

            return param;
        }

        #endregion

        #region RemoveParameter

        /// <summary>
        /// Removes a parameter with the specified name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        public void RemoveParameter(string parameterName)
        {
            IDbDataParameter param;
            // The lookup uses the unprefixed name. A name that is not in the dictionary leaves the
            // command untouched.
            if (parameterName != null && parameters.TryGetValue(parameterName, out param))
                command.Parameters.Remove(param);

            parameters.Remove(parameterName);
        }

        #endregion

        #region ClearParameters

        /// <summary>
        /// Removes all parameters from the command.
        /// </summary>
        public void ClearParameters()
        {
            // Both collections are cleared together so that the command and the name map stay in
            // step.
            this.command.Parameters.Clear();
            this.parameters.Clear();
        }

        #endregion

        #region Execute commands

        /// <summary>
        /// Executes a query against the command's database connection.
        /// </summary>
        /// <returns>The number of rows affected by the query.</returns>
        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }
        /// <summary>
        /// Executes the command and returns a data reader.
        /// </summary>
        /// <returns>An IDataReader object.</returns>
        public IDataReader ExecuteReader()
        {
            // The returned reader belongs to the caller, who must dispose it.
            return command.ExecuteReader();
        }
        /// <summary>
        /// Executes the command and returns a data reader.
        /// </summary>
        /// <param name="behavior">CommandBehavior used.</param>
        /// <returns>An IDataReader object.</returns>
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return command.ExecuteReader(behavior);
        }
        /// <summary>
        /// Executes the query and returns the first column of the result set 
        /// as an Object.
        /// </summary>
        /// <returns>An Object.</returns>
        public object ExecuteScalar()
        {
            return command.ExecuteScalar();
        }

        #endregion

        #endregion

        #region Proper disposable for DbCommand

        /// <summary>
        /// Disposes de resources used by this instance of DbCommand.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // After an explicit dispose the finalizer has no work left, so finalization is
            // skipped.
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only an explicit Dispose releases the wrapped command. From the finalizer it may
                // already have been finalized, so it is not touched.
                if (disposing)
                {
                    Dispose(this.command);
                }
            }
            // Later calls become no-ops, so disposing twice does nothing.
            this.disposed = true;
        }
        ~DbCommand()
        {
            // Passing false keeps the finalizer from touching managed objects.
            Dispose(false);
        }

        private void Dispose(IDisposable disposable)
        {
            // A null command is skipped so disposal still completes.
            if (disposable != null)
                disposable.Dispose();
        }
        #endregion
    }
}
