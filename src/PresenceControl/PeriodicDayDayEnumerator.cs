/*
 * Expands a periodic WorkCalendarDay template into the concrete days it repeats on, building one
 * new WorkCalendarDay per MoveNext. The period comes from the template, or from the template's
 * period clipped to one the caller gives. Reset finds the first occurrence with GetStartDate, and
 * each later step goes through GetNextPeriodDay according to PeriodicMode (1 daily, 2 weekly, 3
 * monthly, 4 yearly). Alternating templates wrap those steps in a cycle of active and pause runs
 * tracked by alternatingMode and alternatingCount.
 */
using System;
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
    public class PeriodicDayDayEnumerator : IEnumerator<WorkCalendarDay>
    {
        private WorkCalendarDay periodicDay;
        /// <summary>
        /// Null before the first MoveNext and again after the period ends; MoveNext uses null to
        /// decide whether to call Reset.
        /// </summary>
        private WorkCalendarDay current;
        private DateTime currentDate;
        /// <summary>
        /// Set by Reset when no occurrence falls inside the period; nothing sets it back to false,
        /// so MoveNext keeps returning false.
        /// </summary>
        private bool isEmptyPeriod;
        private DateTimePeriod period;

        /// <summary>
        /// Lengths of the active and pause runs of an alternating cycle, counted in steps of
        /// GetNextPeriodDay.
        /// </summary>
        private int alternatingActiveDays;
        private int alternatingPauseDays;
        /// <summary>
        /// In Active mode, the active steps already taken in the current run; while skipping a
        /// pause, the pause steps already passed.
        /// </summary>
        private int alternatingCount;
        private AlternatingMode alternatingMode;

        /// <summary>
        /// Setting this does not rewind: MoveNext checks the new End on its next step, while a new
        /// Start only matters at the next Reset.
        /// </summary>
        public DateTimePeriod Period
        {
            get { return period; }
            set { period = value; }
        }

        public PeriodicDayDayEnumerator(WorkCalendarDay periodicDay)
        {
            if (!periodicDay.IsPeriodic)
            {
                throw new System.ArgumentException("El día no es periódico");
            }

            this.periodicDay = periodicDay;
            current = null;
            alternatingActiveDays = NullableUtil.GetValue(periodicDay.AlternatingActiveDays);
            alternatingPauseDays = NullableUtil.GetValue(periodicDay.AlternatingPauseDays);
            period = periodicDay.Period;
        }

        public PeriodicDayDayEnumerator(WorkCalendarDay periodicDay, DateTimePeriod period)
        {
            if (!periodicDay.IsPeriodic)
            {
                throw new System.ArgumentException("El día no es periódico");
            }

            this.periodicDay = periodicDay;
            current = null;
            alternatingActiveDays = NullableUtil.GetValue(periodicDay.AlternatingActiveDays);
            alternatingPauseDays = NullableUtil.GetValue(periodicDay.AlternatingPauseDays);

            System.DateTime start, end, limitStart, limitEnd;

            limitStart = period.Start;
            limitEnd = period.End;

            start = periodicDay.Period.Start;
            end = periodicDay.Period.End;

            // Keeps the later start and the earlier end, giving the intersection of both periods;
            // if they do not overlap, start ends up after end.
            start = (start > limitStart) ? periodicDay.Period.Start : period.Start;
            end = (end < limitEnd) ? periodicDay.Period.End : period.End;

            this.period = new DateTimePeriod(DateUtil.GetFirstHourDate(start), DateUtil.GetLastHourDate(end));
        }

        #region IEnumerator<WorkCalendarDay> Members

        public WorkCalendarDay Current
        {
            get
            {
                return current;
            }
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return current;
            }
        }

        public bool MoveNext()
        {
            // With no current day, Reset computes the first occurrence and MoveNext reports
            // whether one was found; once a period is empty, every call returns false at once.
            if (current == null)
            {
                if (isEmptyPeriod)
                {
                    return false;
                }

                Reset();
                return !isEmptyPeriod;
            }

            currentDate = GetNextDay();

            // An End of DateTime.MaxValue means an open period, so no end check is made.
            if ((period.End != System.DateTime.MaxValue) && (currentDate > period.End))
            {
                current = null;
                return false;
            }

            current = CreateDay(currentDate);
            return true;
        }

        private System.DateTime GetNextDay()
        {
            switch (alternatingMode)
            {
                case AlternatingMode.None:
                    return GetNextPeriodDay();

                default:
                    return GetNextAlternatingActiveDay();
            }
        }

        private System.DateTime GetNextAlternatingActiveDay()
        {
            // Daily example with 2 active and 1 pause days, starting Active at count 0 on day 0:
            // count 1 returns day 1; then count 2 starts the pause, day 2 is skipped and day 3 is
            // returned, so the occurrences are 0, 1, 3, 4, 6.
            alternatingCount++;

            if (alternatingCount >= alternatingActiveDays)
            {
                alternatingCount = 0;
                alternatingMode = AlternatingMode.Inactive;
            }

            if (alternatingMode == AlternatingMode.Active)
            {
                currentDate = GetNextPeriodDay();
            }
            else
            {
                currentDate = GetNextAlternatingInactiveDay();
            }

            return currentDate;
        }

        private System.DateTime GetNextAlternatingInactiveDay()
        {
            // Steps over the remaining pause occurrences; one more step then lands on the first
            // day of the next active run, with the count restarted at 0.
            while (alternatingCount < alternatingPauseDays)
            {
                currentDate = GetNextPeriodDay();
                alternatingCount++;
            }
            alternatingCount = 0;
            alternatingMode = AlternatingMode.Active;

            currentDate = GetNextPeriodDay();
            return currentDate;
        }

        private System.DateTime GetNextPeriodDay()
        {
            int d;

            switch (periodicDay.PeriodicMode)
            {
                case 1: //Diario
                    currentDate = currentDate.AddDays(1);
                    break;

                case 2: //Semanal
                    currentDate = currentDate.AddDays(7);
                    break;

                case 3: //Mensual     
                    d = currentDate.Day;                               //Guardamos el día en que estamos en ese mes.
                    currentDate = currentDate.AddMonths(1);         //Añadimos el mes
                    if (currentDate.Day != d)                         //Si el mes a añadir no tiene ese día ej. 31 en febrero, .NET lo ajusta al último día del mes.
                    {
                        currentDate = currentDate.AddMonths(1);  //La solución es saltarnos ese mes.
                        // Example: from 31 January, AddMonths gives the end of February, a second
                        // AddMonths gives 28 or 29 March, and adding 31 minus that day gives 31
                        // March.
                        currentDate = currentDate.AddDays(d - currentDate.Day);
                    }
                    break;

                case 4: //Anual
                    // Counted from the periodic day, so 29 February comes back in leap years.
                    currentDate = periodicDay.Date.Date.AddYears(currentDate.Year + 1 - periodicDay.Date.Year);
                    break;

                // GetStartDate has no such check, so for an unknown mode the throw comes from the
                // first step taken after the start date.
                default:
                    throw new System.NotImplementedException();
            }

            return currentDate;
        }

        public void Reset()
        {
            currentDate = GetStartDate();

            // The first candidate must fall on or before End, and the template's own date must not
            // lie after End; otherwise the period counts as empty.
            if ((period.End == System.DateTime.MaxValue) || (currentDate <= period.End))
            {
                if (periodicDay.Date <= period.End)
                {
                    if (periodicDay.IsAlternatingDay)
                    {
                        int alternatingDaysCount
                            = alternatingActiveDays + alternatingPauseDays;

                        // Whole days from the template's date to the first candidate; if the cycle
                        // has zero days, the division below throws DivideByZeroException.
                        int modulus = (int)(currentDate - periodicDay.Date).TotalDays;

                        // The remainder of that distance by the cycle length gives the position in
                        // the cycle: 2 active and 3 pause days make a cycle of 5, so a distance of
                        // 8 gives position 3.
                        alternatingCount = modulus - alternatingDaysCount * (modulus / alternatingDaysCount);

                        if (alternatingCount < alternatingActiveDays)
                        {
                            alternatingMode = AlternatingMode.Active;
                        }
                        else
                        {
                            // Turns the position into the number of pause days already covered,
                            // today included: with 2 active and 3 pause days, position 3 gives 2,
                            // so one more pause step is skipped and the day after is returned as
                            // the first active one.
                            alternatingCount -= alternatingActiveDays - 1;
                            currentDate = GetNextAlternatingInactiveDay();
                        }
                    }

                    current = CreateDay(currentDate);
                    return;
                }
            }
            current = null;
            isEmptyPeriod = true;
        }

        private System.DateTime GetStartDate()
        {
            currentDate = period.Start;
            int dowOfPeriodicDay;
            int dowOfCurrentDate;
            int difference;
            int dayOfPeriodicDay;
            int daysInMonth;

            switch (periodicDay.PeriodicMode)
            {
                case 2: //Semanal
                    dowOfPeriodicDay = DateUtil.GetDayOfWeek(periodicDay.Date);     //Ej: Viernes
                    dowOfCurrentDate = DateUtil.GetDayOfWeek(currentDate);          //Lunes
                    // A negative difference moves on to the next week; for example, a Monday date
                    // with a Wednesday start gives 1 - 3 = -2, so +5.
                    difference = dowOfPeriodicDay - dowOfCurrentDate;               //I.e. 5 - 1 = +4
                    if (difference < 0) difference += 7;
                    //Desplazamos la fecha con el inicio del periodo hasta hacerlo cuadrar con el día de la semana de la fecha periodica
                    currentDate = currentDate.AddDays(difference);
                    break;

                case 3: //Mensual     
                    dayOfPeriodicDay = periodicDay.Date.Day;
                    daysInMonth = DateUtil.Calendar.GetDaysInMonth(currentDate.Year, currentDate.Month);
                    // A start month too short for the template's day moves on to the next month:
                    // day 31 with a start of 10 April gives 31 May.
                    if (daysInMonth < dayOfPeriodicDay)
                    {
                        currentDate = currentDate.AddMonths(1);
                    }
                    currentDate = new System.DateTime(currentDate.Year, currentDate.Month, dayOfPeriodicDay);
                    // A day already passed in the start month moves on to the next month that has it.
                    if (currentDate < period.Start)
                    {
                        // Example: day 5 with a start of 10 April gives 5 April, which lies before
                        // the start, so the next monthly step gives 5 May.
                        currentDate = GetNextPeriodDay();
                    }
                    break;

                case 4: //Anual
                    // AddYears gives 28 February for 29 February in a non-leap year. A date already
                    // passed in the start year moves on to the next year.
                    currentDate = periodicDay.Date.Date.AddYears(currentDate.Year - periodicDay.Date.Year);
                    if (currentDate < period.Start)
                    {
                        currentDate = GetNextPeriodDay();
                    }
                    break;
            }
            return currentDate;
        }

        private WorkCalendarDay CreateDay(System.DateTime date)
        {
            // Each occurrence is a new object that links back to the template through PeriodicDay;
            // its Period is not set here.
            WorkCalendarDay result = new WorkCalendarDay();
            result.Date = date;
            result.WorkDayId = periodicDay.WorkDayId;
            result.CaledarId = periodicDay.CaledarId;
            result.PeriodicMode = periodicDay.PeriodicMode;
            result.PeriodicDay = periodicDay;
            result.AlternatingActiveDays = alternatingActiveDays;
            result.AlternatingPauseDays = alternatingPauseDays;
            return result;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            //Empty
        }

        #endregion
    }
}
