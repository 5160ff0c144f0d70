/*
 * Reflection helpers. Three of them copy a type's events, properties or methods that match the
 * binding flags into a new list, sorted with a GenericComparer built for "Name", so callers get an
 * editable list rather than the raw array. Implements tests for an interface by name, and
 * GetAttribute fetches a single custom attribute.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Sellario
{
    public static class ReflectionUtil
    {
        #region GetEvents
        /// <summary>
        /// With flags that match nothing, the result is an empty list.
        /// </summary>
        public static List<EventInfo> GetEvents(Type type, BindingFlags bindingFlags)
        {
            List<EventInfo> eventInfos = new List<EventInfo>();
            EventInfo[] infos = type.GetEvents(bindingFlags);

            eventInfos.AddRange(infos);
            eventInfos.Sort(new GenericComparer<EventInfo>("Name"));
            return eventInfos;
        }
        #endregion

        #region GetProperties
        public static List<PropertyInfo> GetProperties(Type type, BindingFlags bindingFlags)
        {
            List<PropertyInfo> propertyInfos = new List<PropertyInfo>();
            PropertyInfo[] infos = type.GetProperties(bindingFlags);

            propertyInfos.AddRange(infos);
            propertyInfos.Sort(new GenericComparer<PropertyInfo>("Name"));
            return propertyInfos;
        }
        #endregion

        #region GetMethods
        public static List<MethodInfo> GetMethods(Type type, BindingFlags bindingFlags)
        {
            List<MethodInfo> methodInfos = new List<MethodInfo>();
            MethodInfo[] infos = type.GetMethods(bindingFlags);

            methodInfos.AddRange(infos);
            methodInfos.Sort(new GenericComparer<MethodInfo>("Name"));
            return methodInfos;
        }
        #endregion

        #region Implements
        public static bool Implements(Type type, string interfaceName)
        {
            // The true argument makes the name match ignore case; GetInterface throws
            // AmbiguousMatchException when more than one implemented interface matches.
            return type.GetInterface(interfaceName, true) != null;
        }
        #endregion

        #region GetAttribute
        public static T GetAttribute<T>(Type type) where T : class
        {
            // Attributes inherited from base types count. When several match, only the first one
            // returned is used; when none match, the result is null.
            Object[] attributes = type.GetCustomAttributes(typeof(T), true);
            if (attributes.Length > 0)
            {

                return attributes[0] as T;
            }

            return null;
        }
        #endregion
    }
}
