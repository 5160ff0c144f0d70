/*
 * Exposes an attendance's incidence code and description, taking both from the enter movement when
 * one exists and otherwise from the exit movement.
 */
namespace Sellario.PresenceControl
{
    public sealed class IncidenceAttendance : Attendance
    {
        public IncidenceAttendance(Movement enter, Movement exit)
            : base(enter, exit)
        {
        }

        public int IncidenceType
        {
            get
            {
                if (EnterMovement != null)
                {
                    return EnterMovement.IncidenceType.Value;
                }

                // Without an enter movement, the code comes from the exit movement, whose
                // IncidenceType must then have a value.
                return ExitMovement.IncidenceType.Value;
            }
        }

        public override string Description
        {
            get
            {
                if (EnterMovement != null)
                {
                    return EnterMovement.IncidenceTypeDescription;
                }

                return ExitMovement.IncidenceTypeDescription;
            }
        }
    }
}
