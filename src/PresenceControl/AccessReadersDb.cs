/*
 * Keeps one lazily created AccessReadersAdapter, and each helper method forwards to it. Every
 * caller therefore shares the same adapter instance.
 */
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Static access to the AccessReaders table (the terminals).
	/// </summary>
	internal static class AccessReadersDb
	{
		static AccessReadersAdapter _adapter;

		public static AccessReadersAdapter Adapter
		{
			get
			{
				// Created on the first read of Adapter and then kept for the rest of the process.
				if (_adapter == null)
				{
					_adapter = new AccessReadersAdapter();
				}
				return _adapter;
			}
		}

		public static AccessReader NewItem()
		{
			return Adapter.NewItem();
		}

		public static EntityList<AccessReader> Load()
		{
			return Adapter.Load();
		}

		public static void Update(AccessReader item)
		{
			Adapter.Update(item);
		}
	}
}
