/*
 * Draws a panel background as a multi-stop linear gradient. AddColor fills parallel lists of
 * colors and positions. CreateBrush builds a brush from those lists, the client rectangle and
 * Rotation; it rebuilds the brush on resize and rotation changes, and painting creates it on first
 * use. The constructor adds three default stops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Sellario.WinForms
{
    /// <summary>
    /// A Panel that can paint title bar with gradiant colors like Outlook.
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public sealed class TitlePanel : Panel
    {
        private bool disposed;				// to detect redundant calls
        private float rotation;
        private LinearGradientBrush brush;
        private List<Color> _colors;
        private List<Color> Colors
        {
            get
            {
                if (_colors == null)
                {
                    _colors = new List<Color>();                    
                }
                return _colors;
            }
            set
            {
                _colors = value;
            }
        }
        private List<float> _positions;
        private List<float> Positions
        {
            get
            {
                if (_positions == null)
                {
                    _positions = new List<float>();
                }
                return _positions;
            }
            set
            {
                _positions = value;
            }
        }

        

        public TitlePanel()
        {            
            // The same color sits at both ends with a lighter stop at 0.8, giving a light band
            // near one edge.
            AddColor(Color.FromArgb(110, 130, 187), 0.0f);
            AddColor(Color.FromArgb(169, 184, 219), 0.8f);
            AddColor(Color.FromArgb(110, 130, 187), 1);
        }

        

        /// <summary>
        /// Appends to both lists together so index i pairs a color with its position; stops added
        /// after the brush exists show only after a resize or a Rotation change rebuilds it.
        /// </summary>
        public void AddColor(Color color, float position)
        {
            Colors.Add(color);
            Positions.Add(position);
        }

        [Category("Appearance")]
        public float Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value; CreateBrush(); Invalidate();
            }
        }

        private LinearGradientBrush Brush
        {
            get
            {
                // Stays null while the panel has zero width or height, because CreateBrush does
                // nothing then.
                if (brush == null) { CreateBrush(); }
                return brush;
            }
        }

        private void CreateBrush()
        {
            // An empty size is skipped, which leaves any existing brush in place.
            if (this.Width > 0 && this.Height > 0)
            {
                if (brush != null) { brush.Dispose(); }
                ColorBlend myblend = new ColorBlend(Colors.Count);                
                myblend.Colors = Colors.ToArray();
                myblend.Positions = Positions.ToArray();
                // The two end colors given here are overridden by InterpolationColors, which
                // defines the whole blend.
                brush = new LinearGradientBrush(ClientRectangle, Color.Transparent, Color.Transparent, Rotation);
                brush.InterpolationColors = myblend;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e); CreateBrush(); Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn when the clip area is empty.
            if (!e.ClipRectangle.IsEmpty)
            {
                e.Graphics.FillRectangle(Brush, ClientRectangle);
                base.OnPaint(e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The flag ensures the brush is disposed at most once even if Dispose is called
            // repeatedly.
            if (!disposed)
            {
                if (disposing)
                {
                    if (brush != null) { brush.Dispose(); }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
