using System.Collections.Generic;
using System.Data;
using Sellario.Collections;

namespace Sellario.Data
{
    /// <summary>
    /// Encapsulates a list of data parameters and provides a meaning of returning them as array or as a list
    /// </summary>
    public class DbParameterCollection : ReadOnlyDictionary<string, IDbDataParameter>
    {
        /// <summary>
        /// Exposes the given dictionary, keyed by parameter name, through the read-only base type.
        /// </summary>
        public DbParameterCollection(Dictionary<string, IDbDataParameter> parameters) : base(parameters) { }
    }
}
