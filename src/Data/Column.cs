using System;

namespace Sellario.Data
{
	/// <summary>
	/// Describes a column of a table, with an optional display name and format.
	/// </summary>
	[Serializable]
	public sealed class Column : MarshalByRefObject
	{
		private string name;
		private Type type;
		private string displayName;
		private string format;

		public Column(string name)
		{
			this.name = name;
		}

		public Column(string name, string displayName)
		{
			this.name = name;
			this.displayName = displayName;
		}

		public Column(string name, Type type, string displayName)
		{
			this.name = name;
			this.type = type;
			this.displayName = displayName;
		}

		public Column(string name, Type type)
		{
			this.name = name;
			this.type = type;
		}

		public string Format
		{
			get { return format; }
			set { format = value; }
		}

		/// <summary>
		/// Gets the display name, falling back to the column name.
		/// </summary>
		public string DisplayName
		{
			// The fallback is live, so renaming the column also changes the display name until one
			// is set.
			get { return displayName ?? name; }
			set { displayName = value; }
		}

		public Type Type
		{
			get { return type; }
			set { type = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public Column Clone()
		{
			// This is a shallow copy. All fields are strings or a Type reference, so changing the
			// clone's properties leaves the original unchanged.
			return MemberwiseClone() as Column;
		}
	}
}
