/*
 * Combines a combo box of preset times with free typing so the user can pick an hour and minute,
 * optionally stamped onto a stored date. The constructor fills the drop-down list from StartHour,
 * EndHour and MinutesInterval and shows a default of 9:00. The hour and minute fields are the
 * shared state. Property setters write them and call ShowTime to refresh the text. Key releases
 * and list selections call ParseTime to read the text back, fold the time into the date and raise
 * ValueChanged.
 */
using System;
using System.Windows.Forms;

namespace Sellario.WinForms
{
    /// <summary>
    /// Возвращает время для task--ов и flight--ов
    /// </summary>
    public class TimePicker : ComboBox
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// The list is built from these in the constructor, so changing StartHour, EndHour or
        /// MinutesInterval afterwards has no effect until InitIntervals is called again.
        /// </summary>
        private int startHour = 7;
        private int endHour = 22;
        private int minutesInterval = 30;

        /// <summary>
        /// Holds the day that UpdateDate stamps the parsed time onto; null means only the time is
        /// kept.
        /// </summary>
        private DateTime? date;
        private int? hour;
        private int? minute;

        public TimePicker()
        {
            InitIntervals();
            this.KeyUp += new KeyEventHandler(TimePicker_KeyUp);
            SelectedIndexChanged += new EventHandler(TimePicker_SelectedIndexChanged);

            //-- Время по умолчанию
            hour = 9;
            minute = 0;

            ShowTime();
        }

        void TimePicker_Enter(object sender, EventArgs e)
        {
            DroppedDown = true;
            SelectionLength = 0;
        }

        public int? Minute
        {
            get
            {
                // An hour with no minute reads as a whole hour, e.g. hour 14 and minute null gives
                // 0; with no hour the result stays null.
                return (minute == null
                    ? (Hour == null ? null : (int?)0)
                    : minute
                    );
            }
            set
            {
                minute = value;
                ShowTime();
            }
        }

        public int? Hour
        {
            get { return hour; }
            set
            {
                hour = value;
                ShowTime();
            }
        }

        public DateTime? Date
        {
            get { return date; }
            set
            {
                date = value;

                // Assigning a date overwrites the separate hour and minute, and null clears both
                // so the box shows empty text.
                if (date != null)
                {
                    hour = date.Value.Hour;
                    minute = date.Value.Minute;
                }
                else
                {
                    hour = null;
                    minute = null;
                }

                ShowTime();
            }
        }

        void TimePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            ParseTime();
        }

        void TimePicker_KeyUp(object sender, KeyEventArgs e)
        {
            ParseTime();
        }

        private void ParseTime()
        {

            // Empty text is ignored here, so clearing the box leaves the previous hour and minute
            // in place.
            if (string.IsNullOrEmpty(this.Text)) return;

            string sHour = null;
            string sMinute = null;
            int iHour;
            int iMinute;

            // Text before the first colon is the hour and the rest is the minute; with no colon
            // the whole text is the hour, so "14" becomes 14:00.
            int divider = this.Text.IndexOf(":");
            if (divider == -1 || divider == this.Text.Length)
            {
                sHour = this.Text;
                sMinute = null;
            }
            else
            {
                sHour = this.Text.Substring(0, divider);
                sMinute = this.Text.Substring(divider + 1);
            }

            // Out-of-range or non-numeric input such as "25" or "9:7x" is rejected by rewriting
            // the text from the last accepted time.
            if (!int.TryParse(sHour, out iHour) || iHour < 0 || iHour > 23)
            {
                ShowTime();
                return;
            }

            if (string.IsNullOrEmpty(sMinute))
            {
                iMinute = 0;
            }
            else if (!int.TryParse(sMinute, out iMinute) || iMinute < 0 || iMinute > 59)
            {
                ShowTime();
                return;
            }

            hour = iHour;
            minute = iMinute;

            UpdateDate();

            // ValueChanged is raised only here, after a successful parse; the Hour, Minute and
            // Date setters do not raise it.
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);

        }

        void UpdateDate()
        {
            if (date != null)
            {
                int h = hour ?? 0;
                int m = minute ?? 0;

                // Keeps the stored day and replaces its time with zero seconds, e.g. a date at
                // 08:15:42 plus the text "10:30" becomes that same day at 10:30:00.
                date = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
                    h, m, 0);
            }


        }

        private void ShowTime()
        {
            if (hour == null)
            {
                Text = string.Empty;
                return;
            }

            if (hour != null)
                Text = hour.Value.ToString();

            // Minutes are padded to two digits, so hour 9 and minute 5 show as "9:05".
            if (minute != null)
                Text += string.Format(":{0}", minute.Value.ToString("00"));

            SelectionLength = 0;
        }

        public int MinutesInterval
        {
            get { return minutesInterval; }
            set { minutesInterval = value; }
        }

        public int EndHour
        {
            get { return endHour; }
            set { endHour = value; }
        }

        public int StartHour
        {
            get { return startHour; }
            set { startHour = value; }
        }

        /// <summary>
        /// Inits collection of times for combobox depending on interval and hour-range params. 
        /// </summary>
        public void InitIntervals()
        {
            Items.Clear();

            for (int h = this.startHour; h <= this.endHour; h++)
            {
                // With the defaults of 7 to 22 and 30 minutes this yields 7:00, 7:30 through
                // 22:30, 32 entries; the interval must be positive for the loop to end.
                for (int m = 0; m < 60; m += this.minutesInterval)
                {
                    string time = string.Format("{0}:{1}", h, m.ToString("00"));
                    this.Items.Add(time);
                }
            }
        }

        public DateTime GetDate(DateTime date)
        {
            // Hour.Value throws when no hour is set, so callers should check HasValue first.
            return new DateTime(
                date.Year, date.Month, date.Day,
                Hour.Value, Minute.Value, 0, 0);
        }

        public bool HasValue
        {
            get { return Hour != null; }
        }

        public int CompareValue(TimePicker b)
        {
            // A picker with a value sorts before an empty one, and two empty pickers are equal.
            if (HasValue && !b.HasValue) return -1;
            if (!HasValue && b.HasValue) return 1;
            if (!HasValue && !b.HasValue) return 0;

            if (Hour > b.Hour) return 1;
            if (Hour < b.Hour) return -1;

            // Equal hours fall through to the minute comparison, whose result is any negative,
            // zero or positive number rather than strictly -1 or 1.
            return Minute.Value.CompareTo(b.Minute.Value);
        }
    }
}
