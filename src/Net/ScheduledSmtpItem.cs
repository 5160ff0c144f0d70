using System.Reflection;

namespace Sellario.Net
{
    /// <summary>
    /// Scheduled mail message sending item.
    /// </summary>
    [Obfuscation(Exclude=true)]
    public sealed class ScheduledSmtpItem
    {
        /// <summary>
        /// Recipient e-mail address
        /// </summary>
        private string addresses;
        /// <summary>
        /// Scheduled time
        /// </summary>
        private string time;

        /// <summary>
        /// Recipient e-mail addresses.
        /// </summary>
        public string Addresses
        {
            get { return addresses; }
            set { addresses = value; }
        }

        /// <summary>
        /// Scheduled time string
        /// </summary>
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// An empty or missing time string gives a default Time and not an exception. A non-empty
        /// string is handed to Time's parser as is.
        /// </summary>
        public Time GetTime()
        {
            if (!string.IsNullOrEmpty(this.time))
            {
                return new Time(this.time);
            }
            else 
            {
                return new Time();    
            }
        }

        public ScheduledSmtpItem()
        {
        }

        /// <summary>
        /// Stores the time as text using Time.ToShortTimeString, so the stored Time string must
        /// stay readable by the Time(string) constructor used in GetTime.
        /// </summary>
        public ScheduledSmtpItem(int hour, int minute, string addresses)
        {
            this.time = new Time(hour, minute).ToShortTimeString();
            this.addresses = addresses;
        }
    }
}
