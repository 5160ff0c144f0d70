using System;

namespace Sellario
{
	/// <summary>
	/// Marks a class as a security scope; SecurityManager collects them. Scope returns always the
	/// same instance.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SecurityScopeAttribute : Attribute
	{
		private Scope scope;

		public SecurityScopeAttribute(string description, ScopeType scopeType)
		{
			scope = new Scope(description, scopeType);
		}

		public Scope Scope
		{
			get { return scope; }
		}
	}
}
