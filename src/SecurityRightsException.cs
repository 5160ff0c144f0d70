/*
 * A serializable exception that carries a message, optionally with an inner exception, and adds no
 * members of its own.
 */
using System;
using System.Windows.Forms;
using Sellario.ResourcesManagement;

namespace Sellario
{
    [Serializable()]
    public class SecurityRightsException : Exception   
    {
        public SecurityRightsException(string message): base (message)        { 
}
        public SecurityRightsException(string message, Exception innerException)   : base (message, innerException)          
        { 
} 
    }
}
