/*
 * A static facade over one CurriculumnDocumentsAdapter, built from the global database type and
 * connection string. Every method forwards its arguments unchanged to that adapter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla CurriculumnDocuments
	/// </summary>
	public static class CurriculumnDocumentsDb
	{
		private static CurriculumnDocumentsAdapter _adapter;

		public static CurriculumnDocumentsAdapter Adapter
		{
			get
			{
				// The adapter is created on first access, so its queries are only set up once some
				// code asks for documents.
				if (_adapter == null)
				{
					_adapter = new CurriculumnDocumentsAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared CurriculumnDocumentsAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static CurriculumnDocument NewItem()
		{
			return Adapter.NewItem();
		}

		public static CurriculumnDocument NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<CurriculumnDocument> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// The parameters are passed on exactly as given; the detail form supplies the name and
		/// value pair "curriculumn" and the curriculum id.
		/// </summary>
		public static void Fill(IList<CurriculumnDocument> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static CurriculumnDocument LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static CurriculumnDocument LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<CurriculumnDocument> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<CurriculumnDocument> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(CurriculumnDocument item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// These overloads let the document writes share a connection and a transaction that the
		/// caller opened.
		/// </summary>
		public static void Update(CurriculumnDocument item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<CurriculumnDocument> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<CurriculumnDocument> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
