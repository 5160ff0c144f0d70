/*
 * Attendance built from an enter and an exit movement, adding an integer period type, a lazily
 * created list of incidence attendances and a fixed description.
 */
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
    public sealed class WorkAttendance : Attendance
    {
        private int workPeriodType;

        public int WorkPeriodType
        {
            get { return workPeriodType; }
            set { workPeriodType = value; }
        }

        public WorkAttendance(Movement enter, Movement exit) : base(enter, exit)
        {
        }

        List<IncidenceAttendance> _incidenceAttendances;
        public List<IncidenceAttendance> IncidenceAttendances
        {
            get
            {
                // The list is created on first read, so the property never returns null, and every
                // caller adds to the same list.
                if (_incidenceAttendances == null)
                {
                    _incidenceAttendances = new List<IncidenceAttendance>();
                }
                return _incidenceAttendances;
            }
        } 

        public override string Description
        {
            get { return "Entrada/Salida del trabajo"; }
        }
    }
}
