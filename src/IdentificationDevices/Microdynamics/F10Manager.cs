/*
 * Wraps the native SB100PC.dll functions for one terminal, addressed by machine number and reached
 * over a serial port or TCP/IP depending on the constructor used. A session is OpenDevice, which
 * opens the port and calls EnableDevice with 0, followed by CloseDevice, which calls EnableDevice
 * with 1 and then closes the port. The time, log and connection-check methods open and close their
 * own session, and ReadAllUsers wraps GetUsers and the name lookup in one. GetUsers,
 * SetEnrollData, SetUserData, DeleteUser and DeleteAllEnrolData open no session themselves. Log
 * records and user lists come from one load call followed by repeated fetch calls, until a fetch
 * returns false.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;


namespace Sellario.IdentificationDevices.Microdynamics
{
    sealed class F10Manager
    {
#region DLL declarations

        /// <summary>
        /// Native entry points; the wrapper methods below treat a true result as success and read
        /// their outputs from the ref parameters.
        /// </summary>
        [DllImport("SB100PC.dll")]
        private static extern bool OpenCommPort(                                
            int     dwMachineNumber, 
            int     dwBaudrate,
            int     dwCommPort,
            string  dwIPAddress,
            int     dwPort,
            int     dwPassWord,
            int     AFlag
            );

        [DllImport("SB100PC.dll")]
        private static extern bool CloseCommPort();

        [DllImport("SB100PC.dll")]
        private static extern bool EnableDevice(
            int     dwMachineNumber,
            int     bFlag
            );
            
        [DllImport("SB100PC.dll")]
        private static extern bool GetDeviceTime(
            int    dwMachineNumber, 
            ref int dwYear, 
            ref int dwMonth, 
            ref int dwDay, 
            ref int dwHour, 
            ref int dwMinute, 
            ref int dwDayOfWeek
            );

        [DllImport("SB100PC.dll")]
        private static extern bool SetDeviceTime(int dwMachineNumber);

        [DllImport("SB100PC.dll")]
        private static extern bool ReadGeneralLogData(
            int dwMachineNumber
            );


        [DllImport("SB100PC.dll")]
        private static extern bool GetGeneralLogData(
            int dwMachineNumber, 
            ref int dwTMachineNumber, 
            ref int dwEnrollNumber, 
            ref int dwEMachineNumber, 
            ref int dwVerifyMode,
            ref int dwYear,
            ref int dwMonth,
            ref int dwDay,
            ref int dwHour,
            ref int dwMinute,
            ref int dwSeccond
            );

        [DllImport("SB100PC.dll")]
        private static extern bool ReadAllGLogData(
            int dwMachineNumber
            );

        [DllImport("SB100PC.dll")]
        private static extern bool GetAllGLogData(
            int dwMachineNumber, 
            ref int dwTMachineNumber, 
            ref int dwEnrollNumber, 
            ref int dwEMachineNumber, 
            ref int dwVerifyMode,
            ref int dwYear,
            ref int dwMonth,
            ref int dwDay,
            ref int dwHour,
            ref int dwMinute
            );


        [DllImport("SB100PC.dll")]
        private static extern bool ReadSuperLogData(
            int dwMachineNumber            
            );

        [DllImport("SB100PC.dll")]
        private static extern bool GetSuperLogData(
            int    dwMachineNumber, 
            ref int    dwTMachineNumber, 
            ref int    dwSEnrollNumber, 
            ref int    dwSMachineNumber, 
            ref int    dwGEnrollNumber, 
            ref int    dwGMachineNumber, 
            ref int    dwManipulation, 
            ref int    dwBackupNumber,
            ref int    dwYear,
            ref int    dwMonth,
            ref int    dwDay,
            ref int    dwHour,
            ref int    dwMinute
            );
        
        [DllImport("SB100PC.dll")]
        private static extern bool ReadAllSLogData(
            int dwMachineNumber
            );

        [DllImport("SB100PC.dll")]
        private static extern bool GetAllSLogData(
            int dwMachineNumber, 
            ref int dwTMachineNumber, 
            ref int dwSEnrollNumber, 
            ref int dwSMachineNumber, 
            ref int dwGEnrollNumber, 
            ref int dwGMachineNumber, 
            ref int dwManipulation, 
            ref int dwBackupNumber,
            ref int dwYear,
            ref int dwMonth,
            ref int dwDay,
            ref int dwHour,
            ref int dwMinute
            );

        [DllImport("SB100PC.dll")]
        private static extern bool EmptyGeneralLogData(
            int dwMachineNumber
            );

        [DllImport("SB100PC.dll")]
        private static extern bool EmptySuperLogData(
            int dwMachineNumber
            );

        /// <summary>
        /// The template text travels as a ref string, so the wrappers copy it into a local variable
        /// before each call.
        /// </summary>
        [DllImport("SB100PC.dll")]
        private static extern bool SetEnrollData(
            int     dwMachineNumber,
            int     dwEnrollNumber,
            int     dwEMachineNumber,
            int     dwBackupNumber,
            int     dwMachinePrivilege,
            ref string  dwEnrollData,
            int     dwPassWord
            );

        [DllImport("SB100PC.dll")]
        private static extern bool GetEnrollData(
            int     dwMachineNumber,
            int     dwEnrollNumber,
            int     dwEMachineNumber,
            int     dwBackupNumber,
            ref int     dwMachinePrivilege,
            ref string  dwEnrollData,
            ref int     dwPassWord
            );


        [DllImport("SB100PC.dll")]
        private static extern bool DeleteEnrollData(
            int dwMachineNumber, 
            int dwEnrollNumber, 
            int dwEMachineNumber, 
            int dwBackupNumber
            );

        [DllImport("SB100PC.dll")]
        private static extern bool GetUserName(
            int    DeviceKind, 
            int    dwMachineNumber, 
            int    dwEnrollNumber, 
            int    dwEMachineNumber, 
            ref string lpszUserName
            );

        [DllImport("SB100PC.dll")]
        private static extern bool SetUserName(
            int    DeviceKind, 
            int    dwMachineNumber, 
            int    dwEnrollNumber, 
            int    dwEMachineNumber,
            ref string lpszUserName
            );

        [DllImport("SB100PC.dll")]
        private static extern bool EmptyEnrollData(
            int dwMachineNumber
            );

        [DllImport("SB100PC.dll")]
        private static extern bool ClearKeeperData(
            int dwMachineNumber
            );

        [DllImport("SB100PC.dll")]
        private static extern bool ReadAllUserID(
            int dwMachineNumber
            );
        
        /// <summary>
        /// Fetches one row per call after ReadAllUserID has loaded the list, the same
        /// load-then-fetch pattern the log functions use.
        /// </summary>
        [DllImport("SB100PC.dll")]
        private static extern bool GetAllUserID(
            int    dwMachineNumber, 
            ref int    dwEnrollNumber, 
            ref int    dwEMachineNumber, 
            ref int    dwBackupNumber, 
            ref int    dwMachinePrivilege, 
            ref int    dwEnable
            );
        
        [DllImport("SB100PC.dll")]
        private static extern bool GetDeviceStatus(
            int dwMachineNumber, 
            int dwStatus, 
            ref int dwValue
            );
        
        [DllImport("SB100PC.dll")]
        private static extern bool ModifyPrivilege(
            int dwMachineNumber, 
            int dwEnrollNumber, 
            int dwEMachineNumber, 
            int dwBackupNumber, 
            int dwMachinePrivilege
            );

        [DllImport("SB100PC.dll")]
        private static extern bool PowerOffDevice(
            int dwMachineNumber
            );
#endregion

        /// <summary>
        /// Flags for EnableDevice: OpenDevice sends 0 after the port opens, and CloseDevice sends 1
        /// before the port closes.
        /// </summary>
        private const int DEVICE_BUSSY = 0;
        private const int DEVICE_IDLE = 1;

        /// <summary>
        /// Defaults used by the shorter constructors; DEFAULT_PORT and the public DEFAULT_TCP_PORT
        /// hold the same value.
        /// </summary>
        private const int DEFAULT_MACHINE_NUMBER = 1;
        private const int DEFAULT_PORT = 5005;
        private const int DEFAULT_PASSWORD = 0;

        /// <summary>
        /// Public defaults for callers. The baud rate and COM port values also initialize the
        /// fields below, so a TCP/IP instance still carries them.
        /// </summary>
        public const int DEFAULT_BAUDRATE = 38400;
        public const int DEFAULT_COM_PORT = 1;
        public const string DEFAULT_IP = "192.168.1.224";
        public const int DEFAULT_TCP_PORT = 5005;

        /// <summary>
        /// Sent as the last argument of OpenCommPort to choose the link; the constructors set it
        /// and CommunicationMode can change it.
        /// </summary>
        private const int COMMUNICATION_BY_COM = 0;
        private const int COMMUNICATION_BY_TCP_IP = 1;     


        /// <summary>
        /// OpenDevice reads these settings on every open, so a property change takes effect at the
        /// next session.
        /// </summary>
        private int machineNumber;
        private int baudRate = DEFAULT_BAUDRATE;        
        private int comPort = DEFAULT_COM_PORT;
        private string ipAddress;
        private int ipPort;
        private int password;        
        private int communicationMode;
        
        public int ComPort
        {
            get { return comPort;  }
            set { comPort = value; }
        }

        /// <summary>
        /// Holds 0 for serial or 1 for TCP/IP; any other value reaches OpenCommPort unchanged.
        /// </summary>
        public int CommunicationMode
        {
            get { return communicationMode; }
            set { communicationMode = value; }    
        }

        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public int Password
        {
            get { return password; }
            set { password = value; }
        }

        public int IpPort
        {
            get { return ipPort; }
            set { ipPort = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value;  }
        }

        public int MachineNumber
        {
            get { return machineNumber; }
            set { machineNumber = value; }
        }


        /// <summary>
        /// TCP/IP with the default port, password 0 and machine number 1.
        /// </summary>
        public F10Manager(string ipAddress)
            : this(
            ipAddress,
            DEFAULT_PORT,
            DEFAULT_PASSWORD,
            DEFAULT_MACHINE_NUMBER)
        {
        }
        
        public F10Manager(string ipAddress, int ipPort)
            : this(
            ipAddress,
            ipPort,
            DEFAULT_PASSWORD,
            DEFAULT_MACHINE_NUMBER)
        {
        }

        /// <summary>
        /// Selects TCP/IP. Baud rate and COM port keep their field defaults of 38400 and 1, and
        /// OpenCommPort still receives them.
        /// </summary>
        public F10Manager(
            string ipAddress, 
            int ipPort, 
            int password, 
            int machineNumber)
        {
            this.communicationMode = COMMUNICATION_BY_TCP_IP;

            this.ipAddress = ipAddress;
            this.ipPort = ipPort;
            this.password = password;
            this.machineNumber = machineNumber;
        }

        /// <summary>
        /// Serial link with password 0 and machine number 1.
        /// </summary>
        public F10Manager(
            int comPort, 
            int baudRate)
            : this(
            comPort,
            baudRate,
            DEFAULT_PASSWORD,
            DEFAULT_MACHINE_NUMBER)
        {
        }

        /// <summary>
        /// Selects the serial link; ipAddress stays null and ipPort stays 0, and both are still
        /// passed to OpenCommPort.
        /// </summary>
        public F10Manager(
            int comPort,
            int baudRate,
            int password,
            int machineNumber)
        {
            this.comPort = comPort;
            this.communicationMode = COMMUNICATION_BY_COM;
            this.baudRate = baudRate;
            this.password = password;
            this.machineNumber = machineNumber;
        }

        /// <summary>
        /// Passes every current setting to OpenCommPort in one call. The result is true only when
        /// both the open and the EnableDevice call succeed.
        /// </summary>
        public bool OpenDevice()
        {
            bool succeed = OpenCommPort(
                this.machineNumber, 
                this.baudRate, 
                this.comPort,
                this.ipAddress,
                this.ipPort,
                this.password,
                this.communicationMode
            );
            
            // EnableDevice is tried only when the port opened, and its result becomes the method's
            // result.
            if (succeed)
            {
                succeed = EnableDevice(
                    this.machineNumber,
                    DEVICE_BUSSY
                );
            }

            return succeed;
        }

        /// <summary>
        /// Sends EnableDevice flag 1 and closes the port only if that call succeeded. The
        /// CloseCommPort result is not used, so the return value reflects only EnableDevice.
        /// </summary>
        public bool CloseDevice()
        {
            bool succeed = EnableDevice(
                this.machineNumber,
                DEVICE_IDLE
            );

            if (succeed)
            {
                CloseCommPort();
            }

            return succeed;
        }

        /// <summary>
        /// Tests reachability with a full open and close; the result is that of OpenDevice, and a
        /// failed close does not change it.
        /// </summary>
        public bool CheckConnection()
        {
            bool result = OpenDevice();
            if (result)
            {
                CloseDevice();
            }
            return result;
        }

        /// <summary>
        /// Returns null when the device cannot be opened or the time read fails.
        /// </summary>
        public DateTime? GetDeviceTime()
        {
            DateTime? result = null;
            if (OpenDevice())
            {
                int Year = 0, Month = 0, Day = 0, Hour = 0, Minute = 0, dayOfWeek = 0;

                // This call gives no seconds, and the day of week it returns is not used.
                bool b = GetDeviceTime(
                    this.machineNumber,
                    ref Year,
                    ref Month,
                    ref Day,
                    ref Hour,
                    ref Minute,
                    ref dayOfWeek
                    );

                if (b)
                {
                    // Seconds are fixed at 0, so Hour 14 and Minute 5 give 14:05:00. DateTime
                    // throws ArgumentOutOfRangeException for an impossible value such as month 0.
                    result = new DateTime(Year, Month, Day, Hour, Minute, 0);
                }

                CloseDevice();
            }

            return result;
        }

        /// <summary>
        /// Only the machine number goes to SetDeviceTime; no time value is passed from this side.
        /// Returns false if opening or setting fails, and the close result is ignored.
        /// </summary>
        public bool UpdateDeviceTime()
        {
            bool result = OpenDevice();
            if (result)
            {
                result = SetDeviceTime(this.machineNumber);
                CloseDevice();
            }
            return result;
        }
        
        /// <summary>
        /// Reads the whole general log in its own session. Returns an empty list when the device
        /// opens but the log load fails, and throws a plain Exception when the device cannot be
        /// opened.
        /// </summary>
        public List<F10Movement> ReadAllMovements()
        {
            List<F10Movement> movements = new List<F10Movement>();
            if (OpenDevice())
            {
                try
                {
                    // Loads the log on the device; the records are then fetched one per
                    // GetGeneralLogData call.
                    bool b = ReadGeneralLogData(this.machineNumber);
                    if(b)
                    {
                        // These ref variables live outside the loop and keep the previous record's
                        // values between calls, so they are used only after a successful fetch.
                        int TMachineNumber = 0;
                        int userId = 0;
                        int dwEMachineNumber = 0;
                        int dwVerifyMode = 0;
                        int year = 0;
                        int month = 0;
                        int day = 0;
                        int hour = 0;
                        int minute = 0;
                        int dwSeccond = 0;

                        while(b)
                        {
                            b = GetGeneralLogData(this.machineNumber,
                            ref TMachineNumber, 
                            ref userId, 
                            ref dwEMachineNumber,
                            ref dwVerifyMode,
                            ref year,
                            ref month,
                            ref day,
                            ref hour,
                            ref minute,
                            ref dwSeccond);

                            // A false fetch ends both this check and the while loop, so the last
                            // call adds nothing.
                            if(b)
                            {
                                // Only the user id, verify mode and timestamp are kept; the
                                // terminal and enrollment machine numbers are dropped. Hour 9,
                                // minute 30 and second 15 become a time of 09:30:15.
                                F10Movement movement = new F10Movement();
                                movement.UserId = userId;
                                movement.VerificationMode = dwVerifyMode;
                                movement.Date = new DateTime(year, month, day, hour, minute, dwSeccond);
                                movements.Add(movement);
                            }
                        }
                    }
                }
                finally
                {
                    // CloseDevice runs even when a DateTime built from device values throws, and
                    // the exception then reaches the caller.
                    CloseDevice();
                }
                return movements;
            }
            else 
                throw new Exception("F10 Manager: Can't connect");

        }

        /// <summary>
        /// Empties the general log in its own session. The result is false if the open fails, and
        /// otherwise that of EmptyGeneralLogData.
        /// </summary>
        public bool ClearAllMovements()
        {
            bool result = OpenDevice();
            if (result)
            {
                result = EmptyGeneralLogData(this.machineNumber);
                CloseDevice();
            }
            return result;            
        }

        /// <summary>
        /// Runs GetUsers and the name lookup inside one session and closes it in finally, including
        /// when GetUsers throws IdentificationDeviceException.
        /// </summary>
        public List<F10User> ReadAllUsers()
        {
            OpenDevice();            
            try
            {
                List<F10User> users = GetUsers();
                GetUserData(users);
                return users;
            }
            finally
            {
                CloseDevice();
            }
        }
/// <summary>
/// Fills Name for each user, sending 2 as DeviceKind and this instance's machine number for both
/// machine arguments. Needs an open session, and a failed lookup leaves the user's Name unchanged.
/// </summary>
private void GetUserData(List<F10User> users)
        {
            string userName;
            bool b;

            foreach(F10User u in users)
            {
                // Reset so every lookup starts from an empty string rather than the previous
                // user's name.
                userName = string.Empty;
                b = GetUserName(2, this.machineNumber, u.Id, this.machineNumber, ref userName);
                if(b)
                {
                    u.Name = userName;
                }
            }
        }
        
        /// <summary>
        /// Needs an already open device. Slots with no template and a zero password are skipped,
        /// which leaves their existing device data alone. Each written slot is deleted first, so
        /// old data is never merged. Delete results are ignored, and false is returned if any slot
        /// fails to be written.
        /// </summary>
        public bool SetEnrollData(F10User user)
        {
            // Starts true and can only turn false, so one failed slot makes the result false while
            // later slots are still written.
            bool result = true;
            string data;            
            foreach(F10EnrollData enrollData in user.EnrollData)
            {
                if (!string.IsNullOrEmpty(enrollData.EnrollData) || enrollData.Password != 0)
                {
                    // Uses this instance's machine number as the enrollment machine, not the
                    // EnrollMachineNo that GetUsers read.
                    DeleteEnrollData(this.machineNumber, user.Id, this.machineNumber, enrollData.BackupNumber);
                    // Copied into a local because a property cannot be passed by ref.
                    data = enrollData.EnrollData;
                    // The user's SecurityLevel is sent as the privilege for every slot written.
                    if (!SetEnrollData(
                        this.machineNumber,
                        user.Id,
                        this.machineNumber,
                        enrollData.BackupNumber,
                        user.SecurityLevel,
                        ref data,
                        enrollData.Password))
                        result = false;
                }
            
            
            }

            return result;
        }

        /// <summary>
        /// Writes the name with DeviceKind 2, the value GetUserData reads with, and needs an open
        /// session. Because userName is a parameter, anything the library writes back through ref
        /// does not reach the caller.
        /// </summary>
        public bool SetUserData(int userId, string userName)
        {            
            bool b = SetUserName(2, this.machineNumber, userId, this.machineNumber, ref userName);

            return b;
        }

        /// <summary>
        /// Lists users the way GetUsers does but keeps repeated ids, then reads slots 0 to 11 of
        /// each and writes the slot number, password and template text to the console. It opens no
        /// session and prints whether or not each read succeeded.
        /// </summary>
        public void Test()
        {
            List<F10User> users = new List<F10User>();
            bool b = ReadAllUserID(this.machineNumber);
            if (b)
            {
                int dwEnrollNumber = 0;
                int dwEMachineNumber = 0;
                int dwBackupNumber = 0;
                int dwMachinePrivilege = 0;
                int dwEnable = 0;

                F10User u;

                while (b)
                {
                    b = GetAllUserID(
                        this.machineNumber, 
                        ref dwEnrollNumber, 
                        ref dwEMachineNumber, 
                        ref dwBackupNumber, 
                        ref dwMachinePrivilege, 
                        ref dwEnable);
                    if (b)
                    {                        
                        u = new F10User();
                        u.Id = dwEnrollNumber;
                        u.SecurityLevel = dwMachinePrivilege;
                        u.Enabled = (dwEnable == 1);
                        u.EnrollMachineNo = dwEMachineNumber;
                        users.Add(u);
                    }
                }

                string dwEnrollData;
                int dwPwd;

                foreach (F10User u2 in users)
                {
                    dwEnrollData = "";
                    dwPwd = 0;
                    
                    for (int i = 0; i <= 11; i++)
                    {
                        b = GetEnrollData(this.machineNumber, u2.Id, u2.EnrollMachineNo, i, ref dwMachinePrivilege, ref dwEnrollData, ref dwPwd);
                        Console.WriteLine("User " + u2.Id.ToString() + ", bkNum: " + i.ToString());
                        Console.WriteLine("Pwd: " + dwPwd.ToString());
                        Console.WriteLine(dwEnrollData);
                    }
                }

            }
        }

        /// <summary>
        /// Needs an open session, such as the one ReadAllUsers provides. Returns one user per
        /// enrollment number, each with twelve enrollment slots.
        /// </summary>
        public List<F10User> GetUsers()
        {
            List<F10User> users = new List<F10User>();           

            bool b = ReadAllUserID(this.machineNumber);
            if (b)
            {
                int dwEnrollNumber = 0;
                int dwEMachineNumber = 0;
                int dwBackupNumber = 0;
                int dwMachinePrivilege = 0;
                int dwEnable = 0;

                // Tracks ids already added so a repeated enrollment number is skipped; only the
                // first row for an id sets the privilege, enabled flag and enrollment machine.
                List<int> uIds = new List<int>();
                F10User u;
                while (b)
                {
                    b = GetAllUserID(
                        this.machineNumber,
                        ref dwEnrollNumber,
                        ref dwEMachineNumber,
                        ref dwBackupNumber,
                        ref dwMachinePrivilege,
                        ref dwEnable);
                    if (b && !uIds.Contains(dwEnrollNumber))
                    {
                        uIds.Add(dwEnrollNumber);
                        u = new F10User();
                        u.Id = dwEnrollNumber;
                        u.SecurityLevel = dwMachinePrivilege;
                        // Enabled is true only for the value 1; any other value gives false.
                        u.Enabled = (dwEnable == 1);
                        u.EnrollMachineNo = dwEMachineNumber;
                        users.Add(u);
                    }
                }

                string dwEnrollData;
                int dwPwd;
                F10EnrollData e;
                foreach (F10User u2 in users)
                {
                    // Cleared so the list holds exactly the twelve slots added below, with
                    // BackupNumber 0 to 11 matching their positions.
                    u2.EnrollData.Clear();

                    for (int i = 0; i <= 11; i++)
                    {
                        // The result of GetEnrollData is not checked. A slot that fails to read is
                        // still added, with the reset values "" and 0.
                        dwEnrollData = "";
                        dwPwd = 0;
                        // Reads with the user's recorded enrollment machine number, while
                        // SetEnrollData and DeleteUser use this instance's machine number.
                        // dwMachinePrivilege is overwritten here and not read afterwards.
                        b = GetEnrollData(
                            this.machineNumber,
                            u2.Id,
                            u2.EnrollMachineNo,
                            i,
                            ref dwMachinePrivilege,
                            ref dwEnrollData,
                            ref dwPwd);

                        // Every slot is kept, empty or not; when writing back, SetEnrollData skips
                        // slots with no template and password 0.
                        e = new F10EnrollData();
                        e.BackupNumber = i;
                        e.EnrollData = dwEnrollData;
                        e.Password = dwPwd;
                        u2.EnrollData.Add(e);
                    }
                }
            }
            else
            {
                // Raised only when the initial ReadAllUserID call fails. A load that succeeds but
                // yields no rows returns an empty list.
                throw new IdentificationDeviceException("Cannot read user");
            }
            return users;
        }

        /// <summary>
        /// Deletes slots 0 to 11 for the id with this instance's machine number and needs an open
        /// session. The delete results are not checked, so the method returns true in every case.
        /// </summary>
        public bool DeleteUser(int id)
        {
            bool b = true;
            for (int i = 0; i <= 11; i++)
            {
                DeleteEnrollData(this.machineNumber, id, this.machineNumber, i);
            }
            return b;
        }

        /// <summary>
        /// Empties all enrollment data on the device in one call and needs an open session.
        /// </summary>
        public bool DeleteAllEnrolData()
        {
            return EmptyEnrollData(machineNumber);
        }
    }
}
