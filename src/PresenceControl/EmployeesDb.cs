/*
 * Gives static access to employee persistence by handing every load, fill and update call to one
 * EmployeesAdapter instance, which Adapter creates on first use. Delete is the only method with
 * its own SQL. It removes an employee, that employee's movement rows and, when one is set, the
 * employee's work calendar, all inside one transaction, so either every row goes or none does.
 */
#region using directives

using System.Collections;
using System.Collections.Generic;
using System.Data;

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
	public static class EmployeesDb
	{
		#region Fields

        /// <summary>
        /// The one adapter that every method shares. It stays null until the Adapter property is
        /// first read.
        /// </summary>
        private static EmployeesAdapter _adapter;

		#endregion

        #region Properties

        public static EmployeesAdapter Adapter
        {
            get
            {
                // Only the first read creates the adapter. Every later read returns that same
                // cached instance.
                if (_adapter == null)
                {
                    _adapter = new EmployeesAdapter();
                }

                return _adapter;
            }
        }

        #endregion

        #region Methods

        public static Employee NewItem()
        {
            return Adapter.NewItem();
        }

        public static Employee NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        public static void Fill(IList<Employee> list) 
        {
            Adapter.Fill(list);
        }

        /// <summary>
        /// The params values go to the adapter unchanged, and the adapter decides what they mean.
        /// </summary>
        public static void Fill(IList<Employee> list, params object[] parameters) 
        {
            Adapter.Fill(list, parameters);
        }

        public static Employee LoadById(object idValue) 
        {
            return Adapter.LoadById(idValue);
        }

        public static Employee LoadFirst(params object[] parameters) 
        {
            return Adapter.LoadFirst(parameters);
        }

        public static EntityList<Employee> Load() 
        {
            return Adapter.Load();
        }

        public static EntityList<Employee> Load(params object[] parameters) 
        {
            return Adapter.Load(parameters);
        }

        public static void Update(Employee item) 
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// Hands the caller's connection and transaction to the adapter, so the update can take
        /// part in the caller's wider unit of work.
        /// </summary>
        public static void Update(Employee item, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<Employee> list) 
        {
            Adapter.Update(list);
        }

        public static void Update(IList<Employee> list, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(list, conn, trans);
        }

        public static void Delete(Employee employee)
        {
            // Delete opens its own connection from the adapter's provider and starts its own
            // transaction, so it does not take part in any transaction the caller holds.
            using (IDbConnection conn = Adapter.DbProvider.CreateConnection())
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // One command serves all three deletes. The id parameter is added once
                        // here and later rebound, which is why the statements run in this order.
                        using (DbCommand cmd = Adapter.DbProvider.CreateCommand(conn, trans))
                        {
                            cmd.AddParameterWithValue("id", employee.Id);

                            //Ajustando el commandText
                            cmd.CommandText = "DELETE FROM employees WHERE id=@id";

                            //Eliminando el empleado
                            cmd.ExecuteNonQuery();

                            //Eliminando los movimientos del empleado
                            cmd.CommandText = "DELETE FROM EmployeeMovements WHERE employeeId=@id";
                            // Removes every EmployeeMovements row for the employee while the id
                            // parameter still holds the employee id.
                            cmd.ExecuteNonQuery();

                            //Eliminando el calendario de trabajo
                            if (!string.IsNullOrEmpty(employee.CalendarId))
                            {
                                // Rebinds the same parameter to the calendar id, because
                                // WorkCalendars rows are matched on that value rather than on the
                                // employee id. When CalendarId is null or empty, no calendar
                                // delete runs.
                                cmd.Parameters["id"].Value = employee.CalendarId;

                                cmd.CommandText = "DELETE FROM WorkCalendars WHERE id=@id";
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Commits only after all the deletes have run, so the employee, movement
                        // and calendar removals become visible together.
                        trans.Commit();
                    }
                    catch
                    {
                        // A failure in any delete undoes the rows already removed in this
                        // transaction. The same exception is then rethrown with its stack intact.
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        #endregion
    }
}
