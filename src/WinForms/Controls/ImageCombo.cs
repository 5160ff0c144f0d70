/*
 * Shows a drop-down-only list whose entries can draw an image from the assigned image list beside
 * their text. ImageComboItem entries carry their own value, image index and text. When no
 * ValueMember is set, SelectedValue reads and writes those item values instead of using the base
 * binding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms.Controls
{
 public sealed class ImageCombo : ComboBox
 {
  private ImageList imageList;

  public ImageList ImageList
  { 
   get { return imageList; }
   set { imageList = value; }
  }

  public object SelectedValue
  {
   get 
   {
    ImageComboItem item = SelectedItem as ImageComboItem;

    if (item != null && String.IsNullOrEmpty(ValueMember))
     return item.Value;

    return base.SelectedValue;
   }

   set
   {
    // When a ValueMember is set, assigned values are ignored.
    if (String.IsNullOrEmpty(ValueMember))
    {
     if (value == null)
      base.SelectedValue = value;
     else
      this.SelectedIndex = GetIndexOfItem(value);
    }
   }
  }

  private int GetIndexOfItem(object value)
  {
   int index = -1;

   IComparable comparable = value as IComparable;

   if (comparable != null)
   {
    foreach (object o in Items)
    {
     ImageComboItem item = o as ImageComboItem;
     if (item != null)
     {
      // The loop keeps the last equal item and returns -1 when none match.
      if (comparable.CompareTo(item.Value) == 0)
       index = Items.IndexOf(item);
     }
    }
   }
   else
   {
    index = Items.IndexOf(value);
   }

   return index;
  }

  public ImageCombo() :
   base()
  {
   DropDownStyle = ComboBoxStyle.DropDownList;
   DrawMode = DrawMode.OwnerDrawFixed;
   MaxDropDownItems = 20;

  }

  protected override void OnDrawItem(DrawItemEventArgs e)
  {
   if (e.Index != -1)
   {
    e.DrawBackground();
    e.DrawFocusRectangle();

    Rectangle bounds = e.Bounds;

    // Text is offset two pixels past the image width, whether or not this item has an image.
    int x = imageList.ImageSize.Width + 2;
    ImageComboItem item = Items[e.Index] as ImageComboItem;

    if (item != null && item.ImageIndex != -1)
    {
     imageList.Draw(e.Graphics, bounds.Left + 2, bounds.Top, item.ImageIndex);
    }

    string text = item != null ? item.Text : Convert.ToString(Items[e.Index]);
    e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), bounds.Left + x, bounds.Top);
   }

   base.OnDrawItem(e);
  }

 }

}
