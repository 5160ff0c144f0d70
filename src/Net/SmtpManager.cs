/*
 * Sends plain or HTML mail through one SMTP server whose settings live in static fields shared by
 * the whole process. Settings are filled one by one through the properties or all at once by
 * SetConfig. Send reads them at call time, so they must be in place before the first send. Each
 * Send builds a fresh MailMessage and SmtpClient from the current values and sends synchronously,
 * so any SMTP error reaches the caller as an exception.
 */
using System.Net;
using System.Net.Mail;

namespace Sellario.Net {
    public static class SmtpManager {
        private static string userName;
        private static string password;
        private static bool enableSsl = false;
        private static string senderAddress;
        private static string senderDisplayName;
        private static bool isHtml = false;
        private static string smtpServer;
        /// <summary>
        /// Zero means no port was given. Send then uses the SmtpClient constructor without a port,
        /// so the library's default port applies; a negative value takes the same path.
        /// </summary>
        private static int port = 0;

        #region Properties
        public static int Port {
            get { return SmtpManager.port; }
            set { SmtpManager.port = value; }
        }

        public static string SmtpServer {
            get { return SmtpManager.smtpServer; }
            set { SmtpManager.smtpServer = value; }
        }

        public static bool IsHtml {
            get { return SmtpManager.isHtml; }
            set { SmtpManager.isHtml = value; }
        }

        public static string SenderDisplayName {
            get { return SmtpManager.senderDisplayName; }
            set { SmtpManager.senderDisplayName = value; }
        }

        public static string SenderAddress {
            get { return SmtpManager.senderAddress; }
            set { SmtpManager.senderAddress = value; }
        }

        public static bool EnableSsl {
            get { return SmtpManager.enableSsl; }
            set { SmtpManager.enableSsl = value; }
        }

        public static string Password {
            get { return SmtpManager.password; }
            set { SmtpManager.password = value; }
        }

        public static string UserName {
            get { return SmtpManager.userName; }
            set { SmtpManager.userName = value; }
        }

        #endregion


        public static void Send(string to, string subject, string message) {
            MailMessage mail = new MailMessage();

            mail.From = new MailAddress(SenderAddress, SenderDisplayName);
            mail.To.Add(to);
            mail.Subject = subject;
            mail.IsBodyHtml = IsHtml;
            mail.Body = message;

            SmtpClient smtp;
            if (port > 0)
                smtp = new SmtpClient(SmtpServer, Port);
            else
                smtp = new SmtpClient(SmtpServer);

            smtp.EnableSsl = EnableSsl;
            NetworkCredential credential = new NetworkCredential(UserName, Password);
            // This must come before Credentials is set, because assigning UseDefaultCredentials
            // resets the client's credentials and would otherwise drop UserName and Password.
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = credential;
            smtp.Send(mail);
        }

        /// <summary>
        /// Copies all eight settings from the config object and overwrites any values set earlier,
        /// including a Port of zero.
        /// </summary>
        public static void SetConfig(SmtpConfig smtpConfig) {
            SenderAddress = smtpConfig.SenderAddress;
            SenderDisplayName = smtpConfig.SenderDisplayName;
            SmtpServer = smtpConfig.SmtpServer;
            Port = smtpConfig.Port;
            IsHtml = smtpConfig.IsHtml;
            UserName = smtpConfig.UserName;
            Password = smtpConfig.Password;
            EnableSsl = smtpConfig.EnableSsl;
        }


    }
}
