/*
 * Adds or removes a Run entry under HKEY_LOCAL_MACHINE so that Windows starts the application with
 * the minimized argument at logon. RunOnWindowsStart is the entry point. Its helpers open a subkey
 * below a root key, turn any exception into a return value, and close a key in finally.
 * RunOnWindowsStart discards the bool they return.
 */
using System;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace Sellario.SystemBase
{
    internal static class WindowsStart
    {
        private const string REG_KEY_NAME = "SellarioControlAccesos";
        public const string MINIMIZED_ARGUMENT = "-m";

        // Con este string se definen los componentes que son invocados en el inicio de la sesión de windows
        private const string REG_RUN = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// Returns the value as text, or null when the value is absent, or "error " plus the
        /// message when reading throws. key is reassigned to the opened subkey, so finally closes
        /// that subkey.
        /// </summary>
        private static string getValue(RegistryKey key, string Location, string Value)
        {
            try
            {

                key = key.OpenSubKey(Location);
                Object result = key.GetValue(Value);
                if (result != null)
                {
                    return result.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return "error " + e.Message;
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// Opens the subkey for writing and stores a string value. Any exception, including a null
        /// subkey, returns false; the root key passed in is closed in finally either way.
        /// </summary>
        private static bool setValue(RegistryKey key, string Location, string name, string value)
        {
            try
            {
                try
                {
                    RegistryKey key2 = key.OpenSubKey(Location, true);
                    key2.SetValue(name, value);
                }
                catch
                {
                    return false;
                }
            }
            finally
            {
                key.Close();
            }
            return true;
        }

        /// <summary>
        /// Same shape as setValue. DeleteValue with false does not throw when the value is missing,
        /// so an absent entry still returns true.
        /// </summary>
        private static bool deleteValue(RegistryKey key, string Location, string name)
        {
            try
            {
                try
                {
                    RegistryKey key2 = key.OpenSubKey(Location, true);
                    key2.DeleteValue(name, false);
                }
                catch
                {
                    return false;
                }
            }
            finally
            {
                key.Close();
            }
            return true;
        }

        public static void RunOnWindowsStart(bool value)
        {
            if (value)
            {
                // The executable path is quoted so that spaces in it survive, and the minimized
                // flag follows it after one space.
                string path = "\"" + AppUtil.AppLocation + "\" " + MINIMIZED_ARGUMENT;
                setValue(Registry.LocalMachine, REG_RUN, REG_KEY_NAME, path);
            }
            else
            {
                deleteValue(Registry.LocalMachine, REG_RUN, REG_KEY_NAME);
            }
        }
    
    }
}
