/*
 * Draws a bold heading at the left, centred vertically, and an etched line from just after it to
 * the right edge; a change of text repaints it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms.Controls
{
	/// <summary>
	/// Heading of a group of fields: the caption in bold followed by a sunken line to the right
	/// edge.
	/// </summary>
	public class GroupSeparator : Control
	{
		public GroupSeparator()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			ForeColor = Color.FromArgb(21, 66, 139);
		}

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
			int y = (Height - textSize.Height) / 2;
			TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, y), ForeColor);
			int lineY = Height / 2;
			// With text the line starts two pixels past it, e.g. at 62 for text 60 pixels wide;
			// with no text it spans the whole width, and when the text reaches the right edge no
			// line is drawn.
			int left = string.IsNullOrEmpty(Text) ? 0 : textSize.Width + 2;
			if (left < Width)
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, left, lineY, Width, lineY);
				// A dark line with a light one just below gives the sunken look.
				e.Graphics.DrawLine(SystemPens.ControlLightLight, left, lineY + 1, Width, lineY + 1);
			}
		}
	}
}
