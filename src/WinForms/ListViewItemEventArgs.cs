using System;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// The list view item an event is about.
	/// </summary>
	public class ListViewItemEventArgs : EventArgs
	{
		private ListViewItem item;

		public ListViewItemEventArgs(ListViewItem item)
		{
			this.item = item;
		}

		public ListViewItem Item
		{
			get { return item; }
		}
	}
}
