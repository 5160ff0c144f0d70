/*
 * Declares an internal class with only an empty constructor.
 */
using System.Data.Common;
using System.Xml.Serialization;
using Sellario.Data;
using Sellario.Logging;

namespace Sellario.Data.Synchronization
{
    class RowChangesManager
    {
        public RowChangesManager()
        {

        }
    }
}
