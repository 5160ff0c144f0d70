/*
 * Every test here works on one temporary copy of the shipped config.xml and data.db.
 * UseLocalDatabase makes that copy the first time it is called, and Provider calls it, so Global
 * points at the copy before any query runs. The tests check that the configuration reads back,
 * that DbProvider runs parameterized commands, that ids come out in order, and that logins and
 * rights work. Rows the tests insert stay in the shared copy for the rest of the run, so each test
 * picks ids or keys of its own.
 */
using System;
using System.Data;
using System.IO;
using Sellario;
using Sellario.Data;
using Sellario.DatabaseApp;
using Xunit;

namespace PresenceControl.Tests
{
	public class DataTests
	{
		/// <summary>
		/// Guards the one-time setup; connectionString stays null until the setup has finished.
		/// </summary>
		static readonly object setupLock = new object();
		static string connectionString;

		/// <summary>
		/// The shipped config.xml and a fresh data.db, both copied from the build output to a temp
		/// folder, made the program's configuration through Global.
		/// </summary>
		public static string UseLocalDatabase()
		{
			// With the lock and the null check, two callers arriving together still make only one
			// copy; every later call returns the cached string.
			lock (setupLock)
			{
				if (connectionString == null)
				{
					string bin = Path.GetDirectoryName(typeof(DataTests).Assembly.Location);
					// A new GUID-named folder per run, so the database in the build output is
					// never written to.
					string dir = Path.Combine(Path.GetTempPath(), "pc-data-" + Guid.NewGuid().ToString("N"));
					Directory.CreateDirectory(dir);
					File.Copy(Path.Combine(bin, "config.xml"), Path.Combine(dir, "config.xml"));
					File.Copy(Path.Combine(bin, "data.db"), Path.Combine(dir, "data.db"));
					// The location has to be set before LoadConfiguration, which reads from it.
					// The connection string is then pointed at the copy and saved, so later reads
					// of config.xml see it too.
					Global.ConfigFileLocation = Path.Combine(dir, "config.xml");
					Global.Config = Global.LoadConfiguration();
					Global.Config.LocalDatabaseConfig.ConnectionString = "Data Source=" + Path.Combine(dir, "data.db") + ";Password=;";
					Global.SaveConfiguration();
					connectionString = Global.ConnectionString;
				}
				return connectionString;
			}
		}

		/// <summary>
		/// Gives a fresh DbProvider on every call, always over the shared copy.
		/// </summary>
		static DbProvider Provider()
		{
			UseLocalDatabase();
			return DbProviderFactory.Create(Global.DatabaseType, Global.ConnectionString);
		}

		[Fact]
		public void ConfigurationIsSavedAndReadBack()
		{
			string saved = UseLocalDatabase();
			Config read = Global.LoadConfiguration();
			Assert.Equal(saved, read.LocalDatabaseConfig.ConnectionString);
			Assert.Equal(DatabaseType.SqlServerEveryWhere, read.LocalDatabaseConfig.DatabaseType);
			Assert.Equal(AppRunMode.Full, read.RunMode);
			Assert.True(read.Security.UsersMustLogin);
		}

		// Parameters bind by name without regard to case ("Id" for @id); text compares as SQL Server does.
		[Fact]
		public void LocalDatabaseRunsParameterizedCommands()
		{
			DbProvider db = Provider();
			db.ExecuteNonQuery("INSERT INTO Countries (id, description) VALUES (@id, @description)", "Id", "pt", "Description", "Portugal");
			Assert.Equal("Portugal", db.ExecuteScalar("SELECT description FROM Countries WHERE id = @id", "id", "PT"));
			// COUNT(*) comes back as a long, hence 2L rather than 2.
			Assert.Equal(2L, db.ExecuteScalar("SELECT COUNT(*) FROM MovementTypes"));
			using (IDataReader reader = db.ExecuteReader("SELECT id, isSystem FROM WorkDayPeriodTypes WHERE id = @id", "id", 3))
			{
				Assert.True(reader.Read());
				Assert.Equal(3, (int)reader["id"]);
				Assert.True((bool)reader["isSystem"]);
			}
		}

		[Fact]
		public void CommandUsingOneParameterTwiceRuns()
		{
			DbProvider db = Provider();
			IDbConnection conn = db.CreateConnection();
			conn.Open();
			using (conn)
			using (DbCommand cmd = db.CreateCommand(conn))
			{
				// The single parameter fills both placeholders. With @id = 2, row 2 matches "id =
				// @id" and row 1 matches "id + 1 = @id", which gives the count of 2.
				cmd.CommandText = "SELECT COUNT(*) FROM PeriodicModes WHERE id = @id OR id + 1 = @id";
				cmd.AddParameterWithValue("id", 2);
				// Called after the parameter has been added and before the command runs.
				db.PrepareCommand(cmd);
				Assert.Equal(2L, cmd.ExecuteScalar());
			}
		}

		// SQL Server Compact takes an ORDER BY name from the select list, even when joined tables share it.
		[Fact]
		public void OrderByNameSharedByJoinedTablesSortsBySelectList()
		{
			DbProvider db = Provider();
			// Inserted in reverse order, so the result shows that sorting took place.
			db.ExecuteNonQuery("INSERT INTO SecurityUserRoles (id, idServer, idLocal, userId, roleId) VALUES ('9.2', 9, 2, 'u', 'Admin')");
			db.ExecuteNonQuery("INSERT INTO SecurityUserRoles (id, idServer, idLocal, userId, roleId) VALUES ('9.1', 9, 1, 'u', 'Admin')");
			Table table = db.LoadTable(@"SELECT SecurityUserRoles.id, SecurityRoles.description AS roleDescription
				FROM SecurityUserRoles LEFT JOIN SecurityRoles ON SecurityUserRoles.roleId = SecurityRoles.id
				WHERE SecurityUserRoles.userId = @userId ORDER BY id", "userId", "u");
			Assert.Equal(2, table.Count);
			// "ID" in a different case still reads the id column. Row 9.1 comes first because the
			// sort follows SecurityUserRoles.id.
			Assert.Equal("9.1", table.Rows[0]["ID"]);
			// The LEFT JOIN brings in the description of the shipped Admin role.
			Assert.Equal("Administrador", table.Rows[1]["roleDescription"]);
		}

		[Fact]
		public void IdGeneratorHandsOutIncreasingIdsPerKey()
		{
			DbProvider db = Provider();
			// Id 40 exists, so the test expects NewId to carry on from it: first 41, then 42.
			db.ExecuteNonQuery("INSERT INTO TrainingCategories (id, description) VALUES (40, 'x')");
			int first = IdGenerator.NewId("TrainingCategories");
			Assert.Equal(41, first);
			Assert.Equal(42, IdGenerator.NewId("TrainingCategories"));
			// Where the local ids start depends on earlier rows, so only the step of one is
			// checked.
			int local = IdGenerator.NewLocalId("JustificationDocuments");
			Assert.Equal(local + 1, IdGenerator.NewLocalId("JustificationDocuments"));
		}

		[Fact]
		public void AdminLogsInWithTheConfiguredPasswordOnly()
		{
			UseLocalDatabase();
			// A wrong password is refused. The configured one logs in as AdminId, and Admin passes
			// the Delete check without an exception.
			Assert.False(AppSecurity.Login("Admin", "wrong"));
			Assert.True(AppSecurity.Login("Admin", Global.Config.Security.AdminPassword));
			Assert.Equal(Global.Config.Security.AdminId, AppSecurity.UserId);
			AppSecurity.AssertRights(BuiltInRight.Delete, typeof(Config));
		}

		// A database user whose role denies Delete on a type: logged in through SecurityPersistence.
		[Fact]
		public void AssertRightsRefusesARightTheRoleDenies()
		{
			DbProvider db = Provider();
			db.ExecuteNonQuery(@"INSERT INTO SecurityUsers (id, idServer, idLocal, login, password, name, active, department, insertDate)
				VALUES ('1.50', 1, 50, 'ana', 'clave', 'Ana', 1, 1, @now)", "now", DateTime.Now);
			db.ExecuteNonQuery("INSERT INTO SecurityRoles (id, description, onlyGrantExplicitRights) VALUES ('Consulta', 'Consulta', 0)");
			db.ExecuteNonQuery("INSERT INTO SecurityUserRoles (id, idServer, idLocal, userId, roleId) VALUES ('1.50', 1, 50, '1.50', 'Consulta')");
			// The only rights row denies Delete, and its scope is the full type name of Config.
			db.ExecuteNonQuery(@"INSERT INTO SecurityRoleRights (id, idServer, idLocal, roleId, rightId, scope, denied)
				VALUES ('1.50', 1, 50, 'Consulta', @right, @scope, 1)", "right", (int)BuiltInRight.Delete, "scope", typeof(Config).FullName);

			Assert.False(AppSecurity.Login("ana", "otra"));
			// "ANA" logs in as "ana", so the login name ignores case; the wrong password on the
			// line above did not.
			Assert.True(AppSecurity.Login("ANA", "clave"));
			Assert.Equal("1.50", AppSecurity.UserId);
			// Edit is not denied, so this call returns without throwing; Delete, denied for the
			// role, throws.
			AppSecurity.AssertRights(BuiltInRight.Edit, typeof(Config));
			Assert.Throws<SecurityRightsException>(() => AppSecurity.AssertRights(BuiltInRight.Delete, typeof(Config)));
		}
	}
}
