/*
 * Calls Dispose only when the object is not null, so callers can release optional resources
 * without their own null check.
 */
using System;

namespace Sellario
{
    public static class Disposable
    {
        public static void Dispose(IDisposable disposableObject)
        {
            if (disposableObject != null)
            {
                disposableObject.Dispose();
            }
        }
    }
}
