/*
 * Mutable holder for four system settings: the server id, debug mode, whether the app starts
 * minimized, and whether incidences are supported.
 */
using System.Reflection;

namespace Sellario.DatabaseApp
{
    [Obfuscation(Exclude = true)]
    public sealed class SystemConfig
    {
        /// <summary>
        /// F10DeviceManager reads this through Global.Config to stamp the server id on imported
        /// movements.
        /// </summary>
        private int idServer;
        private bool debugMode;
        private bool autoStartMinimized;
        private bool supportIncidences;

        public bool SupportIncidences
        {
            get { return supportIncidences; }
            set { supportIncidences = value; }
        }

        public bool AutoStartMinimized
        {
            get { return autoStartMinimized; }
            set { autoStartMinimized = value; }
        }

        public int IdServer
        {
            get { return idServer; }
            set { idServer = value; }
        }

        public bool DebugMode
        {
            get { return debugMode; }
            set { debugMode = value; }
        }
    }
}
