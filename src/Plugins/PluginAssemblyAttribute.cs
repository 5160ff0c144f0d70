/*
 * Marks an assembly; it can appear at most once per assembly and carries no data.
 */
using System;

namespace Sellario.Plugins
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class PluginAssemblyAttribute : Attribute
    {
        public PluginAssemblyAttribute()
        {
        }
    }
}
