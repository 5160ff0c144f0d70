namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Specifies the Create Runmode type.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public enum AppRunMode
    {
        /// <summary>
        /// Specifies it has a user distribution for LANROTOR only
        /// </summary>
        Lanrotor = 0,
        /// <summary>
        /// Specifies the application is using the lite runmode.
        /// </summary>
        Lite = 1,
        /// <summary>
        /// Specifies the application is using the full  runmode.
        /// </summary>
        Full = 2,
        /// <summary>
        /// Specifies the application is using the full-advanced  runmode.
        /// </summary>
        Advanced = 3,
        /// <summary>
        /// Specifies that it is the Velrenor Application
        /// </summary>
        Velrenor = 4,
        /// <summary>
        /// Specifies a client installation, where the back office options are hidden.
        /// </summary>
        Client = 5

    }
}
