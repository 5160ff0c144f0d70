/*
 * Keeps a local date-time that starts from the system clock. It moves forward one second each time
 * a derived class calls DoTick, and it can be replaced by time from an NTP client.
 * SynchronizeAsync runs Synchronize on a background thread unless the isSynchronizing flag is set;
 * that thread sets the flag and clears it in finally. The NtpClient is created lazily, so
 * TimeServer can be set before the first synchronization.
 */
using System;
using Sellario.Timers.Sntp;
using System.Threading;
using System.Net.Sockets;

namespace Sellario
{
    public abstract class Clock
    {
        private NtpClient _ntpClient;
        private int synchronizeInterval;
        DateTime now;
        private bool isSynchronizing = false;
        public Clock() : this(false)
        {
            
        }
        public Clock(bool synchronize)
        {
            now = System.DateTime.Now;
            if (synchronize)
                SynchronizeAsync();
        }
        /// <summary>
        /// Between synchronizations the time moves only through these calls, so the derived class
        /// must call this once per elapsed second.
        /// </summary>
        protected void DoTick()
        {
            now =now.AddSeconds(1);
        }
        public void SynchronizeAsync()
        {
            if (!isSynchronizing)
                new Thread(new ThreadStart(this.Synchronize)) {IsBackground=true} .Start();
        }
        private void Synchronize()
        {
            try
            {
                isSynchronizing = true;
                // If any exception is thrown, socket or otherwise, it is swallowed and now keeps
                // its ticked value.
                this.NtpClient.Connect(false);
                now = NtpClient.LocalTime;
            }
            catch (SocketException)
            { 
            }
            catch (Exception)
            {
            }
            finally
            {
                isSynchronizing = false;
            }
                 
        }
        public DateTime Now
        {
            get { return now; }
            set { now = value; }
        }
  
        public int SynchronizeInterval
        {
            get
            {
                return this.synchronizeInterval;
            }
            set
            {
                this.synchronizeInterval = value;
            }
        }
        public string TimeServer
        {
            get
            {
                return this.NtpClient.TimeServer;
            }
            set
            {
                this.NtpClient.TimeServer = value;
            }
        }
        protected NtpClient NtpClient
        {
            get
            {
                if (_ntpClient == null)
                    _ntpClient = new NtpClient();
                return _ntpClient;
            }
            set { _ntpClient = value; }
        }
    }
}
