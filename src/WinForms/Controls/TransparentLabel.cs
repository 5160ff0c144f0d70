/*
 * A Label with a transparent background: the constructor turns on support for a transparent back
 * color and applies the style.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sellario.WinForms.Controls {
    public class TransparentLabel : Label {
        public TransparentLabel(): base() {
            this.BackColor = Color.FromKnownColor(KnownColor.Transparent);
            this.FlatStyle = FlatStyle.Standard;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }
    }
}
