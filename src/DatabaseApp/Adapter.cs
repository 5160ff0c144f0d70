using System;
using System.Data;
using Sellario.Data;
using System.Reflection;
using Sellario.Templates;
using System.Collections;
using System.Collections.Generic;

namespace Sellario.DatabaseApp
{
	#region Adapter
	#region class Adapter
	/// <summary>
	/// Class that contains basic implementation for
	/// performing database interaction with business objects
	/// </summary>
	/// <typeparam name="T">Type of business object, type needs to inherit from <see cref="Entity"/></typeparam>
	[Obfuscation(Exclude = true)]
	public abstract class Adapter<T> : IAdapter<T>, IAdapter
		where T : Entity
	{		
		#region Members

		/// <summary>
		/// Only read when DbProvider is first needed and no provider was injected; the
		/// DbProvider-taking constructor leaves it unset.
		/// </summary>
		DatabaseType databaseType;
		string connString;
		/// <summary>
		/// When false, an update failure propagates to the caller; no loop in this class reads this
		/// flag.
		/// </summary>
		bool continueUpdateOnError = false;
		bool clearBeforeFill = true;
		/// <summary>
		/// When true, inserts and updates re-read the row inside the same transaction so
		/// database-set values reach the item.
		/// </summary>
		bool reloadAfterInsertOrUpdate = true;

		DbProvider _dbProvider;
		Template selectQueryTemplate;
		string insertQuery, updateQuery, deleteQuery, selectQuery, selectByIdQuery;
		string tableName = null;

		#endregion

		#region Event Handlers

		/// <summary>
		/// Event that is raised when an item is inserted, updated or deleted (but before calling base procedures, for instance: do db things...) 
		/// </summary>
		public event EventHandler<ItemUpdateEventArgs<T>> ItemUpdating;

		/// <summary>
		/// Event that is raised when an item is inserted, updated or deleted (after calling base procedures, for instance: do db things...)
		/// </summary>
		public event EventHandler<ItemUpdateEventArgs<T>> ItemUpdated;

		#endregion

		#region Properties

		/// <summary>
		/// Name of table that is used to load this item
		/// (can be empty if multiple tables are used, for instance composite objects)
		/// </summary>
		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		public bool ReloadAfterInsertOrUpdate
		{
			get { return this.reloadAfterInsertOrUpdate; }
			set { this.reloadAfterInsertOrUpdate = value; }
		}

		#endregion

		#region Abstract Members

		/// <summary>
		/// Creates new item,
		/// Initializes item with default initial state/values
		/// </summary>
		/// <returns>Newly created item</returns>
		public abstract T NewItem();

		/// <summary>
		/// Creates new item,
		/// Initializes item with values from database (using <see cref="IDataReader"/> data)
		/// </summary>
		/// <param name="reader">Reader that is used to get values from database for item</param>
		/// <returns>Newly created item, initialized with values from database</returns>
		public abstract T NewItem(IDataReader reader);

		/// <summary>
		/// Add insert command parameters from item
		/// <example>
		///		Example:
		///		<code>
		///		cmd.AddParameter("Description", DbType.String, item.Description);
		///		cmd.AddParameter("Cost", DbType.Decimal, item.Cost);
		///		</code>
		/// </example>
		/// </summary>
		/// <param name="item">Item that contains field values for insert</param>
		/// <param name="cmd">Command in that parameters shoud be added</param>
		protected abstract void AddInsertParams(T item, DbCommand cmd);

		/// <summary>
		/// Add update command parameters from item
		/// <example>
		///		Example:
		///		<code>
		///		cmd.AddParameter("Description", DbType.String, item.Description);
		///		cmd.AddParameter("Cost", DbType.Decimal, item.Cost);
		///		</code>
		/// </example>
		/// </summary>
		/// <param name="item">Item that contains field values for update</param>
		/// <param name="cmd">Command in that parameters shoud be added</param>
		protected abstract void AddUpdateParams(T item, DbCommand cmd);

		/// <summary>
		/// Add delete command parameters from item
		/// <example>
		///		Example:
		///		<code>
		///		cmd.AddParameter("Id", DbType.Int32, item.Id);
		///		</code>
		/// </example>
		/// </summary>
		/// <param name="item">Item that contains primary key to delete</param>
		/// <param name="cmd">Command in that parameters shoud be added</param>
		protected abstract void AddDeleteParams(T item, DbCommand cmd);

		#endregion

		#region Queries

		public string SelectQuery
		{
			set
			{
				this.selectQuery = value;
				// The template is rebuilt on each assignment, so SelectQuery must be set before
				// any Fill, Load or LoadFirst call, which use the template.
				selectQueryTemplate = new Template(selectQuery);
			}
			get { return selectQuery; }
		}

		public string SelectByIdQuery
		{
			set { selectByIdQuery = value; }
			get { return selectByIdQuery; }
		}

		public string DeleteQuery
		{
			set { deleteQuery = value; }
			get { return deleteQuery; }
		}

		public string UpdateQuery
		{
			set { updateQuery = value; }
			get { return updateQuery; }
		}

		public string InsertQuery
		{
			set { insertQuery = value; }
			get { return insertQuery; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The provider given here wins over DatabaseType and ConnString, because the lazy getter
		/// only creates one when none is set.
		/// </summary>
		public Adapter(DbProvider provider)
		{
			this._dbProvider = provider;
		}
		/// <summary>
		/// Creates new instance of adapter
		/// </summary>
		/// <param name="databaseType">Database type: sqlserver, oracle, sqlite</param>
		/// <param name="connectionString">Database connection string</param>
		public Adapter(DatabaseType databaseType, string connectionString)
		{
			this.databaseType = databaseType;
			this.connString = connectionString;
		}

		#endregion

		public DbProvider DbProvider
		{
			set { this._dbProvider = value; }
			get
			{
				// Created lazily so DatabaseType and ConnString can still be changed after
				// construction; once created, later changes to them are ignored.
				if (_dbProvider == null)
				{
					_dbProvider = DbProviderFactory.Create(databaseType, connString);
				}

				return _dbProvider;
			}
		}

		/// <summary>
		/// Type of business object that is handled by adapter
		/// </summary>
		public Type BusinessObjectType
		{
			get { return typeof(T); }
		}

		/// <summary>
		/// Database type to use (sqlserver, oracle, sqlce)
		/// </summary>
		public DatabaseType DatabaseType
		{
			set { databaseType = value; }
			get { return databaseType; }
		}

		/// <summary>
		/// Database connection string
		/// </summary>
		public string ConnString
		{
			set { this.connString = value; }
			get { return connString; }
		}

		/// <summary>
		/// If true do  update even if has more items to update
		/// Otherwise throw exception if error occurs during update
		/// </summary>
		public bool ContinueUpdateOnError
		{
			set { this.continueUpdateOnError = value; }
			get { return continueUpdateOnError; }
		}

		/// <summary>
		/// If true the list is cleared before each fill operation
		/// </summary>
		public bool ClearBeforeFill
		{
			set { this.clearBeforeFill = value; }
			get { return clearBeforeFill; }
		}

		/// <summary>
		/// Fills list with data from database
		/// </summary>
		/// <param name="list">List that will get items from db</param>
		public void Fill(IList<T> list)
		{
			Fill(list, null);
		}

		/// <summary>
		/// Fills list with data from database
		/// </summary>
		/// <param name="list">List that will get items from db</param>
		/// <param name="parameters">Parameters for query (where clauses)</param>
		public void Fill(IList<T> list, params object[] parameters)
		{			
			// the list is cleared for each fill operation
			if (clearBeforeFill)
			{
				// With ClearBeforeFill false, repeated fills append, so the same row can appear
				// twice in the list.
				list.Clear();
			}

			// executes the query to fill the collection
			using (IDbConnection conn = DbProvider.CreateConnection())
			{
				OpenConnection(conn);

				try
				{
                    using (DbCommand cmd = CreateSelectCommand(parameters))
                    {
                        cmd.Connection = conn;
                        // Every row is loaded through LoadItemFromDb, so items come back marked
                        // unchanged rather than new.
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                T item = LoadItemFromDb(reader);
                                list.Add(item);
                            }
                        }
                    }                                                    
				}
				catch (Exception ex)
				{					
					string message = string.Format(AppResources.ErrorFillingList,
						DbProvider.FormatException(ex));

					throw new AdapterException(message, ex);
				}
			}
		}


		public T LoadById(object idValue)
		{
			// Null and empty-string ids return null without opening a connection; other values
			// such as 0 still run the query.
			if (idValue == null || (idValue is string == true 
									&& string.IsNullOrEmpty((string)idValue)))
			{
				return null;
			}

			using (IDbConnection conn = DbProvider.CreateConnection())
			{
				OpenConnection(conn);
				
				try
				{
					using (DbCommand cmd = DbProvider.CreateCommand(conn))
					{					
						cmd.CommandText = selectByIdQuery;
						// The parameter is named "Id" while the queries use @id; the provider's
						// parameter handling has to resolve that match.
						cmd.AddParameterWithValue("Id", idValue);

						using (IDataReader reader = cmd.ExecuteReader())
						{
							if (reader.Read())
							{
								T item = LoadItemFromDb(reader);
								return item;
							}
						}
					}
				}
				catch (Exception ex)
				{
					string message = string.Format(AppResources.ErrorFillingList,
						DbProvider.FormatException(ex));

					throw new AdapterException(message, ex);
				}
			}
			// Reached only when no row matches the id.
			return null;
		}


		/// <summary>
		/// Loads first item that matches query conditions
		/// </summary>
		/// <param name="parameters">Query parameters (where clause conditions)</param>
		/// <returns>Returns first item or null (if query returns no results)</returns>
		public T LoadFirst(params object[] parameters)
		{
			using (IDbConnection conn = DbProvider.CreateConnection())
			{
				OpenConnection(conn);
				
				try
				{
					using (DbCommand cmd = CreateSelectCommand(parameters))
					{
						cmd.Connection = conn;

						using (IDataReader reader = cmd.ExecuteReader())
						{
							if (reader.Read())
							{
								T item = LoadItemFromDb(reader);
								return item;
							}
							return null;
						}
					}				
				}
				catch (Exception ex)
				{					
					string message = string.Format(AppResources.ErrorFillingList,
						DbProvider.FormatException(ex));

					throw new AdapterException(message, ex);
				}
			}
		}

		/// <summary>
		/// Create an items and loads it data from a data reader
		/// </summary>
		/// <param name="reader">Reader to get database data</param>
		/// <returns>New item with data from database</returns>
		T LoadItemFromDb(IDataReader reader)
		{
			T item = NewItem(reader);

			// important..
			// default load sets things as "NEW" and we want "UNCHANGED"
			item.AcceptChanges();
			return item;
		}

		/// <summary>
		/// Reloads item data from database
		/// </summary>
		/// <param name="item">Item that contains database primary key</param>
		/// <param name="conn">Database connection</param>
		/// <param name="trans">Database transaction</param>
		void ReloadItemFromDb(T item, IDbConnection conn, IDbTransaction trans)
		{
			try
			{
				using (DbCommand cmd = DbProvider.CreateCommand(conn, trans))
				{
					cmd.CommandText = selectByIdQuery;
					cmd.AddParameterWithValue("Id", item.GetId());

					using (IDataReader reader = cmd.ExecuteReader())
					{
						if (reader.Read())
						{
							// Loads into the existing instance so references held by callers see
							// the refreshed values; if the row is gone the item is left as is.
							item.Load(reader);						
						}
					}
				}
			}
			catch (Exception ex)
			{
				string message = string.Format("Error reading item from Db: {0}",
					DbProvider.FormatException(ex));

				throw new AdapterException(message, ex);
			}
		}

		#region Load - IList interface

		public System.Collections.IEnumerable LoadList()
		{
			return Load();
		}

		public System.Collections.IEnumerable LoadList(params object[] parameters)
		{
			EntityList<T> list = new EntityList<T>();
			Fill(list, parameters);
			return list;
		}

		#endregion

		public EntityList<T> Load()
		{
			EntityList<T> list = new EntityList<T>();
			Fill(list);			
			return list;
		}

		public EntityList<T> Load(params object[] parameters)
		{
			EntityList<T> list = new EntityList<T>();
			Fill(list, parameters);
			return list;
		}

		public void Update(T item)
		{
			using (IDbConnection conn = DbProvider.CreateConnection())
			{
				OpenConnection(conn);

				// The single-item overload owns its transaction; the overload taking conn and
				// trans leaves commit and rollback to the caller.
				using (IDbTransaction trans = conn.BeginTransaction())
				{
					try
					{
						Update(item, conn, trans);
						trans.Commit();
					}
					catch
					{
						trans.Rollback();
						throw;
					}
				}
			}
		}

		public virtual void Update(T item, IDbConnection conn, IDbTransaction trans)
		{
			DbOperation operation = DbOperation.None;
			// BeginUpdate must pair with exactly one EndUpdate on success or CancelUpdate on
			// failure.
			item.BeginUpdate();

			try
			{
				// Raised before the status is examined, so handlers may still change the item and
				// its status.
				FireItemUpdatingEvent(item);
				switch (item.Status)
				{
					case EntityStatus.New:
						operation = DbOperation.Insert;
						InsertItem(item, conn, trans);
						break;
					case EntityStatus.Modified:
						operation = DbOperation.Update;
						UpdateItem(item, conn, trans);
						break;
					case EntityStatus.Deleted:
						operation = DbOperation.Delete;
						DeleteItem(item, conn, trans);
						break;
					// Unchanged items run no SQL but still raise ItemUpdated and run
					// OnItemUpdated.
					default:
						break;
				}
				// Runs inside the same transaction, so overrides can write related rows that
				// commit or roll back together with this one.
				OnItemUpdated(item, conn, trans);
				FireItemUpdatedEvent(item);
				item.EndUpdate();
			}
			catch (Exception ex)
			{
				// operation stays None if the failure came before the switch, for example from
				// OnItemUpdated's caller order or an ItemUpdating handler.
				item.CancelUpdate();
				
				DbExceptionType exceptionType = this.DbProvider.GetExceptionType(ex);
				throw AdapterExceptionBuilder.Build(item, operation, exceptionType, ex);
			}
		}

		protected virtual void OnItemUpdated(T item, IDbConnection conn, IDbTransaction trans)
		{
			// do nothing...
		}

		void FireItemUpdatingEvent(T item)
		{
			if (ItemUpdating != null)
			{
				ItemUpdating(this, new ItemUpdateEventArgs<T>(item));
			}
		}

		void FireItemUpdatedEvent(T item)
		{
			if (ItemUpdated != null)
			{
				ItemUpdated(this, new ItemUpdateEventArgs<T>(item));
			}
		}

		protected virtual void InsertItem(T item,
			IDbConnection conn, IDbTransaction trans)
		{
			using (DbCommand cmd = this.DbProvider.CreateCommand(conn, trans))
			{
				cmd.CommandText = this.insertQuery;
				AddInsertParams(item, cmd);
				cmd.ExecuteNonQuery();

				if (reloadAfterInsertOrUpdate)
					ReloadItemFromDb(item, conn, trans);

				// Accepting after the reload keeps any values read back from the row as the
				// unchanged baseline.
				item.AcceptChanges();
				item.DbStatus = EntityDbStatus.Inserted;	// sets as inserted in db
			}
		}

		protected virtual void UpdateItem(T item,
			IDbConnection conn, IDbTransaction trans)
		{
			using (DbCommand cmd = this.DbProvider.CreateCommand(conn, trans))
			{
				cmd.CommandText = updateQuery;
				AddUpdateParams(item, cmd);
				cmd.ExecuteNonQuery();

				if (reloadAfterInsertOrUpdate)
					ReloadItemFromDb(item, conn, trans);

				item.AcceptChanges();
				item.DbStatus = EntityDbStatus.Updated;
			}
		}

		protected virtual void DeleteItem(T item,
			IDbConnection conn, IDbTransaction trans)
		{
			using (DbCommand cmd = this.DbProvider.CreateCommand(conn, trans))
			{
				cmd.CommandText = this.deleteQuery;
				AddDeleteParams(item, cmd);
				cmd.ExecuteNonQuery();
				// After a delete the item is marked unchanged, so a later Update on it runs no
				// SQL.
				item.AcceptChanges();
				item.DbStatus = EntityDbStatus.Deleted;
			}
		}


		/// <summary>
		/// Each item commits in its own transaction; an exception stops the loop and leaves earlier
		/// items committed.
		/// </summary>
		public void Update(IList<T> list)
		{
			foreach (T item in list)
				Update(item);
		}

		public void Update(IList<T> list, IDbConnection conn, IDbTransaction trans)
		{
			foreach (T item in list)
				Update(item, conn, trans);
		}

		public void Update(EntityList<T> list)
		{
			// GetAllItems is used instead of plain enumeration, so items marked for deletion are
			// sent as well.
			foreach (T item in list.GetAllItems())
				Update(item);
		}

		public void Update(EntityList<T> list, IDbConnection conn, IDbTransaction trans)
		{
			foreach (T item in list.GetAllItems())
				Update(item, conn, trans);
		}


		void OpenConnection(IDbConnection connection)
		{
			try
			{
				connection.Open();
			}
			catch (Exception ex)
			{
				string message = string.Format(AppResources.ErrorOpeningDbConnection,
					DbProvider.FormatException(ex));

				// The original exception is not kept as inner exception; only its formatted text
				// survives.
				throw new DataException(message);
			}
		}

		#region Wildcard

		/// <summary>
		/// Parameters come as name/value pairs, so only odd indexes are values. Example:
		/// ("description", "*abc*") becomes the provider's wildcard + "abc" + wildcard.
		/// </summary>
		void FixWildCards(object[] parameters)
		{
			for (int i = 1; i < parameters.Length; i += 2)
			{
				string value = parameters[i] as string;
				if (!string.IsNullOrEmpty(value))
				{
					// Only a leading or trailing asterisk is replaced; inner asterisks are passed
					// through unchanged.
					if (value.StartsWith("*"))
						value = this.DbProvider.WildCard + value.Substring(1);

					if (value.EndsWith("*"))
						value = value.Substring(0, value.Length - 1) + this.DbProvider.WildCard;

					// Writes back into the caller's array, so a reused parameters array is already
					// converted on the next call.
					parameters[i] = value;
				}
			}
		}

		#endregion

		#region CreateSelectCommand
		DbCommand CreateSelectCommand(object[] parameters)
		{
			int i = 0;
			string query;
			DbCommand cmd = DbProvider.CreateCommand();

			if (parameters != null && parameters.Length > 0)
			{
				FixWildCards(parameters);
				cmd.AddParameters(parameters);
			}
			
			/*
			 * This is a optimized to only have one loop for all paramters 
			 * to determine what clauses to use.
			 */
			selectQueryTemplate.ClearReplacements();
			foreach (PropertyTag tag in selectQueryTemplate.GetTags ("Condition"))
			{
				if (cmd.Parameters.ContainsKey(tag.Name))
				{					
					// The first matched tag opens the WHERE clause and each later one is joined
					// with AND, in the tag order of the template, not the parameter order.
					query = (i > 0) ? "AND " : "WHERE ";			
					selectQueryTemplate.Replacements[tag.Name] = query + tag.Options["Condition"];					
					i++;
				}
			}
			
			// Each parameter must match one condition tag; a name with no tag makes the count
			// smaller and the call fails.
			if (i < cmd.Parameters.Keys.Count)
			{
				throw new Exception("One of many parameters not found in query");
			}

			cmd.CommandText = selectQueryTemplate.Build();
			DbProvider.PrepareCommand(cmd);
			return cmd;
		}
		#endregion
	}
	#endregion
	#endregion
}
