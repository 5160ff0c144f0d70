using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms
{
  public static class ListViewUtil
  {
    public static void Colorize(ListView listView)
    {
      ListViewUtil.Colorize(listView, Color.White, Color.FromArgb(232, 242, 254));
    }

    public static void Colorize(ListView listView, Color color, Color alternatingColor)
    {
      // In grouped mode the shading restarts in each group, so every group begins with the base
      // color.
      if (listView.ShowGroups && listView.Groups.Count > 0)
      {
        foreach (ListViewGroup group in listView.Groups)
          ListViewUtil.Colorize(group.Items, color, alternatingColor);
        ListViewUtil.Colorize(listView.Items.Cast<ListViewItem>().Where(item => item.Group == null), color, alternatingColor);
      }
      else
        ListViewUtil.Colorize(listView.Items, color, alternatingColor);
    }

    private static void Colorize(IEnumerable items, Color color, Color alternatingColor)
    {
      int num = 0;
      foreach (ListViewItem listViewItem in items)
      {
        // Rows 0, 2, 4 get the base color and rows 1, 3, 5 the alternating color.
        listViewItem.BackColor = !Numeric.IsEven(num) ? alternatingColor : color;
        ++num;
      }
    }

    /// <summary>
    /// Resizes the specified last column so that it fills the remaining width of the ListView.
    /// </summary>
    /// <param name="listView">List view.</param>
    public static void AutoSizeLastColumn(ListView listView)
    {
      int count = listView.Columns.Count;
      if (count <= 0)
        return;
      if (count == 1)
        listView.Columns[0].Width = listView.Width - 4;
      else
        ListViewUtil.AutoSizeColumn(listView, count - 1);
    }

    /// <summary>Resizes the specified column so that it fills the remaining width of the ListView.</summary>
    /// <param name="listView">List view.</param>
    /// <param name="columnIndex">Index of the column.</param>
    public static void AutoSizeColumn(ListView listView, int columnIndex)
    {
      // Auto sizing only takes effect in Details view; an out-of-range index is ignored rather
      // than throwing.
      if (listView.View != View.Details || listView.Columns.Count <= columnIndex)
        return;
      // A width of -2 asks Windows Forms to stretch the column; for the last column that fills the
      // remaining width of the list, otherwise it fits the header text.
      listView.Columns[columnIndex].Width = -2;
    }

    /// <summary>Resizes the specified column to contents width.</summary>
    /// <param name="listView">List view.</param>
    /// <param name="columnIndex">Index of the column.</param>
    public static void AutoSizeColumnToContents(ListView listView, int columnIndex)
    {
      if (listView.View != View.Details || listView.Columns.Count <= columnIndex)
        return;
      // A width of -1 asks Windows Forms to size the column to the widest item text, ignoring the
      // header.
      listView.Columns[columnIndex].Width = -1;
    }
  }
}
