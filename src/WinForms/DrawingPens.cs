/*
 * Caches one Pen per brush and one per color in static dictionaries created on first use, so
 * repeated drawing reuses the same Pen objects instead of creating new ones.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Sellario.WinForms
{
    public sealed class DrawingPens
    {
        private static Dictionary<Color, Pen> colorPens;
        private static Dictionary<Brush, Pen> _items;

        public static Pen GetPen(Brush brush)
        {
            if (_items == null)
            {
                _items = new Dictionary<Brush, Pen>();
            }

            if (!_items.ContainsKey(brush))
            {
                // The cached Pen is shared by every later caller, so callers must not dispose it.
                _items.Add(brush, new Pen(brush));
            }

            return _items[brush];
        }

        public static Pen GetPen(Color color)
        {
            if (colorPens == null)
            {
                colorPens = new Dictionary<Color, Pen>();
            }

            if (!colorPens.ContainsKey(color))
            {
                colorPens.Add(color, new Pen(color));
            }

            return colorPens[color];
        }
    }
}
