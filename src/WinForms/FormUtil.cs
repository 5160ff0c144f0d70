/*
 * Saves and restores a form's window state, bounds and screen in a shared preferences file, keyed
 * by "FormsPreferences/" plus the form type's full name, so every instance of one form class
 * shares one entry. SavePreferences writes a FormPreferences built from the form, and
 * LoadPreferences reads it back and applies it through SetPreferences. Read and write failures are
 * swallowed unless ThrowExceptions is true.
 */
#region

using System;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Sellario.ConfigurationManagement;
using System.IO;
using Sellario;

#endregion

namespace Sellario.WinForms
{
    public static class FormUtil
    {
        #region Fields
        /// <summary>
        /// Filled lazily by PreferencesFile on first use and reused afterwards.
        /// </summary>
        private static string preferencesFile;
        private static bool throwExceptions;
        #endregion

        #region Properties

        public static bool ThrowExceptions
        {
            get { return throwExceptions; }
            set { throwExceptions = value; }
        }
        #endregion
        /// <summary>
        /// Returns the index of the first screen whose slightly enlarged bounds wholly contain the
        /// form, or -1 if none does.
        /// </summary>
        public static int GetScreenIndex(Form form)
        {
            for (int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++)
            {
                System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.AllScreens[i].Bounds;
                // The screen rectangle grows by 20 on each side and then shifts 10 up and left, so
                // a 0,0,1920,1080 screen accepts forms from -30,-30 to 1930,1090: a 30 pixel
                // margin on the left and top, 10 on the right and bottom.
                bounds.Inflate(20, 20);
                bounds.Offset(-10, -10);
                if (bounds.Contains(form.Bounds))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Saves the user form preferences: location and size.
        /// </summary>
        public static void SavePreferences(Form form)
        {
            try
            {
                // Opened per call and disposed at the end of the using block.
                using (Configuration configuration = new Configuration(PreferencesFile, false))
                {
                    string preferenceName = "FormsPreferences/" + form.GetType().FullName;
                    configuration.WriteObject(new FormPreferences(form), preferenceName);
                }
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                if (throwExceptions)
                    throw;
            }
        }

        private static string PreferencesFile
        {
            get
            {
                if (preferencesFile == null)
                    preferencesFile = Path.Combine(AppUtil.LocalApplicationData, "Preferences.config");
                return preferencesFile;
            }
        }

        /// <summary>
        /// Loads the user form preferences: location and size.
        /// </summary>
        public static void LoadPreferences(Form form)
        {
            LoadPreferences(form, form.WindowState);
        }

        public static void LoadPreferences(Form form, FormWindowState defaultWindowState)
        {
            try
            {
                using (Configuration configuration = new Configuration(PreferencesFile, false))
                {
                    string preferenceName = "FormsPreferences/" + form.GetType().FullName;
                    FormPreferences preferences = (FormPreferences)configuration.ReadObject(typeof(FormPreferences), preferenceName);
                    // When no saved entry comes back, the form keeps its current placement.
                    if (preferences != null)
                        SetPreferences(preferences, form);
                }
            }
            catch (Exception)
            {
                if (throwExceptions)
                    throw;
            }
        }

        public static void SetPreferences(FormPreferences preferences, Form form)
        {
            // Manual start position makes Windows Forms honour the Bounds assigned below.
            form.StartPosition = FormStartPosition.Manual;
            if (preferences.WindowState == FormWindowState.Normal)
            {
                form.WindowState = preferences.WindowState;
                form.Bounds = preferences.Bounds;
            }
            else
            {
                // ScreenNumber must be a valid index into the current screens, which rules out -1
                // and screens removed since the save. In that case the saved bounds place the form
                // before the state is applied.
                if (preferences.ScreenNumber < System.Windows.Forms.Screen.AllScreens.Length && preferences.ScreenNumber != -1)
                {
                    form.Bounds = System.Windows.Forms.Screen.AllScreens[preferences.ScreenNumber].Bounds;
                    form.Bounds = preferences.Bounds;
                    form.WindowState = preferences.WindowState;
                    
                }
                else
                {
                    // With no usable screen, only the state is restored, and the form keeps its
                    // existing bounds.
                    form.WindowState = preferences.WindowState;
                   
                }

                
            }
        }
    }
}
