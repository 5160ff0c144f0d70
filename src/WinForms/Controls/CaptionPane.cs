/*
 * Paints a caption bar itself: a vertical two-colour gradient, then an optional image at the left
 * and the caption text beside it. Each appearance property and Text store their value and call
 * Invalidate, so OnPaint redraws from the fields, and the active or inactive colour pair is chosen
 * at paint time from the parent's focus.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Sellario.WinForms.Controls
{
	/// <summary>
	/// Caption bar: a vertical gradient with the caption text and an optional image on the left.
	/// When AllowActive is set, the active colours are used while a child control has the focus.
	/// </summary>
	public class CaptionPane : UserControl
	{
		private bool allowActive = true;
		private bool antiAlias = true;
		private Image image;
		private Color inactiveGradientHighColor = Color.FromArgb(168, 167, 191);
		private Color inactiveGradientLowColor = Color.FromArgb(112, 111, 145);
		private Color activeGradientHighColor = Color.FromArgb(255, 220, 136);
		private Color activeGradientLowColor = Color.FromArgb(247, 167, 57);

		public CaptionPane()
		{
			// UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, double buffering
			// keeps repaints from flickering, and ResizeRedraw repaints the whole bar on resize so
			// the gradient stretches to the new size.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			Font = new Font("Tahoma", 12F, FontStyle.Bold);
			ForeColor = Color.White;
			Height = 26;
		}

		public bool AllowActive
		{
			get { return allowActive; }
			set { allowActive = value; Invalidate(); }
		}

		public bool AntiAlias
		{
			get { return antiAlias; }
			set { antiAlias = value; Invalidate(); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		public Color InactiveGradientHighColor
		{
			get { return inactiveGradientHighColor; }
			set { inactiveGradientHighColor = value; Invalidate(); }
		}

		public Color InactiveGradientLowColor
		{
			get { return inactiveGradientLowColor; }
			set { inactiveGradientLowColor = value; Invalidate(); }
		}

		/// <summary>
		/// The text shown on the bar; the same as Text.
		/// </summary>
		[Browsable(true)]
		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		private bool IsActive
		{
			// True only when AllowActive is set and the parent contains the focus, which also
			// holds when any other child of the parent has it, not only this bar.
			get { return allowActive && Parent != null && Parent.ContainsFocus; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle bounds = ClientRectangle;
			// Returns early because a gradient brush cannot be built from an empty rectangle.
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			Color high = IsActive ? activeGradientHighColor : inactiveGradientHighColor;
			Color low = IsActive ? activeGradientLowColor : inactiveGradientLowColor;
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, high, low, LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(brush, bounds);
			}
			int left = 4;
			if (image != null)
			{
				// The image keeps its own size and is centred vertically: on the default height of
				// 26 a 16-pixel image is drawn at y = 5, and the text then starts at 4 + 16 + 4 =
				// 24.
				e.Graphics.DrawImage(image, left, (Height - image.Height) / 2, image.Width, image.Height);
				left += image.Width + 4;
			}
			e.Graphics.TextRenderingHint = antiAlias ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				// The text gets the rest of the width on one line, centred vertically and cut with
				// an ellipsis when it does not fit.
				Rectangle textBounds = new Rectangle(left, 0, bounds.Width - left, bounds.Height);
				e.Graphics.DrawString(Text, Font, SolidBrushes.GetBrush(ForeColor), textBounds, format);
			}
		}
	}
}
