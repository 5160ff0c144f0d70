// Stand-in for the report engine's ActiveReport class (not the commercial library): loads the
// embedded layout, raises the section events in report order and lays the formatted sections out
// on pages of its Document. Only the members the program's reports call. Units are hundredths of
// an inch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
    public class ActiveReport : IDisposable
    {
        private readonly SectionCollection sections = new SectionCollection();
        private readonly PageSettings pageSettings = new PageSettings();
        private DataDynamics.ActiveReports.Document.Document document = new DataDynamics.ActiveReports.Document.Document();

        public SectionCollection Sections { get { return sections; } }

        public PageSettings PageSettings { get { return pageSettings; } }

        public object DataSource { get; set; }

        public DataDynamics.ActiveReports.Document.Document Document { get { return document; } }

        public event EventHandler ReportEnd;

        /// <summary>
        /// Reads the layout embedded in the assembly of <paramref name="type"/> under
        /// <paramref name="resourceName"/> and builds its sections and controls in file order.
        /// </summary>
        public void LoadLayout(Type type, string resourceName)
        {
            using (Stream stream = type.Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    throw new FileNotFoundException("No se encuentra el diseño del informe " + resourceName, resourceName);
                XmlDocument xml = new XmlDocument();
                xml.Load(stream);
                sections.Clear();
                foreach (XmlNode node in xml.DocumentElement.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null)
                        sections.Add(Section.Create(this, element));
                }
            }
        }

        /// <summary>
        /// Runs the report into its Document: report and group headers, one Detail per item of the
        /// data source, group and report footers, a page header and footer on each page.
        /// </summary>
        public void Run(bool syncDocument)
        {
            document.Pages.Clear();
            document.PaperWidth = pageSettings.PaperWidth;
            document.PaperHeight = pageSettings.PaperHeight;
            Paginator paginator = new Paginator(this);
            Generate(paginator.Place, paginator.SectionStarting);
            paginator.Close();
            if (ReportEnd != null)
                ReportEnd(this, EventArgs.Empty);
            document.OnChanged();
        }

        /// <summary>Runs the report as a subreport: its bands go to the parent's page.</summary>
        internal List<Band> RunAsSubReport()
        {
            List<Band> bands = new List<Band>();
            Generate(bands.Add, null);
            if (ReportEnd != null)
                ReportEnd(this, EventArgs.Empty);
            return bands;
        }

        private void Generate(Action<Band> emit, Action<Section> starting)
        {
            // The sections come in file order: headers, Detail, footers. Page headers and footers
            // are formatted by the paginator, once per page.
            foreach (Section section in sections)
            {
                if (section is PageHeader || section is PageFooter)
                    continue;
                if (starting != null)
                    starting(section);
                int passes = section is Detail ? ItemCount(DataSource) : 1;
                for (int i = 0; i < passes; i++)
                    foreach (Band band in section.Render())
                        emit(band);
            }
        }

        private static int ItemCount(object dataSource)
        {
            if (dataSource == null)
                return 1;
            ICollection collection = dataSource as ICollection;
            if (collection != null)
                return collection.Count;
            IEnumerable items = dataSource as IEnumerable;
            if (items == null)
                return 1;
            int count = 0;
            foreach (object item in items)
                count++;
            return count;
        }

        internal float PrintWidth
        {
            get { return pageSettings.PaperWidth - pageSettings.Margins.Left - pageSettings.Margins.Right; }
        }

        internal T FindSection<T>() where T : Section
        {
            foreach (Section section in sections)
                if (section is T)
                    return (T)section;
            return null;
        }

        public void Dispose()
        {
            document.Dispose();
        }

        /// <summary>Places bands on pages, starting a page when the next band does not fit.</summary>
        private class Paginator
        {
            private readonly ActiveReport report;
            private readonly List<Page> pages;
            private Page page;
            private float y;
            private float firstBandY;
            private bool pageHeaderPending;
            private bool inReportHeader;

            public Paginator(ActiveReport report)
            {
                this.report = report;
                pages = report.document.Pages;
            }

            private float Bottom
            {
                get
                {
                    PageFooter footer = report.FindSection<PageFooter>();
                    return report.pageSettings.PaperHeight - report.pageSettings.Margins.Bottom
                        - (footer == null ? 0 : footer.LayoutHeight);
                }
            }

            public void Place(Band band)
            {
                if (page == null || (y + band.Height > Bottom && y > firstBandY))
                    NewPage();
                Add(band);
            }

            private void Add(Band band)
            {
                foreach (PageItem item in band.Items)
                    page.Items.Add(item.MovedBy(report.pageSettings.Margins.Left, y, report.PrintWidth));
                y += band.Height;
            }

            private void NewPage()
            {
                if (page != null)
                    ClosePage();
                page = new Page();
                pages.Add(page);
                y = report.pageSettings.Margins.Top;
                // On the first page the report header comes before the page header.
                pageHeaderPending = pages.Count == 1 && inReportHeader;
                if (!pageHeaderPending)
                    AddPageHeader();
                firstBandY = y;
            }

            private void AddPageHeader()
            {
                PageHeader header = report.FindSection<PageHeader>();
                if (header != null)
                    foreach (Band band in header.Render())
                        Add(band);
            }

            /// <summary>Puts the first page's header under the report header.</summary>
            public void SectionStarting(Section section)
            {
                inReportHeader = section is ReportHeader;
                if (pageHeaderPending && !inReportHeader)
                {
                    pageHeaderPending = false;
                    AddPageHeader();
                }
            }

            private void ClosePage()
            {
                PageFooter footer = report.FindSection<PageFooter>();
                if (footer == null)
                    return;
                y = Bottom;
                foreach (Band band in footer.Render())
                    Add(band);
            }

            /// <summary>Ends the last page and fills the page number and page count fields.</summary>
            public void Close()
            {
                if (page == null)
                    NewPage();
                SectionStarting(null);
                ClosePage();
                for (int i = 0; i < pages.Count; i++)
                    foreach (PageItem item in pages[i].Items)
                        if (item.Text != null)
                            item.Text = item.Text.Replace("{PageNumber}", (i + 1).ToString()).Replace("{PageCount}", pages.Count.ToString());
            }
        }
    }

    /// <summary>Paper size and margins of a report, in hundredths of an inch.</summary>
    public class PageSettings
    {
        public PageSettings()
        {
            PaperWidth = 850;
            PaperHeight = 1100;
            Margins = new Margins(100, 100, 100, 100);
        }

        public float PaperWidth { get; set; }
        public float PaperHeight { get; set; }
        public Margins Margins { get; set; }
    }
}

namespace DataDynamics.ActiveReports.DataSources
{
    // The reports import this namespace without taking anything from it.
    internal static class DataSourcesNamespace
    {
    }
}
