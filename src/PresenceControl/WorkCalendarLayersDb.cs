/*
 * Gives static data access to calendar layers, forwarding every call to one
 * WorkCalendarLayersAdapter created on first use of Adapter. WorkCalendarsDb.FillLayers fills a
 * calendar's Layers through Fill with a caledarId filter. WorkCalendarsAdapter saves them through
 * the transactional Update overload.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla WorkCalendarLayers
	/// </summary>
	public static class WorkCalendarLayersDb
	{
		/// <summary>
		/// Created by the Adapter getter on first access and then shared by all callers.
		/// </summary>
		private static WorkCalendarLayersAdapter _adapter;

		public static WorkCalendarLayersAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new WorkCalendarLayersAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared WorkCalendarLayersAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static WorkCalendarLayer NewItem()
		{
			return Adapter.NewItem();
		}

		public static WorkCalendarLayer NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<WorkCalendarLayer> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Parameters alternate name and value, e.g. "caledarId", calendar.Id.
		/// </summary>
		public static void Fill(IList<WorkCalendarLayer> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static WorkCalendarLayer LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static WorkCalendarLayer LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<WorkCalendarLayer> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<WorkCalendarLayer> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(WorkCalendarLayer item)
		{
			Adapter.Update(item);
		}

		public static void Update(WorkCalendarLayer item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<WorkCalendarLayer> list)
		{
			Adapter.Update(list);
		}

		/// <summary>
		/// Lets layers be written in the caller's connection and transaction, so they commit or
		/// roll back with their calendar.
		/// </summary>
		public static void Update(IList<WorkCalendarLayer> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
