/*
 * Sealed exception type with nothing of its own beyond the three standard constructors, which pass
 * the message and inner exception straight to Exception.
 */
using System;

namespace Sellario.DatabaseApp.WinForms
{
    public sealed class ModuleException : Exception
    {
        public ModuleException()
        {

        }
        public ModuleException(string message)
            :base(message)
        {

        }
        public ModuleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
