// Stand-in for the report engine's sections (not the commercial library): a section holds the
// controls of its layout, raises Format and turns what its controls hold at that moment into
// bands of page items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
    public abstract class Section
    {
        private readonly ReportControlCollection controls = new ReportControlCollection();
        private ActiveReport report;
        private float height;

        public event EventHandler Format;

        public string Name { get; private set; }

        public ReportControlCollection Controls { get { return controls; } }

        public Color BackColor { get; set; }

        internal static Section Create(ActiveReport report, XmlElement element)
        {
            Section section;
            switch (element.Name)
            {
                case "ReportHeader": section = new ReportHeader(); break;
                case "PageHeader": section = new PageHeader(); break;
                case "GroupHeader": section = new GroupHeader(); break;
                case "Detail": section = new Detail(); break;
                case "GroupFooter": section = new GroupFooter(); break;
                case "PageFooter": section = new PageFooter(); break;
                case "ReportFooter": section = new ReportFooter(); break;
                default: throw new XmlException("Sección desconocida: " + element.Name);
            }
            section.report = report;
            section.Name = element.HasAttribute("Name") ? element.GetAttribute("Name") : element.Name;
            section.height = ReportControl.Number(element, "Height", 0);
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child != null)
                    section.controls.Add(ReportControl.Create(child));
            }
            return section;
        }

        /// <summary>Height of the section in the layout: its own or that of its lowest control.</summary>
        internal float LayoutHeight
        {
            get
            {
                float result = height;
                foreach (ReportControl control in controls)
                    result = Math.Max(result, control.Top + control.Height);
                return result;
            }
        }

        /// <summary>
        /// Raises Format and returns the section as it stands then; a subreport control runs its
        /// report after the Format and its bands take its place in the section.
        /// </summary>
        internal List<Band> Render()
        {
            if (Format != null)
                Format(this, EventArgs.Empty);

            List<Band> bands = new List<Band>();
            SubReport subReport = null;
            foreach (ReportControl control in controls)
                if (control is SubReport && ((SubReport)control).Report != null)
                {
                    subReport = (SubReport)control;
                    break;
                }

            if (subReport == null)
            {
                bands.Add(Snapshot(0, float.MaxValue, LayoutHeight));
                return bands;
            }

            bands.Add(Snapshot(0, subReport.Top, subReport.Top));
            foreach (Band band in subReport.Report.RunAsSubReport())
                bands.Add(band.MovedRight(subReport.Left));
            float below = subReport.Top + subReport.Height;
            bands.Add(Snapshot(below, float.MaxValue, Math.Max(0, LayoutHeight - below)));
            return bands;
        }

        /// <summary>The controls whose top lies in [from, to), moved up by from.</summary>
        private Band Snapshot(float from, float to, float bandHeight)
        {
            Band band = new Band();
            if (BackColor != Color.Empty && BackColor.A != 0 && bandHeight > 0)
                band.Items.Add(new PageItem { Y = 0, Height = bandHeight, Width = -1, Fill = BackColor });
            foreach (ReportControl control in controls)
            {
                if (control.Top < from || control.Top >= to || control is SubReport)
                    continue;
                PageItem item = control.Snapshot();
                if (item == null)
                    continue;
                item.Y -= from;
                band.Items.Add(item);
                bandHeight = Math.Max(bandHeight, item.Y + item.Height);
            }
            band.Height = bandHeight;
            return band;
        }
    }

    public class ReportHeader : Section { }
    public class PageHeader : Section { }
    public class GroupHeader : Section { }
    public class Detail : Section { }
    public class GroupFooter : Section { }
    public class PageFooter : Section { }
    public class ReportFooter : Section { }

    public class SectionCollection : List<Section>
    {
        public Section this[string name]
        {
            get { return Find(s => s.Name == name); }
        }
    }

    /// <summary>What a section printed once: page items relative to its top.</summary>
    internal class Band
    {
        public readonly List<PageItem> Items = new List<PageItem>();
        public float Height;

        public Band MovedRight(float x)
        {
            Band band = new Band { Height = Height };
            foreach (PageItem item in Items)
                band.Items.Add(item.MovedBy(x, 0, -1));
            return band;
        }
    }
}
