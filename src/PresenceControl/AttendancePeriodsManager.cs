/*
 * Splits a work day's attendances into time slices, tags each slice with an integer work period
 * type, and returns them sorted by period. GetAttendancesByPeriodType picks one of three paths. A
 * flexible day type sends the whole day to GetFlexibleDayAttendances. A day with no type tags each
 * valid productive attendance with type 3. A fixed day type cuts each such attendance against the
 * programmed work periods through GetAttendances. AttendanceByHourType holds each type and period
 * pair, and its CompareTo drives the final sort.
 */
using System;
using System.Collections.Generic;
using Sellario.DatabaseApp;


namespace Sellario.PresenceControl
{
    public static class AttendancePeriodsManager
    {
        public static List<AttendanceByHourType> GetAttendancesByPeriodType(WorkDay workDay)
        {
            List<AttendanceByHourType> ret = new List<AttendanceByHourType>();
            // The null check must come first because both the flexible path and the fixed path
            // read members of WorkDayType.
            if ((workDay.WorkDayType != null) && (workDay.WorkDayType.IsFlexible))
            {
                ret.AddRange(GetFlexibleDayAttendances(workDay));
            }
            else
            {
                foreach (Attendance item in workDay.Attendances)
                {
                    // Only attendances that pass IsValidAndProductive are sliced on this path,
                    // while the flexible branch above places every attendance in the list.
                    if (IsValidAndProductive(item))
                    {
                        if (workDay.WorkDayType != null)
                        {
                            ret.AddRange(GetAttendances(workDay, item));
                        }
                        else
                        {
                            AttendanceByHourType attByHoTy = new AttendanceByHourType(
                                3, item.Period);
                            ret.Add(attByHoTy);
                        }
                    }
                }
            }
            // Slices from different attendances and paths are appended in no particular order, so
            // sorting by period gives a chronological result.
            ret.Sort();
            return ret;
        }

        /// <summary>
        /// Invalid attendances return false. A valid plain attendance counts as productive, while
        /// an incidence attendance takes the Productive flag of its incidence type, looked up in
        /// IncidenceTypesCache.
        /// </summary>
        private static bool IsValidAndProductive(Attendance attendance)
        {
            if (!attendance.IsValid)
            {
                return false;
            }

            IncidenceAttendance incidenceAttendance = attendance as IncidenceAttendance;

            if (incidenceAttendance == null)
            {
                return true;
            }

            IncidenceType incidenceType = IncidenceTypesCache.GetItem(incidenceAttendance.IncidenceType);

            return incidenceType.Productive;
        }

        /// <summary>
        /// Fills the day's WorkMinutes quota in attendance order: minutes up to the quota get the
        /// default period type and the rest get the excess type. For example, with 480 work minutes
        /// and attendances of 300 and 240 minutes, the first fits (300 &lt;= 480). The second is
        /// split into 180 default minutes and 60 excess minutes. Any later attendance is all
        /// excess.
        /// </summary>
        private static List<AttendanceByHourType> GetFlexibleDayAttendances(WorkDay workDay)
        {
            // Running count of attendance minutes already placed, compared against the quota
            // before each attendance.
            long workPeriodMinute = 0;
            long workMinutes = workDay.WorkMinutes;
            List<AttendanceByHourType> ret = new List<AttendanceByHourType>();

            foreach (Attendance item in workDay.Attendances)
            {
                if (workPeriodMinute < workMinutes)
                {
                    if (workPeriodMinute + item.Period.Minutes <= workMinutes)
                    {
                        AttendanceByHourType attByHoTy = new AttendanceByHourType(
                            (int)workDay.WorkDayType.DefaultWorkPeriodType, item.Period);
                            
                            ret.Add(attByHoTy);
                    }
                    else
                    {
                        // Minutes left in the quota. The attendance is cut at Start plus this
                        // amount, and the tail from there to its End goes to the excess type.
                        long workRemainMinutes = workMinutes - workPeriodMinute;

                        DateTimePeriod period =
                            new DateTimePeriod(item.Start, item.Start.AddMinutes(workRemainMinutes));

                        AttendanceByHourType attByHoTy = new AttendanceByHourType(
                            (int)workDay.WorkDayType.DefaultWorkPeriodType,
                            period);

                        ret.Add(attByHoTy);


                        DateTimePeriod extraPeriod = new DateTimePeriod(period.End, item.End);

                        AttendanceByHourType attByHoTyExtra = new AttendanceByHourType(
                            workDay.WorkDayType.ExcessWorkPeriodType,
                            extraPeriod);

                        ret.Add(attByHoTyExtra);
                    }
                }
                else
                {
                    AttendanceByHourType attByHoTy = new AttendanceByHourType(
                        workDay.WorkDayType.ExcessWorkPeriodType, item.Period);

                    ret.Add(attByHoTy);
                }

                // This runs after the branch, so the counter grows by the full attendance length
                // even when part of it was excess.
                workPeriodMinute += (long)item.Period.Minutes;
            }

            return ret;
        }

        /// <summary>
        /// Fixed-schedule path: the parts of the attendance inside programmed work periods keep
        /// those periods' types. Whatever is left over is appended with the day type's excess
        /// period type.
        /// </summary>
        private static List<AttendanceByHourType> GetAttendances(WorkDay workDay, 
            Attendance attendance)
        {
           List<AttendanceByHourType> ats = GetIntersectionWithProgrammedPeriods(workDay, attendance);

           int excessWorkPeriodType = workDay.WorkDayType.ExcessWorkPeriodType;

           // Must run after the intersections are computed, because the leftover is found by
           // subtracting them from the attendance.
           ats.AddRange(GetNonProgrammedPeriods(excessWorkPeriodType, attendance, ats));

           return ats;
        }

        /// <summary>
        /// Starts from the whole attendance period and subtracts every slice that already has a
        /// type, leaving the uncovered gaps. For an attendance from 08:00 to 15:00 with a
        /// programmed slice from 09:00 to 14:00, the gaps 08:00–09:00 and 14:00–15:00 come back as
        /// excess slices.
        /// </summary>
        private static List<AttendanceByHourType> GetNonProgrammedPeriods(int excessWorkPeriodType, Attendance attendance, 
            List<AttendanceByHourType> attendancesByHourType)
        {
            DiscontinuedDateTimePeriod ddtp = new DiscontinuedDateTimePeriod();
            ddtp.Add(attendance.Period);

            foreach (AttendanceByHourType item in attendancesByHourType)
            {
                ddtp.Sustract(item.Period);
            }

            List<AttendanceByHourType> ret = new List<AttendanceByHourType>(ddtp.Periods.Count);

            foreach (DateTimePeriod item in ddtp.Periods)
            {
                // Zero-length pieces left by the subtraction are dropped, so no empty slice is
                // reported.
                if (!item.IsEmpty) 
                {
                    AttendanceByHourType ahtp = new AttendanceByHourType(excessWorkPeriodType, item);
                    ret.Add(ahtp);
                }
            }

            return ret;
        }

        /// <summary>
        /// Each programmed WorkDayPeriod becomes a concrete period anchored on the attendance's
        /// start and is intersected with the attendance. A non-empty overlap is kept with that
        /// period's own WorkPeriodType.
        /// </summary>
        private static List<AttendanceByHourType> GetIntersectionWithProgrammedPeriods 
            (WorkDay workDay, Attendance attendance)
        {
            List<AttendanceByHourType> ret = new List<AttendanceByHourType>();
            foreach (WorkDayPeriod item in workDay.WorkDayType.WorkPeriods)
            {
                DateTimePeriod workPeriod = item.GetFixedPeriod(attendance.Start);
                DateTimePeriod attendanceWorkPeriod = 
                    attendance.Period.Intersect(workPeriod);

                if (!attendanceWorkPeriod.IsEmpty)
                {
                    AttendanceByHourType ahtp = new AttendanceByHourType(item.WorkPeriodType, attendanceWorkPeriod);
                    ret.Add(ahtp);
                }
            }

            return ret;
        }
       
    }

    /// <summary>
    /// Mutable pair of a work period type and the time span it covers. Instances are ordered by
    /// period only, so two slices with equal periods but different types compare as equal.
    /// </summary>
    public sealed class AttendanceByHourType : IComparable<AttendanceByHourType>
    {
        #region Private Members

        private int workPeriodType;
        private DateTimePeriod period;

        #endregion

        #region Properties

        public DateTimePeriod Period
        {
            get { return period; }
            set { period = value; }
        }

        public int WorkPeriodType
        {
            get { return workPeriodType; }
            set { workPeriodType = value; }
        }

        #endregion

        #region Constructors

        public AttendanceByHourType(int workPeriodType, DateTimePeriod period)
        {
            this.workPeriodType = workPeriodType;
            this.period = period;
        }

        #endregion

        #region IComparable<AttendanceByHourType> Members

        /// <summary>
        /// Delegates to the DateTimePeriod comparison. other must not be null, because its Period
        /// is read.
        /// </summary>
        public int CompareTo(AttendanceByHourType other)
        {
            return period.CompareTo(other.Period);
        }

        #endregion
    }
}
