// Stand-in for the report engine's document (not the commercial library): the pages a report run
// produced, each holding the text, pictures, lines and fills its sections showed, and the drawing
// of a page that the viewer and printing share. Units are hundredths of an inch.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DataDynamics.ActiveReports.Document
{
    public class Document : IDisposable
    {
        internal readonly List<Page> Pages = new List<Page>();

        internal float PaperWidth = 827, PaperHeight = 1169;

        /// <summary>Raised when a run has filled the pages or they were cleared.</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Pages.Clear();
            OnChanged();
        }

        /// <summary>Text items of each page grouped in rows (same top), left to right.</summary>
        internal List<List<PageItem>> TextRows(Page page)
        {
            SortedDictionary<float, List<PageItem>> rows = new SortedDictionary<float, List<PageItem>>();
            foreach (PageItem item in page.Items)
            {
                if (string.IsNullOrEmpty(item.Text))
                    continue;
                float top = (float)Math.Round(item.Y);
                if (!rows.ContainsKey(top))
                    rows.Add(top, new List<PageItem>());
                rows[top].Add(item);
            }
            List<List<PageItem>> result = new List<List<PageItem>>();
            foreach (List<PageItem> row in rows.Values)
            {
                row.Sort((a, b) => a.X.CompareTo(b.X));
                result.Add(row);
            }
            return result;
        }

        /// <summary>Draws a page on a graphics whose unit is a hundredth of an inch.</summary>
        internal static void Draw(Graphics graphics, Page page)
        {
            foreach (PageItem item in page.Items)
            {
                RectangleF box = new RectangleF(item.X, item.Y, item.Width, item.Height);
                if (item.Fill != Color.Empty && item.Fill.A != 0)
                    using (Brush brush = new SolidBrush(item.Fill))
                        graphics.FillRectangle(brush, box);
                if (item.IsLine)
                    graphics.DrawLine(Pens.Black, item.X, item.Y, item.X + item.Width, item.Y + item.Height);
                if (item.Image != null)
                    graphics.DrawImage(item.Image, item.Fit());
                if (!string.IsNullOrEmpty(item.Text))
                    using (Font font = new Font(FontFamily.GenericSansSerif, item.FontSize * 100 / 72,
                        item.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World))
                        graphics.DrawString(item.Text.Replace("\r", ""), font, Brushes.Black, box);
            }
        }
    }

    internal class Page
    {
        public readonly List<PageItem> Items = new List<PageItem>();
    }

    /// <summary>One thing shown on a page: a text, a picture, a line or a filled box.</summary>
    internal class PageItem
    {
        public float X, Y, Width, Height, FontSize;
        public bool Bold, IsLine;
        public string Text;
        public Image Image;
        public Color Fill;

        /// <summary>A copy moved by (x, y); a full-width fill (Width -1) takes the given width.</summary>
        public PageItem MovedBy(float x, float y, float fullWidth)
        {
            PageItem item = (PageItem)MemberwiseClone();
            if (item.Width < 0 && fullWidth >= 0)
                item.Width = fullWidth - item.X;
            item.X += x;
            item.Y += y;
            return item;
        }

        /// <summary>The picture's box shrunk to the image's proportions.</summary>
        public RectangleF Fit()
        {
            float scale = Math.Min(Width / Image.Width, Height / Image.Height);
            return new RectangleF(X, Y, Image.Width * scale, Image.Height * scale);
        }
    }
}
