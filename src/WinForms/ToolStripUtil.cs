using System.Windows.Forms;

namespace Sellario.WinForms
{
    public static class ToolStripUtil
    {
        public static void Join(ToolStripContainer toolStripContainer, ToolStrip strip)
        {
            Join(toolStripContainer.TopToolStripPanel, strip, null, null);
        }

        public static void Join(ToolStripPanel panel, ToolStrip strip)
        {
            Join(panel, strip, null, null);
        }

        public static void Join(ToolStripPanel panel, ToolStrip strip, int? row)
        {
            Join(panel, strip, row, null);
        }

        /// <summary>
        /// With no row given, the last row is used, or row 0 when the panel has none. A row index
        /// beyond the existing rows places the strip below them, using Rows[0] when the panel has
        /// rows, or at the top when it has none.
        /// </summary>
        public static void Join(ToolStripPanel panel, ToolStrip strip, int? rowNum, int? position)
        {
            int rows = panel.Rows.Length;

            int left;
            int top;
            int row = rowNum ?? (rows > 0 ? (rows - 1) : 0);

            // When rowNum is null this comparison is true only if the panel has no rows, so
            // omitting the row otherwise joins an existing row.
            if (row + 1 > rows)
            {
                top = rows > 0 ? ((panel.Rows[0].Bounds.Height * rows) + panel.Rows[0].Margin.Bottom) : 0;
                left = 0;
            }
            else
            {
                ToolStripPanelRow toolStripPanelRow = panel.Rows[row];
                top = toolStripPanelRow.Bounds.Top;
                left = 0;

                int controls = toolStripPanelRow.Controls.Length;

                // A missing or too-large position means after the last strip in the row. Left adds
                // each earlier strip's width and horizontal margin, for example widths 100 and 80
                // with margins 6 give 192, then padding and 5 more.
                if (!position.HasValue || position.Value > controls)
                {
                    position = controls;
                }

                for (int i = 0; i < position.Value; i++)
                {
                    left += toolStripPanelRow.Controls[i].Width + toolStripPanelRow.Controls[i].Margin.Horizontal;
                }

                if (left > 0)
                {
                    left = left + panel.Padding.Horizontal + 5;
                }
            }

            panel.Join(strip, left, top);
        }
    }
}
