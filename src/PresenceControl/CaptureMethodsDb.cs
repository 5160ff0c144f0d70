/*
 * Gives static access to capture method records by forwarding every call to one shared
 * CaptureMethodsAdapter, so callers never build an adapter themselves. The adapter is created the
 * first time Adapter is read and reused by every later call. Each member passes its arguments
 * through unchanged and returns whatever the adapter returns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla CaptureMethods
	/// </summary>
	public static class CaptureMethodsDb
	{
		/// <summary>
		/// Stays null until Adapter is first read.
		/// </summary>
		private static CaptureMethodsAdapter _adapter;

		/// <summary>
		/// Builds the adapter with its parameterless constructor on first access and hands back
		/// that same instance on every later call.
		/// </summary>
		public static CaptureMethodsAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new CaptureMethodsAdapter();
				}

				return _adapter;
			}
		}

		public static CaptureMethod NewItem()
		{
			return Adapter.NewItem();
		}

		public static CaptureMethod NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<CaptureMethod> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<CaptureMethod> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static CaptureMethod LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static CaptureMethod LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<CaptureMethod> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<CaptureMethod> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(CaptureMethod item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// The connection and transaction overloads let a caller make this write part of a
		/// transaction it already controls.
		/// </summary>
		public static void Update(CaptureMethod item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<CaptureMethod> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<CaptureMethod> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
