using System;
using Sellario.DatabaseApp;
using Sellario.IdentificationDevices.Microdynamics;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Work on the terminals kept in AccessReaders that the main window starts.
    /// </summary>
    internal static class AccessReadersManager
    {
        /// <summary>
        /// Downloads the movements of every terminal into EmployeeMovements. It runs on a worker
        /// thread and touches no control: it returns null when every terminal was read, and
        /// otherwise one line of error text per terminal that failed.
        /// </summary>
        public static string DownloadLogs()
        {
            EntityList<AccessReader> readers = AccessReadersDb.Load();
            if (readers.Count == 0)
            {
                return "No hay ningún terminal configurado";
            }
            string errors = null;
            foreach (AccessReader reader in readers)
            {
                try
                {
                    new F10DeviceManager(reader).ReadMovements();
                }
                catch (Exception ex)
                {
                    errors += reader.GetEntityDescription() + ": " + ex.Message + Environment.NewLine;
                }
            }
            return errors;
        }

        /// <summary>
        /// The main terminal is the first one. With create, a new unsaved one is returned when
        /// there is none; otherwise null.
        /// </summary>
        public static AccessReader GetMainReader(bool create)
        {
            EntityList<AccessReader> readers = AccessReadersDb.Load();
            if (readers.Count > 0)
            {
                return readers[0];
            }
            return create ? AccessReadersDb.NewItem() : null;
        }
    }
}
