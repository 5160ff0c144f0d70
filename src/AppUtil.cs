/*
 * Gives the rest of the program cached facts about the running executable and its data folders,
 * and collects the assemblies found next to it. Directory, location and name come from the entry
 * assembly and are kept in static fields after the first read, so later reads return the same
 * values. GetAssemblies returns the entry assembly followed by every loadable Sellario.*.dll in
 * AppDirectory whose file name is not in AvoidLoadFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Sellario
{
    public static class AppUtil
    {
        private static string appDirectory;
        private static string appName;
        private static string appLocation;
        private static string localApplicationData;
        
        /// <summary>
        /// File names, without a directory, that GetAssemblies skips; this can be replaced through
        /// AvoidLoadFiles before the scan runs.
        /// </summary>
        static string[] avoidLoadFiles = new string[] {"SFR300.dll", "sfuddll.dll" };

        public static string LocalApplicationData
        {
            get
            {
                if (localApplicationData == null)
                {
                    // Built under the machine-wide CommonApplicationData folder rather than the
                    // per-user one, so every user of the machine shares it. The path is only
                    // composed here and nothing creates the folder.
                    localApplicationData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "AccessControl");
                }
                return localApplicationData;
            }
        }
        
        public static string[] AvoidLoadFiles
        {
            get { return avoidLoadFiles; }
            set { avoidLoadFiles = value; }
        }
        
        public static string AppDirectory
        {
            get
            {
                if (appDirectory == null)
                {
                    appDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                }
                return appDirectory;
            }
        }
        
        public static string AppTempDirectory
        {
            get
            {
                // Recomputed on every read and never created on disk here.
                return Path.Combine(LocalApplicationData, "Temp");
            }
        }
        
        public static string AppLocation
        {
            get
            {
                if (appLocation == null)
                {
                    appLocation = Assembly.GetEntryAssembly().Location;
                }
                return appLocation;
            }
        }
        
        public static string AppName
        {
            get
            {
                if (appName == null)
                {
                    appName = Assembly.GetEntryAssembly().GetName().Name;
                }
                return appName;
            }
        }

        public static string GetVersion()
        {
            return GetVersion(4);
        }

        public static string GetVersion(int fieldCount)
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString(fieldCount);
        }

        public static List<Assembly> GetAssemblies()
        {
            List<Assembly> assemblies = new List<Assembly>();
            
            // The entry assembly always comes first in the result, ahead of the scanned DLLs.
            assemblies.Add(Assembly.GetEntryAssembly());

            // Only Sellario.*.dll files are scanned. Files that are not managed assemblies are
            // logged and skipped.
            foreach (string dll in Directory.GetFiles(AppDirectory, "Sellario.*.dll"))
            {
                // Matched on the bare file name, so an AvoidLoadFiles entry excludes a file by
                // name and not by path.
                if (!ArrayUtil.Contains(avoidLoadFiles, Path.GetFileName(dll)))
                {
                    try
                    {
                        // Any exception other than BadImageFormatException propagates to the
                        // caller and ends the scan.
                        assemblies.Add(Assembly.LoadFile(dll));
                    }
                    catch (BadImageFormatException ex)
                    {
                        LogWriter l = new LogWriter();
                        l.Write(ex.ToString(), LogLevel.Exception);
                    }
                }
            }
            return assemblies;
        }
    }
}
