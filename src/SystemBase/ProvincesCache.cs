/*
 * Serves Province records by integer id from a single static EntityCache shared by all callers,
 * and resets one id's cached entry on request.
 */
namespace Sellario.SystemBase
{
    using Sellario.DatabaseApp;

    public sealed class ProvincesCache
    {
        private static EntityCache<int, Province> _cache = null;
        private static EntityCache<int, Province> Cache
        {
            get
            {
                // Built on first access, then reused by every later call.
                if (_cache == null)
                    _cache = new EntityCache<int, Province>(ProvincesDb.Adapter);

                return _cache;
            }
        }
        public static Province GetItem(int id)
        {
            return Cache[id];
        }
        public static void ResetItem(int id)
        {
            Cache.ResetItem(id);
        }
    }
}
