using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Sellario.Data
{
	/// <summary>
	/// A light table of rows held in memory. Built from a reader, it reads every row at once, so
	/// it stays usable after the connection closes.
	/// </summary>
	public sealed class Table : IEnumerable<Row>
	{
		private Column[] columns;
		private List<Row> rows = new List<Row>();

		public Table(int columnCount)
		{
			columns = new Column[columnCount];
		}

		public Table(string[] columnNames)
		{
			columns = new Column[columnNames.Length];
			for (int i = 0; i < columnNames.Length; i++)
			{
				columns[i] = new Column(columnNames[i]);
			}
		}

		public Table(IDataReader reader)
		{
			using (reader)
			{
				columns = new Column[reader.FieldCount];
				for (int i = 0; i < columns.Length; i++)
				{
					columns[i] = new Column(reader.GetName(i), reader.GetFieldType(i));
				}
				while (reader.Read())
				{
					object[] values = new object[columns.Length];
					reader.GetValues(values);
					rows.Add(new Row(this, values));
				}
			}
		}

		public Column[] Columns
		{
			get { return columns; }
		}

		public List<Row> Rows
		{
			get { return rows; }
		}

		public int Count
		{
			get { return rows.Count; }
		}

		public string[] GetColumnNames()
		{
			string[] names = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
			{
				names[i] = columns[i].Name;
			}
			return names;
		}

		/// <summary>
		/// The values go to the columns in their order.
		/// </summary>
		public Row AddNewRow(params object[] values)
		{
			Row row = new Row(this, values);
			rows.Add(row);
			return row;
		}

		/// <summary>
		/// Column names are matched without regard to case; -1 when none matches.
		/// </summary>
		internal int IndexOf(string columnName)
		{
			for (int i = 0; i < columns.Length; i++)
			{
				if (string.Compare(columns[i].Name, columnName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public IEnumerator<Row> GetEnumerator()
		{
			return rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return rows.GetEnumerator();
		}
	}
}
