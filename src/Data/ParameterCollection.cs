using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.ObjectModel;

#pragma warning disable 1591

namespace Sellario.Data
{
	/// <summary>
	/// Represents a strongly typed collection of DbParameter items
	/// </summary>
	/// <example>Parameters can be specified when creating the collection:
	/// <code>
	/// ParameterCollection parameters = new ParameterCollection("ARB", "Hello");
	/// </code>
	/// or by calling the <b>Add</b> method:
	/// <code> 
	/// ParameterCollection parameters = new ParameterCollection();
	/// parameters.Add("Active", true);
	/// </code>
	/// Extended methods provide automatic handling of nulls, empty strings and converting user inputs to search strings, 
	/// no need to evaluate wether to include the parameter or not:
	/// <code>
	/// parameters.AddSearch("Name", "Perez", true);
	/// </code><para />
	/// For most databases, the parameter name should be specified without the marker character, but,
	/// according to the database type, proper formatting will be done internally. 
	/// The current Parameter object is exposed through the Item property and behaves in a similar manner to the collections of the .NET Framework..
	/// </example>

	public sealed class ParameterCollection : Collection<Parameter>
	{
		/// <summary>
		/// Initializes a new instance of the ParameterCollection class
		/// </summary>

		public ParameterCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ParameterCollection class
		/// </summary>
		/// <param name="parameters">Parameters to add</param>

		public ParameterCollection(params object[] parameters)
		{
			// A null array gives an empty collection instead of throwing.
			if(parameters != null)
				AddParameters(parameters);
		}

		/// <summary>
		/// Adds a list of name value pairs
		/// </summary>

		private void AddParameters(params object[] parameters)
		{
			// Input must be name and value pairs. For example, ("ARB", "Hello") adds one
			// parameter, while three items throw.
			if((parameters.Length % 2) != 0)
				throw new ArgumentException("Incorrect number of parameters. The format is name-value pairs");

			for(int i = 0; i < parameters.Length; i += 2)
			{
				string s = parameters[i] as string;
				
				// Names must be non-empty strings. A non-string name also fails here, because the
				// "as" cast yields null.
				if(string.IsNullOrEmpty(s))
					throw new ArgumentException("Invalid parameter name");

				// The value may be null. Only the name is checked.
				Add(s, parameters[i + 1]);
			}
		}

		/// <summary>
		/// Creates and adds the next Parameter to the collection
		/// </summary>
		/// <param name="name">Parameter name</param>
		/// <param name="value">Parameter value</param>

		public void Add(string name, object value)
		{
			try 
			{
				base.Add(new Parameter(name, value));
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a DataException that names the parameter and keeps
				// the original exception as the inner exception.
				string msg = string.Format(GenResources.ErrorAddingSearchParameter, name, ex.Message);
				throw new DataException(msg, ex);
			}
		}

		/// <summary>
		/// Creates and adds the next Parameter to the collection
		/// </summary>
		/// <param name="name">Parameter name</param>
		/// <param name="value">Parameter value</param>
		/// <param name="dbType">Specific database type</param>

		public void Add(string name, object value, DbType dbType)
		{
			try 
			{
				base.Add(new Parameter(name, value, dbType));
			}
			catch (Exception ex)
			{
				string msg = string.Format(GenResources.ErrorAddingSearchParameter, name, ex.Message);
				throw new DataException(msg, ex);
			}
		}

		/// <summary>
		/// Adds a new string parameter to the parameter collection.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="value">The value for the parameter.</param>
		/// <exception cref="System.ArgumentNullException">name is null or empty</exception>

		public void AddSearch(string name, object value)
		{
			AddSearch(name, value, false);
		}

		/// <summary>
		/// Adds a new string parameter to the parameter collection.
		/// </summary>

		public void AddSearch(string name, object value, bool addWildCards)
		{
			try 
			{
				// A null value or an empty string adds nothing, so optional search fields can be
				// passed without checks.
				string s = value as string;

				if(s != null)
				{
					if(s != string.Empty)
					{
						if(addWildCards)
						{
							// Wildcards are added only if the user typed none. "Perez" becomes
							// "*Perez*", but "Per*" stays unchanged.
							if(s.IndexOf('*') == -1)
								s = string.Format("*{0}*", s);
						}

						base.Add(new Parameter(name, s));
					}
				}
				else if(value != null)
				{
					// Non-string values are added as they are, with no wildcard handling.
					base.Add(new Parameter(name, value));
				}
			}
			catch (Exception ex)
			{
				string msg = string.Format(GenResources.ErrorAddingSearchParameter, name, ex.Message);
				throw new DataException(msg, ex);
			}
		}

		/// <summary>
		/// Adds a new string parameter to the parameter collection.
		/// </summary>

		public void AddSearch(string name, object value, Type type)
		{
			try 
			{
				if(value == null)
					return;

				if(value is string && string.IsNullOrEmpty(value as string))
					return;

				// Converts the value to the target type, for example "5" with typeof(int) gives 5.
				// A failed conversion ends up as a DataException.
				object newValue = System.Convert.ChangeType(value, type);
				base.Add(new Parameter(name, newValue));
			}
			catch (Exception ex)
			{
				string msg = string.Format(GenResources.ErrorAddingSearchParameter, name, ex.Message);
				throw new DataException(msg, ex);
			}
		}

		/// <summary>
		/// Retrieves all parameter name and values in the collection
		/// </summary>
		/// <returns>An object array containing all name and value pairs</returns>

		public object[] ToObjectArray()
		{
			// The array has two slots per parameter, so two parameters give [name0, value0, name1,
			// value1]. This is the pair format accepted by the constructor.
			var array = new object[this.Count * 2];

			for(int i = 0; i < this.Count; i++)
			{
				Parameter p = this[i];
				array[i * 2] = p.Name;
				array[(i * 2) + 1] = p.Value;
			}

			return array;
		}
	}
}
