/*
 * Connects an F10 terminal with the employee and movement tables. F10User is the device's view of
 * an enrolled person, ordered by Id. F10DeviceManager wraps an F10Manager chosen by the reader's
 * type and adds two sync jobs. SyncUsers pushes active employees to the device and then creates
 * employees for any device users the database lacks. ReadMovements imports all punches in one
 * transaction, alternating IN and OUT per employee, and clears them from the device only after the
 * commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;

namespace Sellario.IdentificationDevices.Microdynamics
{
    sealed class F10User : IComparable<F10User>
    {
        int id;
        int securityLevel;
        string name;
        bool enabled;
        int enrollMachineNo;
        List<F10EnrollData> enrollData;

        public List<F10EnrollData> EnrollData
        {
            get
            {
                if (this.enrollData == null)
                {
                    this.enrollData = new List<F10EnrollData>();
                }
                return this.enrollData;
            }
        }

        public int EnrollMachineNo
        {
            get { return enrollMachineNo; }
            set { enrollMachineNo = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string SecurityLevelDescription
        {
            get 
            {
                // Levels 1 and 2 get administrator labels; 0 and every other value fall back to
                // the plain user label.
                switch (securityLevel)
                {
                    case 0:
                        return "Usuario";
                    case 1:
                        return "Administrador Superior";
                    case 2:
                        return "Administrador General";
                    default:
                        return "Usuario";
                }
            }
        }

        public int SecurityLevel
        {
            get { return securityLevel; }
            set { securityLevel = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Orders by Id only; other must not be null.
        /// </summary>
        public int CompareTo(F10User other)
        {
            return id.CompareTo(other.id);
        }
    }

    sealed class F10DeviceManager
    {
        F10Manager f10;
        
        public F10DeviceManager(AccessReader reader)
        {
            // For reader type 2 the IpAddress text is parsed as an int and a different F10Manager
            // constructor is used. That field must then hold digits, or int.Parse throws a
            // FormatException.
            if (reader.Type == 2)
            {
                f10 = new F10Manager(int.Parse(reader.IpAddress), reader.IpPort);
            }
            else
            {
                f10 = new F10Manager(reader.IpAddress, reader.IpPort);
            }
        }
        
        public bool CheckConnection()
        {
            return f10.CheckConnection();
        }

        public DateTime? GetDeviceTime()
        {
            return f10.GetDeviceTime();
        }

        public bool UpdateDeviceTime()
        {
            return f10.UpdateDeviceTime();
        }

        public bool SyncUsers()
        {
            // WriteUsers always returns true, so the && never skips ReadUsers; any failure
            // surfaces as an exception.
            return WriteUsers() && ReadUsers();
        }

        private bool WriteUsers()
        {
            // If the device cannot be opened, no users are sent and the method still returns true.
            if (f10.OpenDevice())
            {
                EntityList<Employee> employees = EmployeesDb.Load("active", true);
                foreach (Employee emp in employees)
                {
                    String name = emp.Name.ToLower();

                    // Each employee is stored on the device under its IdLocal, with the name
                    // lowercased.
                    f10.SetUserData(emp.IdLocal, name);
                }
                f10.CloseDevice();
            }
            
            return true;
        }


        public List<F10User> GetUsers()
        {
            if (f10.OpenDevice())
            {
                List<F10User> users = f10.GetUsers();
                f10.CloseDevice();
                return users;
            }
            else
            {
                // Unlike WriteUsers, a failed open here throws an exception.
                throw new Exception("No se puede conectar con el terminal");
            }
        }

        private bool ReadUsers()
        {
            // ReadAllUsers is called without an OpenDevice and CloseDevice pair around it.
            foreach (F10User user in f10.ReadAllUsers())
            {
                // Existence is checked by matching idLocal against the device user id, with one
                // query per user.
                bool exists = EmployeesDb.Load("idLocal", user.Id).Count > 0;

                if (!exists)
                {
                    Employee newEmp = EmployeesDb.NewItem();

                    newEmp.IdLocal = user.Id;
                    // A device user without a name gets "Nuevo " plus the id, e.g. "Nuevo 17".
                    newEmp.Name = user.Name ?? ("Nuevo " + user.Id.ToString());
                    newEmp.HireDate = DateTime.Now;
                    newEmp.Login = string.Empty;
                    newEmp.Password = string.Empty;
                    // Every imported employee gets these same fixed status and department values.
                    newEmp.EmployeeStatus = 5;
                    newEmp.Department = 32;
                    EmployeesDb.Update(newEmp);
                }
            }
            return true;
        }

        public bool DeleteUser(int id)
        {
            return f10.DeleteUser(id);
        }

        public bool DeleteAllEnrolData()
        {
            return f10.DeleteAllEnrolData();
        }

        public bool ReadMovements()
        {
            using (IDbConnection conn = AppPersistence.DbProvider.CreateConnection())
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Maps each employee id to the movement type its next punch gets. It lives
                        // for the whole batch, so consecutive punches alternate.
                        Dictionary<string, int> type = new Dictionary<string, int>();

                        foreach (F10Movement m in f10.ReadAllMovements())
                        {
                            Movement item = new Movement();

                            item.IdServer = Global.Config.IdServer;
                            // Ids come from the "EmployeeMovements" counter inside this same
                            // transaction, so a rollback also undoes the counter increments.
                            item.IdLocal = IdGenerator.NewId("EmployeeMovements", "EmployeeMovements", "idLocal", conn, trans);
                            // Employee ids take the form "<server>.<device user>", e.g. IdServer 3
                            // and user 17 give "3.17".
                            item.EmployeeId = Global.IdServer.ToString() + "." + m.UserId;
                            item.InsertDate = m.Date;

                            if (!type.ContainsKey(item.EmployeeId))
                            {
                                // Get last movement in order to know if first one is IN or OUT
                                Movement lastMovement = MovementsDb.GetLastMovement(item.EmployeeId, m.Date, conn, trans);

                                int movType = 1; // IN
                                // Only a previous IN makes the first punch an OUT. No earlier
                                // movement, or any other type, starts with IN.
                                if (lastMovement != null)
                                {
                                    if (lastMovement.MovementType == 1)
                                    {
                                        movType = 2; // OUT
                                    }
                                }
                                type.Add(item.EmployeeId, movType);
                            }
                            int movementType = type[item.EmployeeId];

                            item.MovementType = movementType;
                            // Flips the type for the next punch: after 2 comes 1 and after 1 comes
                            // 2. For example, a last stored IN followed by three new punches gives
                            // OUT, IN, OUT, in the order ReadAllMovements returns them.
                            type[item.EmployeeId] = movementType == 2 ? 1 : 2;

                            item.CaptureMethod = m.VerificationMode;

                            MovementsDb.Update(item, conn, trans);
                        }

                        trans.Commit();

                        // Clearing happens after the commit, so a failed import leaves the punches
                        // on the device for a later run.
                        f10.ClearAllMovements();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
            return true;
        }
    }
}
