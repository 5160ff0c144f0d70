// Stand-in for the report engine's viewer control (not the commercial library): shows the pages
// of a Document one at a time, with a toolbar to move between them and to print them. Only the
// members the program's report viewer form uses.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DataDynamics.ActiveReports.Toolbar;
using Button = DataDynamics.ActiveReports.Toolbar.Button;

namespace DataDynamics.ActiveReports.Viewer
{
    /// <summary>
    /// Viewer docks a toolbar above a PageView, and each toolbar Button carries its own Action. A
    /// click first raises ToolClick and then runs that Action: Previous and Next step CurrentPage,
    /// and Print sends the Document's pages to the printer picked in the dialog. PageView clamps
    /// CurrentPage to the page range and reports each change to the toolbar's page label. It draws
    /// only the current page, at a fixed zoom, and goes back to the first page whenever its
    /// Document is replaced or raises Changed.
    /// </summary>
    public enum ViewType
    {
        Standard
    }

    public class Viewer : UserControl
    {
        private readonly ToolStrip toolbar = new ToolStrip();
        private readonly PageView pageView = new PageView();
        private readonly Control tableOfContents = new Control();
        private readonly ToolStripLabel pageLabel = new ToolStripLabel();

        public event ToolClickEventHandler ToolClick;

        public Viewer()
        {
            pageView.Dock = DockStyle.Fill;
            toolbar.Dock = DockStyle.Top;
            toolbar.Items.Add(new Button("Imprimir", "Print", Print));
            toolbar.Items.Add(new Button("Anterior", "Previous", () => pageView.CurrentPage--));
            toolbar.Items.Add(new Button("Siguiente", "Next", () => pageView.CurrentPage++));
            toolbar.Items.Add(pageLabel);
            toolbar.ItemClicked += toolbar_ItemClicked;
            pageView.PageChanged += (sender, e) => pageLabel.Text = pageView.PageText;
            Controls.Add(pageView);
            Controls.Add(toolbar);
            Document = new DataDynamics.ActiveReports.Document.Document();
        }

        public DataDynamics.ActiveReports.Document.Document Document
        {
            get { return pageView.Document; }
            set { pageView.Document = value; }
        }

        public PageView ReportViewer { get { return pageView; } }

        public Control TableOfContents { get { return tableOfContents; } }

        public ToolStrip Toolbar { get { return toolbar; } }

        private void toolbar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Button button = e.ClickedItem as Button;
            if (button == null)
                return;
            // The tool is announced before it acts, so a handler that throws stops it.
            if (ToolClick != null)
                ToolClick(this, new ToolClickEventArgs(button));
            button.Action();
        }

        private void Print()
        {
            if (Document.Pages.Count == 0)
                return;
            using (PrintDocument printDocument = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = printDocument, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                int index = 0;
                printDocument.PrintPage += (sender, e) =>
                {
                    DataDynamics.ActiveReports.Document.Document.Draw(e.Graphics, Document.Pages[index++]);
                    e.HasMorePages = index < Document.Pages.Count;
                };
                printDocument.Print();
            }
        }
    }

    /// <summary>The page area of the viewer: draws the current page on a grey background.</summary>
    public class PageView : ScrollableControl
    {
        private const float Zoom = 0.96f;
        private DataDynamics.ActiveReports.Document.Document document;
        private int currentPage;

        internal event EventHandler PageChanged;

        public PageView()
        {
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
            DoubleBuffered = true;
        }

        public int MultiplePageCols { get; set; }
        public int MultiplePageRows { get; set; }
        public ViewType ViewType { get; set; }

        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                int count = document == null ? 0 : document.Pages.Count;
                currentPage = Math.Max(0, Math.Min(value, count - 1));
                if (PageChanged != null)
                    PageChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        internal string PageText
        {
            get { return document == null || document.Pages.Count == 0 ? string.Empty : string.Format("{0} / {1}", currentPage + 1, document.Pages.Count); }
        }

        internal DataDynamics.ActiveReports.Document.Document Document
        {
            get { return document; }
            set
            {
                if (document != null)
                    document.Changed -= document_Changed;
                document = value;
                if (document != null)
                    document.Changed += document_Changed;
                document_Changed(this, EventArgs.Empty);
            }
        }

        private void document_Changed(object sender, EventArgs e)
        {
            if (document != null)
                AutoScrollMinSize = new Size((int)(document.PaperWidth * Zoom) + 20, (int)(document.PaperHeight * Zoom) + 20);
            CurrentPage = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null || document.Pages.Count == 0)
                return;
            e.Graphics.TranslateTransform(AutoScrollPosition.X + 10, AutoScrollPosition.Y + 10);
            e.Graphics.ScaleTransform(Zoom, Zoom);
            e.Graphics.FillRectangle(Brushes.White, 0, 0, document.PaperWidth, document.PaperHeight);
            DataDynamics.ActiveReports.Document.Document.Draw(e.Graphics, document.Pages[currentPage]);
        }
    }
}

namespace DataDynamics.ActiveReports.Toolbar
{
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(object tool)
        {
            Tool = tool;
        }

        public object Tool { get; private set; }
    }

    /// <summary>A toolbar button of the viewer; ToolTip names what it does.</summary>
    public class Button : ToolStripButton
    {
        internal Button(string text, string toolTip, Action action) : base(text)
        {
            ToolTip = toolTip;
            ToolTipText = text;
            Action = action;
        }

        public string ToolTip { get; private set; }

        internal Action Action { get; private set; }
    }
}
