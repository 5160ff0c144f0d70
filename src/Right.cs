/*
 * Describes a permission entry: a BuiltInRight name applied to a scope string and optional task,
 * plus a denied flag and description. Every parameterized constructor ends in the four-argument
 * one, and the Type overloads store the type's full name as scope.
 */
using System.Xml.Serialization;

namespace Sellario
{
	public sealed class Right
	{ 
		private BuiltInRight name;
		private string scope;
		private string task;
		private bool denied;
		private string description;

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public bool Denied
		{
			get
			{
				return denied;
			}
			set
			{
				denied = value;
			}
		}

		public string Task
		{
			get
			{
				return task;
			}
			set
			{
				task = value;
			}
		}

		public string Scope
		{
			get
			{
				return scope;
			}
			set
			{
				scope = value;
			}
		}

		public BuiltInRight Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public Right()
		{
		}

		public Right(BuiltInRight name, System.Type scope, string task) : this(name, scope, task, false)
		{
		}

		public Right(BuiltInRight name, string scope) : this(name, scope, null, false)
		{
		}

		/// <summary>
		/// scope.FullName is read before the chained constructor runs, so a null Type throws
		/// NullReferenceException.
		/// </summary>
		public Right(BuiltInRight name, System.Type scope, string task, bool denied) : this(name, scope.FullName, task, denied)
		{
		}

		public Right(BuiltInRight name, string scope, string task, bool denied)
		{
			this.name = name;
			this.scope = scope;
			this.task = task;
			this.denied = denied;
		}

		public bool Equals(Right right)
		{
			if (right == null)
			{
				return false;
			}
			// Matches on name, scope and task with ordinal string equality; Denied and Description
			// are not compared.
			return name == right.Name && scope == right.Scope && task == right.task;
		}
	}
}
