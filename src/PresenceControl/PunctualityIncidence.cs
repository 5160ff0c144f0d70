using System;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// A late entry, an early exit or a scheduled period not worked, with the minutes it lasts.
	/// </summary>
	public sealed class PunctualityIncidence
	{
		public PunctualityIncidenceType Type { get; internal set; }

		public int Minutes { get; internal set; }

		/// <summary>
		/// The time the employee had to enter or leave (the period start for NotWorked).
		/// </summary>
		public DateTime ExpectedTime { get; internal set; }

		/// <summary>
		/// The time the employee entered or left.
		/// </summary>
		public DateTime MovementTime { get; internal set; }

		/// <summary>
		/// The absence that justifies the incidence, or null.
		/// </summary>
		public Justification Justification { get; internal set; }

		public WorkDayPeriod WorkDayPeriod { get; internal set; }

		public WorkDay WorkedDay { get; internal set; }

		public string Description
		{
			get
			{
				switch (Type)
				{
					case PunctualityIncidenceType.Delay:
						return "Retraso";
					case PunctualityIncidenceType.ExitEarly:
						return "Salida anticipada";
					default:
						return "Falta de asistencia";
				}
			}
		}
	}
}
