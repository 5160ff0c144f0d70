/*
 * Switches a TextBox between a label look (read-only, borderless, parent background, out of tab
 * order, 3 pixels lower) and its normal editable look.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sellario.WinForms
{
	public static class TextBoxUtil
	{
		private const int BORDER_WIDTH = 3;

		public static void SetLabelStyle(TextBox textBox, bool value)
		{
			if (value)
			{
				// The guard keeps the 3-pixel shift from being applied twice in either direction.
				if (!HasLabelStyle(textBox))
				{
					textBox.ReadOnly = true;
					textBox.BorderStyle = BorderStyle.None;
					textBox.BackColor = textBox.Parent.BackColor;
					textBox.Top += BORDER_WIDTH;
					textBox.TabStop = false;
				}
			}
			else {
				if (HasLabelStyle(textBox))
				{
					textBox.ReadOnly = false;
					textBox.BorderStyle = BorderStyle.Fixed3D;
					textBox.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
					textBox.Top -= BORDER_WIDTH;
					textBox.TabStop = true;
				}
			}
		}

		public static bool HasLabelStyle(TextBox textBox)
		{
			// Needs a non-null Parent; if the parent's background changes later this returns
			// false, and switching back then leaves the box unchanged.
			return (textBox.ReadOnly == true
				&& textBox.BorderStyle == BorderStyle.None
				&& textBox.BackColor == textBox.Parent.BackColor);
		}
	}
}
