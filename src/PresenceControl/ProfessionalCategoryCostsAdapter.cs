/*
 * Maps ProfessionalCategoryCost items to the ProfessionalCategoryCosts table, joining the category
 * and work-period tables for their descriptions. Both constructors install the SQL through
 * InitQueries. NewItem() stamps new items with server and local ids, while reader-built items keep
 * their database values. Filtered loads go through the Condition tags in the select template, and
 * the AddParams overrides bind item fields for the base Adapter's insert, update and delete steps.
 */
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;

namespace Sellario.PresenceControl
{
	#region ProfessionalCategoryCostsAdapter
	#region class ProfessionalCategoryCostsAdapter
	public sealed class ProfessionalCategoryCostsAdapter
		: Adapter<ProfessionalCategoryCost>
	{
		#region Public methods

		public override ProfessionalCategoryCost NewItem()
		{
            ProfessionalCategoryCost item = new ProfessionalCategoryCost();
			Initialize(item);
			return item;
		}

        public override ProfessionalCategoryCost NewItem(IDataReader reader)
		{
            // Initialize is not called here, so ids read from the database are kept; the base then
            // marks the item unchanged.
            ProfessionalCategoryCost item = new ProfessionalCategoryCost(reader);
			return item;
		}

		#endregion


		#region Private methods

		private void Initialize(ProfessionalCategoryCost item)
		{
			// IdServer comes from configuration and IdLocal from a generator keyed by the table
			// name; both are written as ordinary columns on insert.
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("ProfessionalCategoryCosts");
		}

		private void InitQueries()
		{
			// The LEFT JOINs keep cost rows whose category or work period has no match, leaving
			// that description null. A Condition tag is filled only when the command holds a
			// parameter of that name: with professionalCategory and workPeriodType present, the
			// first becomes "WHERE (...)" and the second "AND (...)", while id gets no
			// replacement. A parameter matching no tag makes the base throw.
			SelectQuery = @"SELECT 
					ProfessionalCategoryCosts.id,
					ProfessionalCategoryCosts.idServer,
					ProfessionalCategoryCosts.idLocal,
					ProfessionalCategoryCosts.professionalCategory,
					ProfessionalCategoryCosts.workPeriodType,
					ProfessionalCategoryCosts.cost,
					ProfessionalCategories.description AS ProfessionalCategoryDescription,
					WorkDayPeriodTypes.description AS WorkPeriodTypeDescription
				FROM
					ProfessionalCategoryCosts
						LEFT JOIN ProfessionalCategories
							ON ProfessionalCategoryCosts.professionalCategory = ProfessionalCategories.id
						LEFT JOIN WorkDayPeriodTypes
							ON ProfessionalCategoryCosts.workPeriodType = WorkDayPeriodTypes.id
						
				<%= id Condition='(ProfessionalCategoryCosts.id = @id)' %>
				<%= professionalCategory Condition='(ProfessionalCategoryCosts.professionalCategory = @professionalCategory)' %>
				<%= workPeriodType Condition='(ProfessionalCategoryCosts.workPeriodType = @workPeriodType)' %>";
			
			// Returns the same columns as SelectQuery, so LoadById and the reload after insert or
			// update read rows of the same shape as a fill.
			SelectByIdQuery = @"SELECT 
					ProfessionalCategoryCosts.id,
					ProfessionalCategoryCosts.idServer,
					ProfessionalCategoryCosts.idLocal,
					ProfessionalCategoryCosts.professionalCategory,
					ProfessionalCategoryCosts.workPeriodType,
					ProfessionalCategoryCosts.cost,
					ProfessionalCategories.description AS ProfessionalCategoryDescription,
					WorkDayPeriodTypes.description AS WorkPeriodTypeDescription
				FROM
					ProfessionalCategoryCosts
						LEFT JOIN ProfessionalCategories
							ON ProfessionalCategoryCosts.professionalCategory = ProfessionalCategories.id
						LEFT JOIN WorkDayPeriodTypes
							ON ProfessionalCategoryCosts.workPeriodType = WorkDayPeriodTypes.id
						
				WHERE    ProfessionalCategoryCosts.id = @id";

			InsertQuery = @"INSERT INTO ProfessionalCategoryCosts
				(
					id,
					idServer,
					idLocal,
					professionalCategory,
					workPeriodType,
					cost
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@professionalCategory,
					@workPeriodType,
					@cost
				)";
			
			// Every column but id is rewritten, so the item must hold all current values, not only
			// the changed ones.
			UpdateQuery = @"UPDATE ProfessionalCategoryCosts SET
					idServer = @idServer,
					idLocal = @idLocal,
					professionalCategory = @professionalCategory,
					workPeriodType = @workPeriodType,
					cost = @cost
				WHERE 
					id = @id";
			
			DeleteQuery = @"DELETE FROM ProfessionalCategoryCosts
				WHERE id = @id";
		}
		#endregion

		#region AddParams methods

		protected override void AddInsertParams(ProfessionalCategoryCost item,
			DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("ProfessionalCategory", DbType.Int32, item.ProfessionalCategory);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			cmd.AddParameter("Cost", DbType.Decimal, item.Cost);
		}

		protected override void AddUpdateParams(ProfessionalCategoryCost item,
			DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("ProfessionalCategory", DbType.Int32, item.ProfessionalCategory);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			cmd.AddParameter("Cost", DbType.Decimal, item.Cost);
		}

		/// <summary>
		/// Only the key is needed; afterwards the base calls AcceptChanges and sets DbStatus to
		/// Deleted.
		/// </summary>
		protected override void AddDeleteParams(ProfessionalCategoryCost item,
			DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
		#endregion


		#region Constructor

		public ProfessionalCategoryCostsAdapter()
			: base(Global.DatabaseType, Global.ConnectionString)
		{
			// Must run before any load, since setting SelectQuery is what builds the template that
			// the base select path reads.
			InitQueries();
		}

		public ProfessionalCategoryCostsAdapter(
			Sellario.Data.DatabaseType type, string connectionString)
			: base(type, connectionString)
		{
			InitQueries();
		}
		#endregion
	}
	#endregion
	#endregion
}
