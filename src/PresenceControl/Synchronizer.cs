using System;
using Sellario.DatabaseApp;
using Sellario.Net;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// The background sender that AppSynchronizer starts and stops: while sending is on, at the
    /// time of each scheduled item of the SMTP settings it e-mails the day's movements report to
    /// that item's addresses.
    /// </summary>
    sealed class Synchronizer
    {
        /// <summary>
        /// How often the alarms are checked when the constructor is given 0, in milliseconds.
        /// </summary>
        const int DEFAULT_INTERVAL = 30000;

        AlarmTimer timer;

        /// <summary>
        /// interval is how often the scheduled times are checked, in milliseconds (0: every 30
        /// seconds). With sendMail false nothing is started.
        /// </summary>
        public Synchronizer(int interval, bool sendMail)
        {
            if (sendMail)
            {
                timer = new AlarmTimer(interval > 0 ? interval : DEFAULT_INTERVAL);
                foreach (ScheduledSmtpItem item in Global.Config.SmtpConfig.ScheduledSmtpItems)
                {
                    timer.AddAlarm(item.GetTime(), item);
                }
                timer.AlarmElapsed += new EventHandler<EventArgs<AlarmItem>>(timer_AlarmElapsed);
                timer.Start();
            }
        }

        /// <summary>
        /// Stops sending; no alarm fires afterwards.
        /// </summary>
        public void Reset()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. A failed send is written to the console and the other
        /// addresses are still tried.
        /// </summary>
        void timer_AlarmElapsed(object sender, EventArgs<AlarmItem> e)
        {
            ScheduledSmtpItem item = e.Item.Tag as ScheduledSmtpItem;
            if (item == null || string.IsNullOrEmpty(item.Addresses))
                return;

            DateTime now = DateTime.Now;
            SmtpManager.SetConfig(Global.Config.SmtpConfig);
            string body = new MovementsReport().CreateDayReport(now);
            foreach (string address in item.Addresses.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    SmtpManager.Send(address.Trim(), "Informe de Movimientos " + now.ToShortDateString(), body);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
    }
}
