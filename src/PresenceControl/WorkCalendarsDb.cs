using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla WorkCalendars
	/// </summary>
	public static class WorkCalendarsDb
	{
		/// <summary>
		/// Created on first use and shared by every caller afterwards.
		/// </summary>
		private static WorkCalendarsAdapter _adapter;

		public static WorkCalendarsAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new WorkCalendarsAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared WorkCalendarsAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static WorkCalendar NewItem()
		{
			return Adapter.NewItem();
		}

		public static WorkCalendar NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<WorkCalendar> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<WorkCalendar> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static WorkCalendar LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static WorkCalendar LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<WorkCalendar> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<WorkCalendar> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(WorkCalendar item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Passing a connection and transaction lets this save take part in a larger unit of work.
		/// </summary>
		public static void Update(WorkCalendar item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<WorkCalendar> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<WorkCalendar> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}

		/// <summary>
		/// Deletes the calendar with its days and its layers inside the caller's transaction.
		/// </summary>
		public static void Delete(string id, IDbConnection conn, IDbTransaction trans)
		{
			using (Sellario.Data.DbCommand cmd = Adapter.DbProvider.CreateCommand(conn, trans))
			{
				cmd.AddParameterWithValue("id", id);

				cmd.CommandText = "DELETE FROM WorkCalendarDays WHERE caledarId=@id";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "DELETE FROM WorkCalendarLayers WHERE caledarId=@id";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "DELETE FROM WorkCalendars WHERE id=@id";
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Loads into calendar.Days its single days of the period and its periodic days that reach it.
		/// </summary>
		public static void FillDays(WorkCalendar calendar, DatePeriod period)
		{
			WorkCalendarDaysDb.Fill(calendar.Days, "caledarId", calendar.Id,
				"dateMax", period.EndDateTime, "dateMin", period.StartDateTime);
		}

		/// <summary>
		/// Loads the calendar's layers with their calendars; unless lazyLoad, each layer calendar also
		/// gets its days of the period and its own layers.
		/// </summary>
		public static void FillLayers(WorkCalendar calendar, bool lazyLoad, DatePeriod period)
		{
			WorkCalendarLayersDb.Fill(calendar.Layers, "caledarId", calendar.Id);

			foreach (WorkCalendarLayer layer in calendar.Layers)
			{
				layer.LayerCalendar = LoadById(layer.LayerCalendarId);

				if (!lazyLoad && layer.LayerCalendar != null)
				{
					FillDays(layer.LayerCalendar, period);
					FillLayers(layer.LayerCalendar, false, period);
				}
			}
		}
	}
}
