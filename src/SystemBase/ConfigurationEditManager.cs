#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

#endregion

namespace Sellario.SystemBase
{
	/// <summary>
	/// Finds and creates the available configuration editors
	/// </summary>
    
    internal static class ConfigurationEditManager
	{
        #region Public Methods
        /// <summary>
        /// Scans every assembly for types that implement IConfigurationEditor and creates one of
        /// each. If an assembly fails, the error is logged and its editors are skipped, and the
        /// scan goes on to the next assembly.
        /// </summary>
        public static List<IConfigurationEditor> GetEditors()
        {
            var editors = new List<IConfigurationEditor>();

            foreach (var assembly in AppUtil.GetAssemblies())
            {
                try
                {
                    foreach (var type in assembly.GetTypes())
                    {
                        // Matching is by interface name, not by type identity.
                        if (ReflectionUtil.Implements(type, "IConfigurationEditor"))
                        {
                            // One editor that fails to build is logged and left out; the rest stay.
                            try { editors.Add(CreateInstance(type)); }
                            catch (Exception ex) { AppLog.Write(ex); }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLog.Write(ex);
                }
            }

            return editors;
        }
        #endregion

        #region Static Create Definitions
        /// <summary>
        /// A failure to construct is wrapped and rethrown; GetEditors logs it and skips that editor.
        /// </summary>
        static private IConfigurationEditor CreateInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type) as IConfigurationEditor;
            }
            catch (Exception exception)
            {
                throw new Exception("Error loading configuration editor control", exception);
            }
        }
        #endregion
	}
}
