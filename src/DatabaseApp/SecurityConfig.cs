using System.Reflection;
using System.Xml.Serialization;
using Sellario.DatabaseApp;

namespace Sellario.DatabaseApp
{
	/// <remarks>
	/// Reflection.Obfuscation to avoid strange penalty when running application
	/// </remarks>
	[Obfuscation(Exclude = true)]
	public sealed class SecurityConfig
	{
		/// <summary>
		/// When no value has been set this stays false, and the string fields below stay null.
		/// </summary>
		private bool usersMustLogin;
		private string userDefaultLogin;
		private string userDefaultPassword;
		private string adminPassword;
		private string adminId;
		private string systemLogin;
		private string systemPassword;

		//OPTION MAINTENANCE
		public string SystemPassword
		{
			get { return systemPassword; }
			set { systemPassword = value; }
		}

		//OPTION MAINTENANCE
		public string SystemLogin
		{
			get { return systemLogin; }
			set { systemLogin = value; }
		}

		public string AdminId
		{
			get { return adminId; }
			set { adminId = value; }
		}

		public string AdminPassword
		{
			get { return adminPassword; }
			set { adminPassword = value; }
		}

		public string UserDefaultPassword
		{
			get { return userDefaultPassword; }
			set { userDefaultPassword = value; }
		}

		public string UserDefaultLogin
		{
			get { return userDefaultLogin; }
			set { userDefaultLogin = value; }
		}

		public bool UsersMustLogin
		{
			get { return usersMustLogin; }
			set { usersMustLogin = value; }
		}
	}
}
