/*
 * Pairs a colour with a display label and an optional caller-defined tag object, so they can be
 * used together as a colour list item.
 */
using System.Drawing;

namespace Sellario.WinForms
{
  #region ColorComboItem
  public sealed class ColorComboItem {
    private string text;
    public string Text {
      get {
        return text;
      }
      set {
        text = value;
      }
    }
    private Color color;
    public Color Color {
      get {
        return color;
      }
      set {
        color = value;
      }
    }
    private object tag;
    public object Tag {
      get {
        return tag;
      }
      set {
        tag = value;
      }
    }
    public ColorComboItem(Color color, string text) : this(color, text, null) {
    }
    public ColorComboItem(Color color, string text, object tag) {
      this.text = text;
      this.color = color;
      this.tag = tag;
    }

    /// <summary>
    /// Returns only the label, so list controls that show items through ToString display the text
    /// rather than the colour.
    /// </summary>
    public override string ToString() {
      return text;
    }
  }
  #endregion
}
