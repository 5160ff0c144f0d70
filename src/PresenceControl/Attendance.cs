using System;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// A pair of movements: the enter and the exit. Either one may be missing, and then the
	/// attendance is not valid and lasts nothing.
	/// </summary>
	public abstract class Attendance
	{
		private Movement enterMovement;
		private Movement exitMovement;

		protected Attendance(Movement enter, Movement exit)
		{
			enterMovement = enter;
			exitMovement = exit;
		}

		public Movement EnterMovement { get { return enterMovement; } }

		public Movement ExitMovement { get { return exitMovement; } }

		public abstract string Description { get; }

		public bool IsValid { get { return enterMovement != null && exitMovement != null; } }

		public DateTime Start { get { return (enterMovement ?? exitMovement).InsertDate; } }

		public DateTime End { get { return (exitMovement ?? enterMovement).InsertDate; } }

		public DateTimePeriod Period { get { return new DateTimePeriod(Start, End); } }

		public TimeSpan Duration { get { return End - Start; } }

		/// <summary>
		/// The day of the first movement.
		/// </summary>
		public Date Date { get { return new Date(Start); } }
	}
}
