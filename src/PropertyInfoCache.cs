/*
 * Caches reflection PropertyInfo lookups by type and property name, and uses them to read or write
 * a named property on one object or on every item of a list. The two-level dictionary is created
 * lazily through PropertiesInfo and can be dropped whole or for one type. The file also defines
 * cancelable event arguments that carry an item of type T.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Sellario
{
    public static class PropertyInfoCache
    {
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> _propertiesInfo;
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> PropertiesInfo
        {
            get
            {
                // Created on first access, including the first access after Clear() has set the
                // field to null.
                if(_propertiesInfo == null)
                {
                    _propertiesInfo = new Dictionary<Type, Dictionary<string, System.Reflection.PropertyInfo>>();
                }
                return _propertiesInfo;
            }
        }

        public static void Clear()
        {
            _propertiesInfo = null;
        }

        public static void Clear<T>()
        {
            if (PropertiesInfo.ContainsKey(typeof(T)))
            {
                PropertiesInfo.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Writes the same value to every item; an empty list does nothing.
        /// </summary>
        public static void SetValue<T>(IList<T> list, string property, object value)
        {
            foreach (T item in list)
            {
                SetValue<T>(item, property, value);                
            }
        }

        /// <summary>
        /// T chooses the type whose property is looked up, not obj's runtime type. obj must be a T
        /// or a derived type, or PropertyInfo.SetValue throws.
        /// </summary>
        public static void SetValue<T>(object obj, string property, object value)
        {
            PropertyInfo info = GetInfo<T>(property);
            info.SetValue(obj, value, null);
        }

        public static object GetValue<T>(object obj, string property)
        {
            PropertyInfo info = GetInfo<T>(property);
            return info.GetValue(obj, null);
        }

        public static PropertyInfo GetInfo<T>(string property)
        {
            Dictionary<string, PropertyInfo> propertiesInfo = GetTypePropertiesDictionary(typeof(T));

            PropertyInfo info;
            // GetProperty returns null for a name that T does not expose publicly, and that null
            // is cached too. Callers then throw NullReferenceException when they use the result.
            if (!propertiesInfo.TryGetValue(property, out info))
            {
                info = typeof(T).GetProperty(property);
                propertiesInfo.Add(property, info);
            }

            return info;
        }       

        private static Dictionary<string, PropertyInfo> GetTypePropertiesDictionary(Type type)
        {
            Dictionary<string, PropertyInfo> typeProperties;
            if (!PropertiesInfo.TryGetValue(type, out typeProperties))
            {
                typeProperties = new Dictionary<string, PropertyInfo>();
                PropertiesInfo.Add(type, typeProperties);
            }

            return typeProperties;
        }


        
    }

    /// <summary>
    /// Cancelable event arguments that also carry the item the event concerns; Item can be replaced
    /// by handlers.
    /// </summary>
    public sealed class CancelEventArgs<T> : System.ComponentModel.CancelEventArgs
    {
        #region Constructors

        public CancelEventArgs(T item)
        {
            this.item = item;
        }

        #endregion

        #region Properties

        T item;

        public T Item
        {
            get { return item; }
            set { item = value; }
        }

        #endregion
    }
}
