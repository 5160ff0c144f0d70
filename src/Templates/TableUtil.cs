using System;
using System.Net;
using System.Text;
using Sellario.Data;

namespace Sellario.Templates
{
	/// <summary>
	/// Renders a <see cref="Table"/> as text for templates.
	/// </summary>
	public static class TableUtil
	{
		/// <summary>
		/// Builds an HTML table: one header cell per column with its display name, then one row
		/// per table row, each value written with its column's Format when it has one.
		/// </summary>
		public static string RenderHtml(Table table)
		{
			StringBuilder html = new StringBuilder();
			html.AppendLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">");
			html.Append("<tr>");
			foreach (Column column in table.Columns)
			{
				html.Append("<th>").Append(WebUtility.HtmlEncode(column.DisplayName)).Append("</th>");
			}
			html.AppendLine("</tr>");
			foreach (Row row in table)
			{
				html.Append("<tr>");
				foreach (Column column in table.Columns)
				{
					object value = row[column.Name];
					IFormattable formattable = value as IFormattable;
					string text = formattable != null && !string.IsNullOrEmpty(column.Format)
						? formattable.ToString(column.Format, null)
						: Convert.ToString(value);
					html.Append("<td>").Append(WebUtility.HtmlEncode(text)).Append("</td>");
				}
				html.AppendLine("</tr>");
			}
			html.Append("</table>");
			return html.ToString();
		}
	}
}
