using System;

using Sellario.Data;
using Sellario.Data.SqlClient;
using Sellario.Data.SqlEverywhereClient;

using System.Diagnostics.CodeAnalysis;

namespace Sellario.Data
{
		/// <summary>
	/// Generates DbProvider instances.
	/// </summary>
	public sealed class DbProviderFactory
	{
		#region Constructor (private since no instances allowed)

		/// <summary>
		/// The private constructor prevents instances, so the class is used only through its static
		/// Create method.
		/// </summary>
		private DbProviderFactory()
		{
		}

		#endregion

		#region Public static methods

		/// <summary>
		/// Creates a new instance of a database provider.
		/// </summary>
		/// <param name="type">One of the <see cref="DatabaseType" /> values. This value determines the database provider to be created.</param>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>
		/// A new database provider.
		/// </returns>
		public static DbProvider Create(DatabaseType type, string connectionString)
		{
			switch (type)
			{
				case DatabaseType.SqlServer:
					return new SqlDBProvider(connectionString);

				case DatabaseType.SqlServerEveryWhere:
					return new SqlEverywhereDBProvider(connectionString);

				// Any DatabaseType other than SqlServer and SqlServerEveryWhere throws, so a new
				// enum value needs its own case here.
				default:
					throw new NotImplementedException();
			}

		}

		#endregion
	}
}
