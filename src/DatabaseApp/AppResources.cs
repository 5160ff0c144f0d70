/*
 * Gives typed access to localized strings. Each property looks up its key by name on every access,
 * so it picks up any change to Culture at once.
 */
using System.Globalization;
using System.Resources;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Typed access to the strings of AppResources.resx.
    /// </summary>
    public static class AppResources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created only on the first access. Its base name is the full name
                // of this type, and the resources are read from the assembly that holds this type.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(AppResources).FullName, typeof(AppResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// A null Culture makes ResourceManager use the current UI culture of the thread.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key has no resource in any culture that is searched.
        /// </summary>
        public static string ErrorFillingList { get { return ResourceManager.GetString("ErrorFillingList", Culture); } }
        public static string ErrorOpeningDbConnection { get { return ResourceManager.GetString("ErrorOpeningDbConnection", Culture); } }
        public static string ErrorConfigFileNotFound { get { return ResourceManager.GetString("ErrorConfigFileNotFound", Culture); } }
        public static string ErrorLoadingItemFromDataReader { get { return ResourceManager.GetString("ErrorLoadingItemFromDataReader", Culture); } }
        public static string ErrorRightNotGranted { get { return ResourceManager.GetString("ErrorRightNotGranted", Culture); } }
        public static string NavigatorListCountText { get { return ResourceManager.GetString("NavigatorListCountText", Culture); } }
        public static string SelectItem { get { return ResourceManager.GetString("SelectItem", Culture); } }
        public static string QuestionSaveChanges { get { return ResourceManager.GetString("QuestionSaveChanges", Culture); } }
    }
}
