namespace Sellario.PresenceControl.Report
{
    /// <summary>
    /// Informes que se generan desde ReportParameters.
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Each value has its own entry in ReportsMenu and is passed to ReportParameters through
        /// the list item's Tag.
        /// </summary>
        Movements,
        MovementsByEmployee,
        Punctuality,
        Delays,
        ExitEarly,
        NotWorked,
        DelaysAndExitEarly,
        DelaysAndNotWorked,
        EmployeesPresence,
        EmployeeDetailed,
        Justifications,
        Economic,
        WorkedHours,
        Incidences
    }
}
