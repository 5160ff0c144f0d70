/*
 * Caches entities by id in front of an Adapter, creating the dictionary on first use. A lookup
 * returns the stored value, or loads it once through LoadById and keeps whatever comes back.
 * ResetItem drops an entry so that the next lookup loads it again.
 */
using System.Collections.Generic;

namespace Sellario.DatabaseApp
{
	public sealed class EntityCache<TId, TValue> where TValue: Entity
    {
		private Dictionary<TId, TValue> _cache;
        private Adapter<TValue> adapter;

		public EntityCache(Adapter<TValue> adapter)
        {
            this.adapter = adapter;
        }

		private Dictionary<TId, TValue> Cache
        {
			get
            {
				if(_cache == null)
					_cache = new Dictionary<TId, TValue>();

				return _cache;
			}
		}

		public TValue this[TId id]
        {
			get
            {
				TValue value;

                if (!Cache.TryGetValue(id, out value))
                {
                    value = adapter.LoadById(id);
                    Cache.Add(id, value);
                }

				return value;
            }
        }

        public void ResetItem(TId id)
        {
            if (Cache.ContainsKey(id))
                Cache.Remove(id);
        }
    }
}
