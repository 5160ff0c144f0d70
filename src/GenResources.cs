/*
 * Gives typed read-only access to named strings in an embedded resource table. One ResourceManager
 * is created on first use and shared by every property after that. Each string property looks up
 * the key spelled exactly like its own name, in the culture held in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Sellario
{
	/// <summary>
	/// Typed access to the strings of GenResources.resx (embedded as "PresenceControl.GenResources").
	/// </summary>
	internal static class GenResources
	{
		/// <summary>
		/// Stays null until ResourceManager is first read.
		/// </summary>
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// Built on first access only; later reads return the same manager.
				if (resourceMan == null)
					resourceMan = new ResourceManager("PresenceControl.GenResources", typeof(GenResources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>
		/// While this is null, each lookup uses the thread's current UI culture. Setting it forces
		/// one culture on every string below.
		/// </summary>
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// ResourceManager.GetString returns null when the key is missing for the culture and its
		/// fallbacks. Callers that format the result therefore get null rather than an exception.
		/// </summary>
		internal static string ErrorLoadingPrincipal
		{
			get { return ResourceManager.GetString("ErrorLoadingPrincipal", resourceCulture); }
		}

		internal static string PropertyNotFound
		{
			get { return ResourceManager.GetString("PropertyNotFound", resourceCulture); }
		}

		internal static string UnsupportedTag
		{
			get { return ResourceManager.GetString("UnsupportedTag", resourceCulture); }
		}

		internal static string Error_InvalidSecurityConfigurationFile
		{
			get { return ResourceManager.GetString("Error_InvalidSecurityConfigurationFile", resourceCulture); }
		}

		internal static string ErrorAddingSearchParameter
		{
			get { return ResourceManager.GetString("ErrorAddingSearchParameter", resourceCulture); }
		}

		internal static string ErrorUpdatingBecauseOfRelations
		{
			get { return ResourceManager.GetString("ErrorUpdatingBecauseOfRelations", resourceCulture); }
		}

		/// <summary>
		/// The key must match the resx entry letter for letter, including case and underscores.
		/// </summary>
		internal static string ErrorCanNotInsertDuplicateKey
		{
			get { return ResourceManager.GetString("ErrorCanNotInsertDuplicateKey", resourceCulture); }
		}

		internal static string ErrorCannotConnectToDatabase
		{
			get { return ResourceManager.GetString("ErrorCannotConnectToDatabase", resourceCulture); }
		}

		internal static string ErrorCreatingDbConnection
		{
			get { return ResourceManager.GetString("ErrorCreatingDbConnection", resourceCulture); }
		}

		internal static string ErrorCreatingObject
		{
			get { return ResourceManager.GetString("ErrorCreatingObject", resourceCulture); }
		}

		internal static string ErrorCannotFindProperty
		{
			get { return ResourceManager.GetString("ErrorCannotFindProperty", resourceCulture); }
		}

		/// <summary>
		/// Renaming any of these properties does not rename the resource key, since the key is a
		/// separate string literal.
		/// </summary>
		internal static string ErrorCannotFindPropertyInDataSource
		{
			get { return ResourceManager.GetString("ErrorCannotFindPropertyInDataSource", resourceCulture); }
		}

		internal static string ErrorReadingValue
		{
			get { return ResourceManager.GetString("ErrorReadingValue", resourceCulture); }
		}

		internal static string ErrorInvalidValue
		{
			get { return ResourceManager.GetString("ErrorInvalidValue", resourceCulture); }
		}

		internal static string ErrorNonNumericValue
		{
			get { return ResourceManager.GetString("ErrorNonNumericValue", resourceCulture); }
		}

		internal static string ErrorRequiredField
		{
			// Like the others, this reads the resource again on every get; nothing is cached per
			// property.
			get { return ResourceManager.GetString("ErrorRequiredField", resourceCulture); }
		}
	}
}
