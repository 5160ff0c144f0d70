namespace Sellario.PresenceControl
{
	/// <summary>
	/// Kind of a punctuality incidence of a scheduled work period.
	/// </summary>
	public enum PunctualityIncidenceType
	{
		/// <summary>Entrada después de la hora programada.</summary>
		Delay,
		/// <summary>Salida antes de la hora programada.</summary>
		ExitEarly,
		/// <summary>Periodo programado sin ninguna asistencia.</summary>
		NotWorked
	}
}
