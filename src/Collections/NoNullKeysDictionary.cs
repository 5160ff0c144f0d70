/*
 * Dictionary whose indexer returns default(TValue) for a missing key instead of throwing, and
 * whose setter adds or replaces. The indexer is declared with new, so the base indexer still
 * applies when the object is used through a Dictionary reference.
 */
using System.Collections.Generic;

namespace Sellario.Collections
{
    public class NoNullKeysDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public new TValue this[TKey key]
        {
            get
            {
                TValue val;
                if (TryGetValue(key,out val))
                {
                    return val;
                }
                return default (TValue);
            }
            set
            {
                if (ContainsKey(key))
                {
                    base[key] = value;
                }
                else
                {
                    base.Add(key, value);
                }
            }
        }
    }
}
