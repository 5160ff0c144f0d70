using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Sellario.Collections
{
    ///<summary> Represents a version cache. This kind of cache can be used to assynchronously request versions
    /// of elements. e.g. Suppose we want to render a printer manual with the k-factors that an element had in 
    /// different dates. Instead of loading everything in memory at the beginning, then we load K-factors on demand 
    /// as the users make them. To make this kind of load, when a K-factor is requested, we raise the
    /// <see cref="VersionRequested"/> event with the period and then register the returned value. The next time a 
    /// k-factor on that period is requested it will be returned from cache and the VersionRequested
    /// event will not be raised. </summary>
    /// <typeparam name="Tkey">The identifier of the elements to book. This is the parameter that is received 
    /// in the <see cref="GetVersion"/> method. In the above example the Tkey is likely to be a string that is 
    /// the name of the element.</typeparam>
    /// <typeparam name="TValue">The type of the object to version. In the above example the TValue is a 
    /// double.</typeparam>
    /// <example>This example loads sets the k-factor an element with different periods of validity:
    /// <code>
    /// VersionCache&lt;string , double> cache;
    /// void LoadVersions()
    /// {
    ///     //Setup a device with multiples k-factors
    ///     element.KFactors.Add(0);
    ///     element.KFactors.Add(10, new DateTimePeriod(DateTime.Today, DateTime.Today.AddDays(1)));
    ///     element.KFactors.Add(20, new DateTimePeriod(DateTime.Today.AddDays(1), DateTime.Today.AddDays(2)));
    /// 
    ///     //Make the VersionCache object that is going to do the deployment
    ///     cache = new VersionCache&lt;string , double>();
    ///     cache.VersionRequested += VersionsCache_VersionRequested;
    /// }
    /// void VersionsCache_VersionRequested(object sender, VersionRequestedEventArgs< double > e)
    /// {
    ///     //And here is the method to request k-factors.
    ///     e.Item = element.KFactors.GetVersion(e.Date);
    ///     e.Period = element.KFactors.GetVersionPeriod(e.Date);
    /// }
    /// </code>
    /// </example>
    public sealed class VersionCache<Tkey, TValue> where TValue : class
    {
        ///<summary> Occurs when a version is requested. </summary>
        ///<remarks> On this event an application could:
        /// <list>
        /// <item>
        /// Store <see cref="VersionRequestedEventArgs{T}.Item"/>
        /// </item>
        /// <item>
        /// Store <see cref="VersionRequestedEventArgs{T}.Period"/>
        /// </item>
        /// <item>
        /// Modify <see cref="VersionRequestedEventArgs{T}.Date"/>
        /// </item>
        /// </list>
        /// </remarks>
        public event EventHandler<VersionRequestedEventArgs<TValue>> VersionRequested;

        /// <summary>
        /// For each key, a list of (period, value) pairs. Every insert goes through AssertPeriod
        /// first, so periods under one key never overlap. The dictionary is created on first use.
        /// </summary>
        Dictionary<Tkey, List<KeyValuePair<DateTimePeriod, TValue>>> _cache;
        Dictionary<Tkey, List<KeyValuePair<DateTimePeriod, TValue>>> Cache
        {
            get
            {
                if (_cache == null)
                    _cache = new Dictionary<Tkey, List<KeyValuePair<DateTimePeriod, TValue>>>();
                return _cache;
            }
        }

        ///<summary> Gets the value for a key. </summary>
        ///<param name="id">The id of the element that we want to get the value.</param>
        ///<param name="date">The date that the version has to be valid for.</param>
        ///<returns> The value of the version valid for the given date and id. </returns>
        public TValue GetVersion(Tkey id, DateTime date)
        {
            // TValue is a reference type, so null from GetItem means no cached period contains
            // date.
            TValue value = GetItem(id, date);
            // With no handler attached, an uncached date simply returns null.
            if (value == null && VersionRequested != null)
            {
                value = OnVersionRequested(id, date);
            }
            return value;
        }
        ///<summary> Adds a version to the cache. </summary>
        ///<exception cref="VersionCacheException">If we already have a version 
        /// at that period and that user.</exception>
        ///<param name="id">The id of the element (almost always a string)</param>
        ///<param name="value">The value.</param>
        ///<param name="period">The period fron whitch the version will be valid.</param>
        public void AddVersion(Tkey id, TValue value, DateTimePeriod period)
        {
            // The check runs before any list is created, so a colliding period leaves the cache
            // unchanged and throws VersionCacheException.
            AssertPeriod(id, period);

            List<KeyValuePair<DateTimePeriod, TValue>> list = GetList(id);

            if (list == null)
            {
                list = new List<KeyValuePair<DateTimePeriod, TValue>>();
                this.Cache.Add(id, list);
            }
            // Pairs are kept in insertion order, unsorted. Lookups scan them linearly.
            list.Add(new KeyValuePair<DateTimePeriod, TValue>(period, value));
            return;
        }
        /// <summary>
        /// Raises VersionRequested, checks the returned period against the cache, stores the pair
        /// and returns the item.
        /// </summary>
        TValue OnVersionRequested(Tkey id, DateTime date)
        {
            VersionRequestedEventArgs<TValue> e = new VersionRequestedEventArgs<TValue>(date);
            // The pair is stored under the period the handler sets, not under the requested date.
            // Later dates inside that period are then served from cache without raising the event.
            this.VersionRequested(this, e);
            if (e.Item == null)
                return null;
            AssertPeriod(id, e.Period);

            List<KeyValuePair<DateTimePeriod, TValue>> list = GetList(id);

            if (list == null)
            {
                list = new List<KeyValuePair<DateTimePeriod, TValue>>();
                this.Cache.Add(id, list);
            }
            list.Add(new KeyValuePair<DateTimePeriod, TValue>(e.Period, e.Item));
            return e.Item;
        }
        void AssertPeriod(Tkey id, DateTimePeriod period)
        {
            List<KeyValuePair<DateTimePeriod, TValue>> list;
            if (Cache.TryGetValue(id, out list))
            {
                foreach (KeyValuePair<DateTimePeriod, TValue> p in list)
                {
                    // Only periods of the same key are compared. Values of other keys may share
                    // any period.
                    if (p.Key.Intersects(period))
                    {
                        string message = string.Format("The period collides with the period {0} already contained in the cache", p.Key.ToString());
                        throw new VersionCacheException(message);
                    }
                }
            }
        }
        TValue GetItem(Tkey id, DateTime date)
        {
            List<KeyValuePair<DateTimePeriod, TValue>> list = GetList(id);

            if (list == null)
                return null;

            foreach (KeyValuePair<DateTimePeriod, TValue> pair in list)
            {
                // Since periods under one key do not overlap, at most one pair can contain date.
                if (pair.Key.Contains(date))
                    return pair.Value;
            }
            return null;
        }
        /// <summary>
        /// Returns null rather than an empty list, so callers know they must create the list and
        /// register it in Cache.
        /// </summary>
        List<KeyValuePair<DateTimePeriod, TValue>> GetList(Tkey id)
        {
            List<KeyValuePair<DateTimePeriod, TValue>> list;

            if (Cache.TryGetValue(id, out list))
                return list;

            return null;
        }
    }
}
