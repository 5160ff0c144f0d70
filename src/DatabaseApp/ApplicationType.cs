namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Application types allowed by Sellario Core
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public enum ApplicationType
    {
        /// <summary>
        /// Window forms type application. This is a 
        /// Desktop executable app
        /// </summary>
        WinForms = 0,
        /// <summary>
        /// A web shop application type (PI)
        /// </summary>
        Web = 1
    }
}
