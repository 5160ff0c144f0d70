namespace Sellario.PresenceControl
{
	/// <summary>
	/// Whether an employee is in at a moment, against what the calendar programs for it.
	/// </summary>
	public sealed class EmployeePresence
	{
		public string EmployeeName { get; internal set; }

		public bool IsPresent { get; internal set; }

		/// <summary>
		/// True when a work period of the employee's day type covers the moment.
		/// </summary>
		public bool ProgrammedPresence { get; internal set; }

		/// <summary>
		/// The hour type of the programmed work period.
		/// </summary>
		public string WorkHoursType { get; internal set; }

		/// <summary>
		/// The type of the incidence programmed at the moment, if any.
		/// </summary>
		public string IncidenceDescription { get; internal set; }

		/// <summary>
		/// True when a justified absence covers the moment.
		/// </summary>
		public bool Justification { get; internal set; }

		public string JustificationType { get; internal set; }
	}
}
