/*
 * Reads and writes employee movement records. The basic operations are forwarded to a lazily
 * created MovementsAdapter. The methods with their own SQL run queries through
 * AppPersistence.DbProvider, join each movement to its employee, capture method, incidence type
 * and movement type descriptions, and build each row into a Movement through its reader
 * constructor. GetLastMovement finds the latest movement of one employee within the 24 hours
 * before a given time. The GetMovements overloads return movements in a date range ordered by
 * insertDate, in the order that MovementsCollection's searches expect. Read errors in GetMovements
 * are wrapped in a DataException whose message starts with a fixed Spanish prefix.
 */
#region using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Sellario;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;
using Sellario.Data;

#endregion

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Adapter results class.
	/// </summary>
	public static class MovementsDb
	{
		#region Fields

        /// <summary>
        /// The shared adapter behind the forwarding methods. It stays null until the Adapter
        /// property is first read.
        /// </summary>
        private static MovementsAdapter _adapter;

		#endregion

        #region Properties

        public static MovementsAdapter Adapter
        {
            get
            {
                // Only the first read creates the adapter. Later calls reuse the same instance.
                if (_adapter == null)
                {
                    _adapter = new MovementsAdapter();
                }

                return _adapter;
            }
        }

        #endregion

        #region Methods

        public static Movement NewItem()
        {
            return Adapter.NewItem();
        }

        public static Movement NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        public static void Fill(IList<Movement> list) 
        {
            Adapter.Fill(list);
        }

        public static void Fill(IList<Movement> list, params object[] parameters) 
        {
            Adapter.Fill(list, parameters);
        }

        public static Movement LoadById(object idValue) 
        {
            return Adapter.LoadById(idValue);
        }

        public static Movement LoadFirst(params object[] parameters) 
        {
            return Adapter.LoadFirst(parameters);
        }

        public static EntityList<Movement> Load() 
        {
            return Adapter.Load();
        }

        public static EntityList<Movement> Load(params object[] parameters) 
        {
            return Adapter.Load(parameters);
        }

        public static void Update(Movement item) 
        {
            Adapter.Update(item);
        }

        public static void Update(Movement item, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<Movement> list) 
        {
            Adapter.Update(list);
        }

        public static void Update(IList<Movement> list, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(list, conn, trans);
        }

        /// <summary>
        /// Uses the current local time as the upper bound, so it finds the latest movement in the
        /// last 24 hours, using the caller's connection and transaction.
        /// </summary>
        public static Movement GetLastMovement(string employeeId, IDbConnection conn, IDbTransaction trans)
        {
            return GetLastMovement(employeeId, DateTime.Now, conn, trans);
        }

        public static Movement GetLastMovement(string employeeId, DateTime date)
        {
            // Opens its own connection and a transaction only so that the four-argument overload
            // has a connection and transaction to run on. The transaction is never committed and
            // is disposed when the method returns.
            using (IDbConnection conn = AppPersistence.DbProvider.CreateConnection())
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    return GetLastMovement(employeeId, date, conn, trans);
                }
            }
        }

        /// <summary>
        /// Searches a window that ends at date and starts 24 hours earlier, ordered newest first,
        /// and returns only the first row read. For example, with date set to Wednesday 10:00, the
        /// window runs from Tuesday 10:00 to Wednesday 10:00, both ends included. Returns null when
        /// the employee has no movement in that window.
        /// </summary>
        public static Movement GetLastMovement(string employeeId, DateTime date, IDbConnection conn, IDbTransaction trans)
        {
            string commandText = @"SELECT 
					            EmployeeMovements.id,
					            EmployeeMovements.idServer,
					            EmployeeMovements.idLocal,
					            EmployeeMovements.employeeId,
					            EmployeeMovements.insertDate,
					            EmployeeMovements.movementType,
					            EmployeeMovements.captureMethod,
					            EmployeeMovements.incidenceType,
					            EmployeeMovements.comments,
					            EmployeeMovements.deviceId,
					            Employees.name AS employeeName,
					            Employees.picture AS employeePicture,
					            MovementCaptureMethods.description AS captureMethodDescription,
					            IncidenceTypes.description AS IncidenceTypeDescription,
					            MovementTypes.description AS MovementTypeDescription
				            FROM
					            EmployeeMovements
						            LEFT JOIN Employees
							            ON EmployeeMovements.employeeId = Employees.id
						            LEFT JOIN MovementCaptureMethods
							            ON EmployeeMovements.captureMethod = MovementCaptureMethods.id
						            LEFT JOIN IncidenceTypes
							            ON EmployeeMovements.IncidenceType = IncidenceTypes.id
						            LEFT JOIN MovementTypes
							            ON EmployeeMovements.movementType = MovementTypes.id

				            WHERE EmployeeMovements.employeeId = @employeeId
                            AND EmployeeMovements.insertDate <= @insertDateMax
                            AND EmployeeMovements.insertDate >= @insertDateMin

                            ORDER BY insertDate DESC";

            // Creates the command on the caller's connection and transaction, so the read can see
            // rows the caller has written but not yet committed.
            using (DbCommand command = AppPersistence.DbProvider.CreateCommand(conn, trans))
            {
                command.CommandText = commandText;
                command.AddParameterWithValue("employeeId", employeeId);
                command.AddParameterWithValue("insertDateMax", date);
                // The lower bound is derived from date, so the window is always exactly 24 hours
                // long whatever time date holds.
                command.AddParameterWithValue("insertDateMin", date.AddHours(-24d));

                using (IDataReader reader = command.ExecuteReader())
                {
                    // Reads at most one row. Because of the DESC ordering, that row is the newest
                    // movement in the window.
                    if (reader.Read())
                    {
                        Movement movement = new Movement(reader);
                        return movement;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns all movements of the given employees between period.Start and period.End, both
        /// included. When groupByEmployee is true, rows are ordered by employee name and then by
        /// insertDate. Otherwise they are ordered by insertDate alone. The employee list is
        /// enumerated twice, so both passes must see the same employees in the same order.
        /// </summary>
        public static MovementsCollection GetMovements(IList<Employee> employees, DateTimePeriod period, bool groupByEmployee)
        {
            string commandText = @"SELECT 
					            EmployeeMovements.id,
					            EmployeeMovements.idServer,
					            EmployeeMovements.idLocal,
					            EmployeeMovements.employeeId,
					            EmployeeMovements.insertDate,
					            EmployeeMovements.movementType,
					            EmployeeMovements.captureMethod,
					            EmployeeMovements.incidenceType,
					            EmployeeMovements.comments,
					            EmployeeMovements.deviceId,
					            Employees.name AS employeeName,
					            Employees.picture AS employeePicture,
					            MovementCaptureMethods.description AS captureMethodDescription,
					            IncidenceTypes.description AS IncidenceTypeDescription,
					            MovementTypes.description AS MovementTypeDescription
				            FROM
					            EmployeeMovements
						            LEFT JOIN Employees
							            ON EmployeeMovements.employeeId = Employees.id
						            LEFT JOIN MovementCaptureMethods
							            ON EmployeeMovements.captureMethod = MovementCaptureMethods.id
						            LEFT JOIN IncidenceTypes
							            ON EmployeeMovements.IncidenceType = IncidenceTypes.id
						            LEFT JOIN MovementTypes
							            ON EmployeeMovements.movementType = MovementTypes.id
         			
                            WHERE
                                (EmployeeMovements.insertDate >= @insertDateMin)
                                AND (EmployeeMovements.insertDate <= @insertDateMax)
                                AND EmployeeMovements.employeeId IN ({0})";

            // The ORDER BY clause is appended after the IN placeholder, so string.Format only has
            // to fill the placeholder list and leaves the rest of the text alone.
            if (groupByEmployee)
            {
                commandText += " ORDER BY Employees.name, insertDate ASC";
            }
            else
            {
                commandText += " ORDER BY insertDate ASC";
            }

            // Builds one named placeholder per employee to put inside IN ({0}). For example, three
            // employees give "@employeeId0,@employeeId1,@employeeId2". Only placeholder names
            // enter the SQL text, and the ids themselves are bound as parameters.
            StringBuilder employeesList = new StringBuilder();

            try
            {
                int employeeIndex = 0;

                foreach (Employee employee in employees)
                {
                    if (employeesList.Length > 0)
                    {
                        employeesList.Append(",");
                    }

                    employeesList.AppendFormat("@employeeId{0}", employeeIndex);
                    employeeIndex++;
                }

                // An empty employee list returns an empty collection without opening a connection.
                // Continuing would produce an empty IN () list in the SQL.
                if (employeeIndex == 0)
                {
                    return new MovementsCollection();
                }

                using (IDbConnection conn = AppPersistence.DbProvider.CreateConnection())
                {
                    conn.Open();

                    using (DbCommand command = AppPersistence.DbProvider.CreateCommand())
                    {
                        command.Connection = conn;
                        // Inserts the placeholder list into the query text. This is the only
                        // position filled by string.Format.
                        command.CommandText = string.Format(commandText, employeesList.ToString());

                        // The counter is reset so that the parameter names bound here line up
                        // one-to-one with the placeholders built in the first loop.
                        employeeIndex = 0;

                        foreach (Employee employee in employees)
                        {
                            // The index must match the order of the first loop. Otherwise an id
                            // would be bound to the wrong placeholder, and a count mismatch leaves
                            // a placeholder with no value.
                            command.AddParameterWithValue("employeeId" + employeeIndex, employee.Id);
                            employeeIndex++;
                        }

                        command.AddParameterWithValue("insertDateMin", period.Start);
                        command.AddParameterWithValue("insertDateMax", period.End);

                        using (IDataReader reader = command.ExecuteReader())
                        {
                            MovementsCollection colMovs = new MovementsCollection();

                            while (reader.Read())
                            {
                                colMovs.Add(new Movement(reader));
                            }

                            // The collection is returned from inside the using blocks, so the
                            // reader, command and connection are all disposed after it has been
                            // filled.
                            return colMovs;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a failed connection open, is rethrown as a DataException.
                // The message carries the Spanish prefix and the original exception is kept as the
                // inner exception.
                string ex = string.Format("Error leyendo la base de datos: {0}", e.Message);
                throw new DataException(ex, e);
            }
        }

        /// <summary>
        /// Returns one employee's movements from period.Start to period.End, both included, in
        /// ascending insertDate order. This is ready for the MovementsCollection searches.
        /// </summary>
        public static MovementsCollection GetMovements(string employeeId, DateTimePeriod period)
        {
            string commandText = @"SELECT 
					EmployeeMovements.id,
					EmployeeMovements.idServer,
					EmployeeMovements.idLocal,
					EmployeeMovements.employeeId,
					EmployeeMovements.insertDate,
					EmployeeMovements.movementType,
					EmployeeMovements.captureMethod,
					EmployeeMovements.incidenceType,
					EmployeeMovements.comments,
					EmployeeMovements.deviceId,
					Employees.name AS employeeName,
					Employees.picture AS employeePicture,
					MovementCaptureMethods.description AS captureMethodDescription,
					IncidenceTypes.description AS IncidenceTypeDescription,
					MovementTypes.description AS MovementTypeDescription
				FROM
					EmployeeMovements
						LEFT JOIN Employees
							ON EmployeeMovements.employeeId = Employees.id
						LEFT JOIN MovementCaptureMethods
							ON EmployeeMovements.captureMethod = MovementCaptureMethods.id
						LEFT JOIN IncidenceTypes
							ON EmployeeMovements.IncidenceType = IncidenceTypes.id
						LEFT JOIN MovementTypes
							ON EmployeeMovements.movementType = MovementTypes.id

                WHERE
						EmployeeMovements.insertDate >= @insertDateMin
                        AND EmployeeMovements.insertDate <= @insertDateMax
                        AND EmployeeMovements.employeeId = @employeeId

                ORDER BY insertDate ASC";

            try
            {
                using (IDbConnection conn = AppPersistence.DbProvider.CreateConnection())
                {
                    conn.Open();

                    // The command is created without a transaction and attached to this method's
                    // own fresh connection.
                    using (DbCommand command = AppPersistence.DbProvider.CreateCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = commandText;

                        command.AddParameterWithValue("employeeId", employeeId);
                        command.AddParameterWithValue("insertDateMin", period.Start);
                        command.AddParameterWithValue("insertDateMax", period.End);

                        using (IDataReader reader = command.ExecuteReader())
                        {
                            MovementsCollection colMovs = new MovementsCollection();

                            while (reader.Read())
                            {
                                colMovs.Add(new Movement(reader));
                            }

                            return colMovs;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string ex = string.Format("Error leyendo la base de datos: {0}", e.Message);
                throw new DataException(ex, e);
            }
        }

        /// <summary>
        /// Returns movements of every employee in the period, ordered only by insertDate, so
        /// movements of different employees are interleaved. The result is a plain List rather than
        /// a MovementsCollection.
        /// </summary>
        public static List<Movement> GetMovements(DateTimePeriod period)
        {
            string commandText = @"SELECT 
					EmployeeMovements.id,
					EmployeeMovements.idServer,
					EmployeeMovements.idLocal,
					EmployeeMovements.employeeId,
					EmployeeMovements.insertDate,
					EmployeeMovements.movementType,
					EmployeeMovements.captureMethod,
					EmployeeMovements.incidenceType,
					EmployeeMovements.comments,
					EmployeeMovements.deviceId,
					Employees.name AS employeeName,
					Employees.picture AS employeePicture,
					MovementCaptureMethods.description AS captureMethodDescription,
					IncidenceTypes.description AS IncidenceTypeDescription,
					MovementTypes.description AS MovementTypeDescription
				FROM
					EmployeeMovements
						LEFT JOIN Employees
							ON EmployeeMovements.employeeId = Employees.id
						LEFT JOIN MovementCaptureMethods
							ON EmployeeMovements.captureMethod = MovementCaptureMethods.id
						LEFT JOIN IncidenceTypes
							ON EmployeeMovements.IncidenceType = IncidenceTypes.id
						LEFT JOIN MovementTypes
							ON EmployeeMovements.movementType = MovementTypes.id

                WHERE
						EmployeeMovements.insertDate >= @insertDateMin
                        AND EmployeeMovements.insertDate <= @insertDateMax

                ORDER BY insertDate ASC";

            try
            {
                using (IDbConnection conn = AppPersistence.DbProvider.CreateConnection())
                {
                    conn.Open();

                    using (DbCommand command = AppPersistence.DbProvider.CreateCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = commandText;

                        command.AddParameterWithValue("insertDateMin", period.Start);
                        command.AddParameterWithValue("insertDateMax", period.End);

                        using (IDataReader reader = command.ExecuteReader())
                        {
                            List<Movement> colMovs = new List<Movement>();

                            while (reader.Read())
                            {
                                colMovs.Add(new Movement(reader));
                            }

                            return colMovs;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are wrapped the same way as in the other GetMovements overloads, keeping
                // the original exception as the inner exception.
                string ex = string.Format("Error leyendo la base de datos: {0}", e.Message);
                throw new DataException(ex, e);
            }
        }

        #endregion
    }
}
