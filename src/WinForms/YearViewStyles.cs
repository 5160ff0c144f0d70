/*
 * Holds the year view's appearance settings: the Calendar given at construction, which cannot be
 * changed, and a padding that defaults to five on each side.
 */
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Appearance settings of the year view.
	/// </summary>
	public sealed class YearViewStyles
	{
		private Calendar calendar;
		private Padding padding = new Padding(5);

		public YearViewStyles(Calendar calendar)
		{
			this.calendar = calendar;
		}

		public Calendar Calendar
		{
			get { return calendar; }
		}

		public Padding Padding
		{
			get { return padding; }
			set { padding = value; }
		}
	}
}
