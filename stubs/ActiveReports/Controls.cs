// Stand-in for the report engine's controls (not the commercial library): Label, TextBox, Picture,
// Line and SubReport as a layout declares them, with the values the report code gives them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
    public abstract class ReportControl
    {
        internal const float LineHeight = 17;

        protected ReportControl()
        {
            Visible = true;
        }

        internal string Name { get; private set; }
        public bool Visible { get; set; }
        internal float Left, Top, Width, Height, FontSize;
        internal bool Bold;

        internal static ReportControl Create(XmlElement element)
        {
            ReportControl control;
            switch (element.Name)
            {
                case "Label": control = new Label(); break;
                case "TextBox": control = new TextBox(); break;
                case "Picture": control = new Picture(); break;
                case "Line": control = new Line(); break;
                case "SubReport": control = new SubReport(); break;
                default: throw new XmlException("Control desconocido: " + element.Name);
            }
            control.Name = element.GetAttribute("Name");
            control.Left = Number(element, "X", 0);
            control.Top = Number(element, "Y", 0);
            control.Width = Number(element, "W", 100);
            control.Height = Number(element, "H", control is Line ? 0 : LineHeight);
            control.FontSize = Number(element, "Size", 8);
            control.Bold = element.GetAttribute("Bold") == "true";
            TextControl text = control as TextControl;
            if (text != null)
                text.Text = element.GetAttribute("Text");
            return control;
        }

        internal static float Number(XmlElement element, string attribute, float defaultValue)
        {
            string value = element.GetAttribute(attribute);
            return value.Length == 0 ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>What the control shows now, or null when it shows nothing.</summary>
        internal abstract PageItem Snapshot();

        internal PageItem NewItem()
        {
            return new PageItem { X = Left, Y = Top, Width = Width, Height = Height, FontSize = FontSize, Bold = Bold };
        }
    }

    public abstract class TextControl : ReportControl
    {
        public string Text { get; set; }

        internal override PageItem Snapshot()
        {
            if (!Visible)
                return null;
            PageItem item = NewItem();
            item.Text = Text ?? string.Empty;
            int lines = item.Text.Split('\n').Length;
            item.Height = Math.Max(Height, lines * LineHeight);
            return item;
        }
    }

    public class Label : TextControl
    {
        public Color BackColor { get; set; }

        internal override PageItem Snapshot()
        {
            PageItem item = base.Snapshot();
            if (item != null)
                item.Fill = BackColor;
            return item;
        }
    }

    public class TextBox : TextControl { }

    public class Picture : ReportControl
    {
        public Image Image { get; set; }

        public SizeF Size
        {
            get { return new SizeF(Width, Height); }
            set { Width = value.Width; Height = value.Height; }
        }

        internal override PageItem Snapshot()
        {
            if (!Visible || Image == null)
                return null;
            PageItem item = NewItem();
            item.Image = Image;
            return item;
        }
    }

    public class Line : ReportControl
    {
        internal override PageItem Snapshot()
        {
            if (!Visible)
                return null;
            PageItem item = NewItem();
            item.IsLine = true;
            return item;
        }
    }

    public class SubReport : ReportControl
    {
        public ActiveReport Report { get; set; }

        /// <summary>
        /// This stub puts nothing of a subreport on the page; in ActiveReports the control renders
        /// the report it holds.
        /// </summary>
        internal override PageItem Snapshot()
        {
            return null;
        }
    }

    public class ReportControlCollection : List<ReportControl> { }
}
