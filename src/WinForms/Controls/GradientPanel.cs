using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Sellario.WinForms.Controls
{
 
	/// <summary>
	/// Represents a panel with gradients
	/// </summary>
	[ToolboxBitmap(typeof(Panel))]
	public class GradientPanel : Panel
	{
		/// <summary>
		/// Guards against disposing the brush twice.
		/// </summary>
		private bool disposed = false;
		private Color gradientColor;
		private float rotation;
		private LinearGradientBrush brush;

		/// <summary>
		/// Initialize new instance of the GradientPanel class.
		/// </summary>
		public GradientPanel()
		{
			// Double buffering with user paint avoids flicker when the full gradient is repainted.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			// Angle in degrees passed to LinearGradientBrush; 85 gives a nearly vertical blend.
			rotation = 85;

			// Standard gradient colors
			base.BackColor = Color.FromArgb(240, 240, 245);
			// Set through the property so the brush is built at once, if the size allows.
			this.GradientColor = Color.FromArgb(210, 210, 224);
		}

		/// <summary>
		/// Gets or sets the second color of the background gradient.
		/// </summary>
		[Category("Appearance")]
		public Color GradientColor
		{
			get
			{
				return gradientColor;
			}
			
			set
			{
				gradientColor = value;
				// Any appearance change rebuilds the brush, since a gradient brush's colours and
				// angle cannot be changed in place.
				CreateBrush();
				Invalidate();
			}
		}

		/// <summary>
		/// Overrides background color setter/getter
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			
			set
			{
				base.BackColor = value;
				CreateBrush();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the angle of the gradient.
		/// </summary>
		[Category("Appearance")]
		public float Rotation
		{
			get
			{
				return rotation;
			}
			
			set
			{
				rotation = value;
				CreateBrush();
				Invalidate();
			}
		}

		/// <summary>
		/// May still return null while the panel has zero width or height.
		/// </summary>
		private LinearGradientBrush Brush
		{
			get
			{
				if (brush == null)
				{
					CreateBrush();
				}
				return brush;
			}
		}

		/// <summary>
		/// Creates the brush
		/// </summary>
		private void CreateBrush()
		{
			// A LinearGradientBrush cannot be made from an empty rectangle, so creation waits for
			// a real size.
			if (Width > 0 && Height > 0)
			{
				if (brush != null)
				{
					brush.Dispose();
				}
				brush = new LinearGradientBrush(ClientRectangle, BackColor, GradientColor, Rotation);
			}
		}

		/// <summary>
		/// Handles resize
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The brush is tied to ClientRectangle, so a resize would otherwise stretch the old
			// gradient wrongly.
			CreateBrush();
			Invalidate();
		}

		/// <summary>
		/// Paints the panel
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Skips painting when nothing is invalid, which also avoids a null brush on a
			// zero-size panel.
			if (e.ClipRectangle.IsEmpty)
			{
				return;
			}
			e.Graphics.FillRectangle(Brush, ClientRectangle);
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (brush != null)
					{
						brush.Dispose();
					}
				}
				disposed = true;
			}
			base.Dispose(disposing);
		}
	}
}
