/*
 * Holds at most one Synchronizer for the process. Init creates it once, with 0 and the SMTP
 * SendMail setting from Global.Config, and Reset shuts it down so that a later Init builds a new
 * one.
 */
using System;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    static class AppSynchronizer
    {
        #region Fields

        private static Synchronizer synchronizer;
        #endregion



        public static void Init()
        {
            if (synchronizer == null)
            {
                synchronizer = new Synchronizer(0, Global.Config.SmtpConfig.SendMail);
            }
        }
        
        public static void Reset()
        {
            // An exception from synchronizer.Reset is only written to the console; the field then
            // keeps the old instance, so Init won't replace it.
            try
            {
                if (synchronizer != null)
                {
                    synchronizer.Reset();
                    synchronizer = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);	
            }

        }
    }
}
