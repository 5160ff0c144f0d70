// Stand-in for the report engine's exports (not the commercial library): each writes the pages of
// an already generated Document in the plainest form of its format: PDF 1.4 with the standard
// Helvetica fonts, RTF text rows with the pictures, and an Excel 2003 XML workbook of text rows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using DataDynamics.ActiveReports.Document;
using ReportDocument = DataDynamics.ActiveReports.Document.Document;

namespace DataDynamics.ActiveReports.Export.Pdf
{
    public class PdfExport
    {
        private static readonly Encoding Latin = Encoding.GetEncoding(1252);

        public void Export(ReportDocument document, string filePath)
        {
            // Objects: 1 catalog, 2 page tree, 3 and 4 fonts, then per page its content and its
            // pictures, then the page itself.
            List<byte[]> objects = new List<byte[]>();
            objects.Add(null);
            objects.Add(null);
            objects.Add(Latin.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
            objects.Add(Latin.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>"));
            float width = document.PaperWidth * 0.72f, height = document.PaperHeight * 0.72f;
            List<int> pageIds = new List<int>();
            foreach (Page page in document.Pages)
            {
                StringBuilder content = new StringBuilder();
                StringBuilder xobjects = new StringBuilder();
                foreach (PageItem item in page.Items)
                {
                    float x = item.X * 0.72f, w = item.Width * 0.72f, h = item.Height * 0.72f;
                    float top = height - item.Y * 0.72f;
                    if (item.Fill != Color.Empty && item.Fill.A != 0)
                        content.AppendFormat("{0} {1} {2} rg {3} {4} {5} {6} re f 0 g\n", N(item.Fill.R / 255f), N(item.Fill.G / 255f), N(item.Fill.B / 255f), N(x), N(top - h), N(w), N(h));
                    if (item.IsLine)
                        content.AppendFormat("{0} {1} m {2} {3} l S\n", N(x), N(top), N(x + w), N(top - h));
                    if (item.Image != null)
                    {
                        RectangleF box = item.Fit();
                        objects.Add(Jpeg(item.Image));
                        xobjects.AppendFormat("/Im{0} {0} 0 R ", objects.Count);
                        content.AppendFormat("q {0} 0 0 {1} {2} {3} cm /Im{4} Do Q\n", N(box.Width * 0.72f), N(box.Height * 0.72f), N(x), N(height - (box.Y + box.Height) * 0.72f), objects.Count);
                    }
                    if (!string.IsNullOrEmpty(item.Text))
                    {
                        float size = item.FontSize;
                        string[] lines = item.Text.Replace("\r", "").Split('\n');
                        for (int i = 0; i < lines.Length; i++)
                            content.AppendFormat("BT /{0} {1} Tf {2} {3} Td ({4}) Tj ET\n", item.Bold ? "F2" : "F1", N(size), N(x), N(top - size - i * size * 1.5f), Escape(lines[i]));
                    }
                }
                byte[] stream = Latin.GetBytes(content.ToString());
                objects.Add(Stream("<< /Length " + stream.Length + " >>", stream));
                int contentId = objects.Count;
                objects.Add(Latin.GetBytes(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Contents {2} 0 R /Resources << /Font << /F1 3 0 R /F2 4 0 R >> /XObject << {3}>> >> >>",
                    N(width), N(height), contentId, xobjects)));
                pageIds.Add(objects.Count);
            }
            objects[0] = Latin.GetBytes("<< /Type /Catalog /Pages 2 0 R >>");
            objects[1] = Latin.GetBytes("<< /Type /Pages /Kids [" + string.Join(" ", pageIds.ConvertAll(id => id + " 0 R").ToArray()) + "] /Count " + pageIds.Count + " >>");

            using (FileStream file = File.Create(filePath))
            {
                List<long> offsets = new List<long>();
                Write(file, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(file.Position);
                    Write(file, (i + 1) + " 0 obj\n");
                    file.Write(objects[i], 0, objects[i].Length);
                    Write(file, "\nendobj\n");
                }
                long xref = file.Position;
                Write(file, "xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    Write(file, offset.ToString("0000000000") + " 00000 n \n");
                Write(file, "trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }

        private static byte[] Jpeg(Image image)
        {
            using (MemoryStream memory = new MemoryStream())
            using (Bitmap bitmap = new Bitmap(image.Width, image.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                bitmap.Save(memory, ImageFormat.Jpeg);
                return Stream(string.Format("<< /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {2} >>",
                    image.Width, image.Height, memory.Length), memory.ToArray());
            }
        }

        private static byte[] Stream(string dictionary, byte[] data)
        {
            MemoryStream memory = new MemoryStream();
            Write(memory, dictionary + "\nstream\n");
            memory.Write(data, 0, data.Length);
            Write(memory, "\nendstream");
            return memory.ToArray();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Latin.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static string N(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}

namespace DataDynamics.ActiveReports.Export.Rtf
{
    public class RtfExport
    {
        public void Export(ReportDocument document, string filePath)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs18" + "\n");
            for (int i = 0; i < document.Pages.Count; i++)
            {
                if (i > 0)
                    rtf.Append(@"\page" + "\n");
                foreach (PageItem item in document.Pages[i].Items)
                    if (item.Image != null)
                        rtf.Append(Picture(item));
                foreach (List<PageItem> row in document.TextRows(document.Pages[i]))
                {
                    List<string> cells = row.ConvertAll(item => Escape(item.Text));
                    rtf.Append(string.Join(@"\tab ", cells.ToArray())).Append(@"\par" + "\n");
                }
            }
            rtf.Append("}");
            File.WriteAllText(filePath, rtf.ToString(), Encoding.ASCII);
        }

        private static string Picture(PageItem item)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                item.Image.Save(memory, ImageFormat.Png);
                RectangleF box = item.Fit();
                // Goal sizes are in twips: 14.4 a hundredth of an inch.
                return string.Format(@"{{\pict\pngblip\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} {4}}}\par" + "\n",
                    item.Image.Width, item.Image.Height, (int)(box.Width * 14.4f), (int)(box.Height * 14.4f),
                    BitConverter.ToString(memory.ToArray()).Replace("-", ""));
            }
        }

        private static string Escape(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in text.Replace("\r", ""))
            {
                if (c == '\\' || c == '{' || c == '}')
                    result.Append('\\').Append(c);
                else if (c == '\n')
                    result.Append(@"\line ");
                else if (c > 127)
                    result.Append(@"\u").Append((int)c).Append('?');
                else
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}

namespace DataDynamics.ActiveReports.Export.Xls
{
    public class XlsExport
    {
        /// <summary>When set, a cell spans the empty columns up to the next cell of its row.</summary>
        public bool UseCellMerging { get; set; }

        public void Export(ReportDocument document, string filePath)
        {
            // The columns are the distinct left edges of the texts over all pages.
            List<List<PageItem>> rows = new List<List<PageItem>>();
            List<float> columns = new List<float>();
            foreach (Page page in document.Pages)
                foreach (List<PageItem> row in document.TextRows(page))
                {
                    rows.Add(row);
                    foreach (PageItem item in row)
                        if (!columns.Contains((float)Math.Round(item.X)))
                            columns.Add((float)Math.Round(item.X));
                }
            columns.Sort();

            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // This stub writes the workbook as SpreadsheetML text, unlike the library's XlsExport,
            // which writes a binary Excel file.
            using (XmlWriter xml = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true }))
            {
                xml.WriteStartDocument();
                xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xml.WriteStartElement("Workbook", ss);
                xml.WriteAttributeString("xmlns", "ss", null, ss);
                xml.WriteStartElement("Worksheet", ss);
                xml.WriteAttributeString("Name", ss, "Informe");
                xml.WriteStartElement("Table", ss);
                foreach (List<PageItem> row in rows)
                {
                    xml.WriteStartElement("Row", ss);
                    int last = -1;
                    for (int i = 0; i < row.Count; i++)
                    {
                        // Texts starting at the same place go to the following columns.
                        int column = last = Math.Max(columns.IndexOf((float)Math.Round(row[i].X)), last + 1);
                        int next = i + 1 < row.Count ? columns.IndexOf((float)Math.Round(row[i + 1].X)) : column + 1;
                        xml.WriteStartElement("Cell", ss);
                        xml.WriteAttributeString("Index", ss, (column + 1).ToString());
                        if (UseCellMerging && next - column > 1)
                            xml.WriteAttributeString("MergeAcross", ss, (next - column - 1).ToString());
                        xml.WriteStartElement("Data", ss);
                        xml.WriteAttributeString("Type", ss, "String");
                        xml.WriteString(row[i].Text.Replace("\r", ""));
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndDocument();
            }
        }
    }
}
