using System;

namespace Sellario.Data
{
	/// <summary>
	/// One row of a <see cref="Table"/>; values are read by column name, without regard to case.
	/// </summary>
	public sealed class Row
	{
		private Table table;
		private object[] values;

		internal Row(Table table, object[] values)
		{
			this.table = table;
			this.values = values;
		}

		public object this[string column]
		{
			get
			{
				int index = table.IndexOf(column);
				if (index < 0)
				{
					throw new ArgumentException("Column not found: " + column, "column");
				}
				return values[index];
			}
		}

		public Column[] Columns
		{
			get { return table.Columns; }
		}
	}
}
