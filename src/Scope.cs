/*
 * Holds a scope's description and ScopeType, set by the constructor, plus a Type that stays null
 * until assigned through the property.
 */
using System;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Sellario
{
	public sealed class Scope
	{
		private ScopeType scopeType;
		private string description;
		private Type type;

		public Type Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}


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

		public ScopeType ScopeType
		{
			get
			{
				return scopeType;
			}
			set
			{
				scopeType = value;
			}
		}

		public Scope(string description, ScopeType scopeType)
		{
			this.description = description;
			this.scopeType = scopeType;
		}
	}
}
