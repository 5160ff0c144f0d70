using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public sealed class LayeredPictureBox : Control  
    {
        /// <summary>
        /// Extended window style specifying transparency
        /// </summary>
        const int WS_EX_TRANSPARENT = 0x20;

        /// <summary>
        /// Created lazily on first access to Layers.
        /// </summary>
        private List<Layer> _layers;

        /// <summary>
        /// This collection contains all layers of a layered picture box.
        /// </summary>
        public List<Layer> Layers
        {
            get 
            {
                if (_layers == null)
                {
                    _layers = new List<Layer>();
                }
                return _layers; 
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LayeredPictureBox()
        {
            SetStyle(
                ControlStyles.SupportsTransparentBackColor,
                true);

            UpdateStyles();
        }

        /// <summary>
        /// This method invalidates the parent of a picture box in case this picture box is overlapped by another parent client.
        /// </summary>
        public void InvalidateParent()
        {
            // Repaints the parent area under this control, children included, so transparent parts
            // show the parent's current content.
            if (this.Parent != null)
            {
                Rectangle rect = new Rectangle(this.Location, this.Size);
                this.Parent.Invalidate(rect, true);
            }
        }

        /// <summary>
        /// This property ensures the Windows style sets the transparency mode extended window style to true.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams rtnValue = base.CreateParams;
                // WS_EX_TRANSPARENT lets siblings underneath paint first, so they show through
                // unpainted pixels.
                rtnValue.ExStyle |= WS_EX_TRANSPARENT;
                return rtnValue;
            }
        }

        /// <summary>
        /// This method prevents that background painting will erase transparent background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// This method enables painting of layers and adds a border around the layered picture box.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint layers ...
            foreach (Layer layer in Layers)
            {
                // Layers paint in list order, so later layers cover earlier ones.
                if (layer.Visible)
                {
                    e.Graphics.DrawImage(layer.Image, layer.Left, layer.Top, layer.Width, layer.Height);
                }
            }

            // Paint border ...
            using (Pen p = new Pen(Color.DarkGray, 1.0f))
            {
                // The border follows the control bounds, not the clip rectangle; the -1 keeps the
                // right and bottom edges inside it.
                e.Graphics.DrawRectangle(p, this.ClientRectangle.X, this.ClientRectangle.Y,
                    this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            }
        }
    }
}
