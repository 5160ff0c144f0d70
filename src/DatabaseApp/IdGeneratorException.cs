using System;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// A new id could not be generated.
    /// </summary>
    [Serializable]
    public class IdGeneratorException : Exception
    {
        public IdGeneratorException(string message, Exception innerException) : base(message, innerException) { }
    }
}
