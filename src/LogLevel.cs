using System;

namespace Sellario
{
    /// <summary>
    /// Values that represent the depth of the log.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public enum LogLevel
    {
        /// <summary>
        /// Write information messages
        /// </summary>
        Info = 1,
        /// <summary>
        /// Write low severity errors
        /// </summary>
        Low = 2,
        /// <summary>
        /// Write medium severity errors
        /// </summary>
        Medium = 3,
        /// <summary>
        /// Write high severity errors
        /// </summary>
        Severe = 4,
        /// <summary>
        /// Write all exceptions
        /// </summary>
        Exception = 5,
        /// <summary>
        /// Write all exceptions and info
        /// </summary>
        Debug = 6,
    }
}
