using System.Security.Principal;

namespace Sellario
{
	/// <summary>
	/// Identity of a logged user: the display name plus the user's id.
	/// </summary>
	public class UserIdentity : GenericIdentity
	{
		private string userId;

		private UserIdentity(string name, string userId) : base(name)
		{
			this.userId = userId;
		}

		public string UserId
		{
			get { return userId; }
		}

		public static UserIdentity CreateUserIdentity(string name, string userId)
		{
			return new UserIdentity(name, userId);
		}
	}
}
