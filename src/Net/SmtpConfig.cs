/*
 * Mail settings held as plain get/set pairs, with no validation in any setter. Port starts at 25,
 * and the scheduled item list starts empty but non-null, so a freshly created instance can have
 * items added at once.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Sellario.Net
{
    /// <summary>
    /// Mail settings, saved inside the application configuration and handed to SmtpManager.
    /// </summary>
    [Obfuscation(Exclude=true)]
    public sealed class SmtpConfig
    {
        private string senderAddress;
        private string senderDisplayName;
        private string smtpServer;
        /// <summary>
        /// Stays 25 unless a caller sets another port.
        /// </summary>
        private int port = 25;
        private bool isHtml;
        private string userName;
        private string password;
        private bool enableSsl;
        private bool sendMail;
        /// <summary>
        /// Created with the object, so reading ScheduledSmtpItems on a new instance never yields
        /// null unless a caller assigns null through the setter.
        /// </summary>
        private List<ScheduledSmtpItem> scheduledSmtpItems = new List<ScheduledSmtpItem>();

        public string SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }

        public string SenderDisplayName
        {
            get { return senderDisplayName; }
            set { senderDisplayName = value; }
        }

        public string SmtpServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public bool IsHtml
        {
            get { return isHtml; }
            set { isHtml = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool EnableSsl
        {
            get { return enableSsl; }
            set { enableSsl = value; }
        }

        /// <summary>
        /// Whether the scheduled mails are sent.
        /// </summary>
        public bool SendMail
        {
            // Only stores the flag; nothing in this class acts on it.
            get { return sendMail; }
            set { sendMail = value; }
        }

        /// <summary>
        /// Returns the live list itself, so items added or removed through it change this
        /// configuration directly. The setter replaces the whole list.
        /// </summary>
        public List<ScheduledSmtpItem> ScheduledSmtpItems
        {
            get { return scheduledSmtpItems; }
            set { scheduledSmtpItems = value; }
        }
    }
}
