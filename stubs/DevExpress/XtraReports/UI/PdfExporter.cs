// Stand-in for DevExpress XtraReports: lays a report out on pages and writes it as a PDF through iTextSharp, with a CJK font.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Barcode;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DrawingImage = System.Drawing.Image;
using PdfImage = iTextSharp.text.Image;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Prints a report. Each page has the page header at the top and the page footer at the bottom;
    /// between them go the report header, then for every data row the group headers whose group
    /// changed and the detail band, then each detail report, then the report footer. A band that
    /// does not fit the rest of the page goes to a new page. Bound properties are set on the
    /// controls and BeforePrint is raised on each shown control before it is laid out. A label
    /// that wraps grows downwards to hold its text (and with it its table row), moving down what
    /// lies below it in the band. All text is printed in one CJK font, found through the setting
    /// REPORT_CJK_FONT (a .ttf file, or a .ttc file followed by ",index") or else as WenQuanYi Zen
    /// Hei (Debian's fonts-wqy-zenhei) or SimSun in the usual font folders.
    /// </summary>
    internal sealed class PdfExporter
    {
        private const float Point = 0.72f;
        private const float Padding = 2f;
        private const float CheckBoxSize = 13f;
        private static readonly Lazy<string> FontFile = new Lazy<string>(FindFont);

        private readonly XtraReport report;
        private readonly ReportData data;
        private readonly Dictionary<object, Picture> pictures = new Dictionary<object, Picture>();
        private Document document;
        private PdfWriter writer;
        private PdfContentByte cb;
        private BaseFont font;
        private bool pageOpen;
        private bool bodyOnPage;
        private float y;
        private float bottom;
        private DataRow lastRow;

        internal PdfExporter(XtraReport report)
        {
            this.report = report;
            data = new ReportData(report.DataSource, report.Parameters);
        }

        private float ContentHeight
        {
            get { return report.PageHeight - report.MarginTop - report.MarginBottom; }
        }

        internal void Export(Stream stream)
        {
            // All text goes out in this one embedded CJK font, at each control's own point size,
            // whatever font family the control names; XtraReports prints each control in its own
            // font.
            font = BaseFont.CreateFont(FontFile.Value, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            document = new Document(new Rectangle(report.PageWidth * Point, report.PageHeight * Point), 0, 0, 0, 0);
            writer = PdfWriter.GetInstance(document, stream);
            writer.CloseStream = false;
            document.Open();
            cb = writer.DirectContent;
            DataTable table = data.Table(report.DataMember);
            StartPage(table != null ? ReportData.Rows(table).FirstOrDefault() : null);
            Print(report, data);
            EndPage();
            document.Close();
        }

        private void Print(XtraReportBase part, ReportData source)
        {
            if (!part.Visible)
                return;
            DataTable table = source.Table(part.DataMember);
            List<DataRow> rows = table != null ? ReportData.Rows(table) : new List<DataRow> { null };
            List<GroupHeaderBand> groups = part.Bands.OfType<GroupHeaderBand>().ToList();
            rows = Sort(rows, groups, source);
            PrintBand(part.BandOf<ReportHeaderBand>(), rows.FirstOrDefault(), source);
            string[] previous = null;
            foreach (DataRow row in rows)
            {
                string[] keys = groups
                    .Select(g => string.Join("\u0001", g.GroupFields.Select(f => Convert.ToString(source.Value(f.FieldName, row)))))
                    .ToArray();
                int changed = 0;
                while (previous != null && changed < keys.Length && keys[changed] == previous[changed])
                    changed++;
                for (int i = changed; i < groups.Count; i++)
                    PrintBand(groups[i], row, source);
                PrintBand(part.BandOf<DetailBand>(), row, source);
                previous = keys;
            }
            foreach (DetailReportBand detail in part.Bands.OfType<DetailReportBand>())
                Print(detail, detail.DataSource != null ? new ReportData(detail.DataSource, report.Parameters) : source);
            PrintBand(part.BandOf<ReportFooterBand>(), rows.LastOrDefault(), source);
        }

        /// <summary>Rows in the order of the group fields, outer groups first (a stable sort).</summary>
        private static List<DataRow> Sort(List<DataRow> rows, List<GroupHeaderBand> groups, ReportData source)
        {
            IComparer<object> comparer = Comparer<object>.Create(CompareValues);
            IOrderedEnumerable<DataRow> sorted = null;
            foreach (GroupField field in groups.SelectMany(g => g.GroupFields))
            {
                if (field.SortOrder == XRColumnSortOrder.None)
                    continue;
                Func<DataRow, object> key = r => source.Value(field.FieldName, r);
                bool ascending = field.SortOrder == XRColumnSortOrder.Ascending;
                if (sorted == null)
                    sorted = ascending ? rows.OrderBy(key, comparer) : rows.OrderByDescending(key, comparer);
                else
                    sorted = ascending ? sorted.ThenBy(key, comparer) : sorted.ThenByDescending(key, comparer);
            }
            return sorted != null ? sorted.ToList() : rows;
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
        }

        private void PrintBand(Band band, DataRow row, ReportData source)
        {
            if (band == null || !band.Visible || band.HeightF <= 0 || !band.RaiseBeforePrint())
                return;
            List<Placed> placed = new List<Placed>();
            float height = Arrange(band, row, source, placed);
            if (bodyOnPage && (band.PageBreakBefore || y + height > bottom))
                StartPage(row);
            Draw(placed, y);
            y += height;
            bodyOnPage = true;
            lastRow = row;
        }

        private void StartPage(DataRow row)
        {
            if (pageOpen)
            {
                EndPage();
                document.NewPage();
            }
            pageOpen = true;
            writer.PageEmpty = false;
            DrawWatermark();
            y = 0;
            bodyOnPage = false;
            PageFooterBand footer = report.BandOf<PageFooterBand>();
            bottom = ContentHeight - (footer != null && footer.Visible ? footer.HeightF : 0);
            PageHeaderBand header = report.BandOf<PageHeaderBand>();
            if (header != null && header.Visible && header.HeightF > 0 && header.RaiseBeforePrint())
            {
                List<Placed> placed = new List<Placed>();
                y = Arrange(header, row, data, placed);
                Draw(placed, 0);
            }
        }

        private void EndPage()
        {
            PageFooterBand footer = report.BandOf<PageFooterBand>();
            if (footer == null || !footer.Visible || footer.HeightF <= 0 || !footer.RaiseBeforePrint())
                return;
            List<Placed> placed = new List<Placed>();
            float height = Arrange(footer, lastRow, data, placed);
            Draw(placed, ContentHeight - height);
        }

        /// <summary>Binds and places the shown controls of a band; returns the band's height.</summary>
        private float Arrange(Band band, DataRow row, ReportData source, List<Placed> placed)
        {
            float height = band.HeightF;
            List<KeyValuePair<float, float>> above = new List<KeyValuePair<float, float>>();
            foreach (XRControl control in band.Children.OrderBy(c => c.TopF))
            {
                if (!Shown(control, row, source))
                    continue;
                float shift = above.Where(a => a.Key <= control.TopF + 0.01f).Select(a => a.Value).DefaultIfEmpty(0).Max();
                float top = control.TopF + shift;
                float needed;
                if (control is XRTable)
                {
                    needed = ArrangeTable((XRTable)control, row, source, top, placed);
                }
                else
                {
                    // A label here always grows to fit its text, whatever its CanGrow setting, and
                    // never shrinks; in XtraReports a label grows only when CanGrow is true, and
                    // shrinks when CanShrink is true.
                    needed = control is XRLabel ? Math.Max(control.HeightF, TextHeight(control, control.WidthF)) : control.HeightF;
                    placed.Add(new Placed(control, control.LeftF, top, control.WidthF, needed));
                }
                above.Add(new KeyValuePair<float, float>(control.TopF + control.HeightF, shift + Math.Max(0, needed - control.HeightF)));
                height = Math.Max(height, top + needed);
            }
            return height;
        }

        private float ArrangeTable(XRTable table, DataRow row, ReportData source, float top, List<Placed> placed)
        {
            float rowTop = top;
            foreach (XRTableRow tableRow in table.Children.OfType<XRTableRow>())
            {
                if (!Shown(tableRow, row, source))
                    continue;
                List<XRControl> cells = tableRow.Children.Where(c => Shown(c, row, source)).ToList();
                float rowHeight = cells.Select(c => TextHeight(c, c.WidthF)).DefaultIfEmpty(0).Max();
                rowHeight = Math.Max(rowHeight, tableRow.HeightF);
                float left = table.LeftF;
                foreach (XRControl cell in cells)
                {
                    placed.Add(new Placed(cell, left, rowTop, cell.WidthF, rowHeight));
                    left += cell.WidthF;
                }
                rowTop += rowHeight;
            }
            return rowTop - top;
        }

        /// <summary>Sets the bound properties, raises BeforePrint and tells whether to print the control.</summary>
        private static bool Shown(XRControl control, DataRow row, ReportData source)
        {
            foreach (XRBinding binding in control.DataBindings)
            {
                object value = source.Value(binding.DataMember, row);
                string text = value == null ? ""
                    : string.IsNullOrEmpty(binding.FormatString) ? Convert.ToString(value)
                    : string.Format(binding.FormatString, value);
                switch (binding.PropertyName)
                {
                    case "Text": control.Text = text; break;
                    case "NavigateUrl": control.NavigateUrl = text; break;
                    case "ImageUrl": ((XRPictureBox)control).ImageUrl = text; break;
                    case "Checked":
                        ((XRCheckBox)control).Checked = value is bool ? (bool)value : text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
                        break;
                    case "Image":
                        byte[] bytes = value as byte[];
                        ((XRPictureBox)control).Image = bytes != null && bytes.Length > 0 ? DrawingImage.FromStream(new MemoryStream(bytes)) : value as DrawingImage;
                        break;
                }
            }
            return control.Visible && control.RaiseBeforePrint() && control.Visible;
        }

        private void Draw(List<Placed> placed, float top)
        {
            foreach (Placed p in placed)
            {
                float y0 = top + p.Y;
                XRControl control = p.Control;
                if (control is XRPictureBox)
                    DrawPicture((XRPictureBox)control, p.X, y0, p.Width, p.Height);
                else if (control is XRBarCode)
                    BarCodePainter.Draw(cb, ((XRBarCode)control).Symbology, control.Text, X(p.X), Y(y0 + p.Height), p.Width * Point, p.Height * Point);
                else if (control is XRCheckBox)
                    DrawCheckBox((XRCheckBox)control, p.X, y0, p.Width, p.Height);
                else if (control is XRLine)
                    DrawLine(control, p.X, y0, p.Width, p.Height);
                else
                    DrawText(control, p.X, y0, p.Width, p.Height);
                DrawBorders(control, p.X, y0, p.Width, p.Height);
                if (!string.IsNullOrEmpty(control.NavigateUrl))
                    cb.SetAction(new PdfAction(control.NavigateUrl), X(p.X), Y(y0 + p.Height), X(p.X + p.Width), Y(y0));
            }
        }

        private float X(float x)
        {
            return (report.MarginLeft + x) * Point;
        }

        private float Y(float y)
        {
            return (report.PageHeight - report.MarginTop - y) * Point;
        }

        private Phrase Phrase(XRControl control, string text)
        {
            System.Drawing.Font source = control.Font;
            System.Drawing.Color color = control.ForeColor;
            BaseColor pdfColor = new BaseColor(color.R, color.G, color.B);
            int style = (source.Underline ? Font.UNDERLINE : 0) | (source.Strikeout ? Font.STRIKETHRU : 0);
            Chunk chunk = new Chunk(text, new Font(font, source.SizeInPoints, style, pdfColor));
            // Bold is imitated by filling and stroking the glyphs with a stroke one thirtieth of
            // the point size, and italic by skewing them 12 degrees; XtraReports draws these with
            // the bold and italic styles of the control's font.
            if (source.Bold)
                chunk.SetTextRenderMode(PdfContentByte.TEXT_RENDER_MODE_FILL_STROKE, source.SizeInPoints / 30f, pdfColor);
            if (source.Italic)
                chunk.SetSkew(0, 12);
            return new Phrase(chunk);
        }

        private static float Leading(XRControl control)
        {
            return control.Font.SizeInPoints * 1.2f;
        }

        private static bool Wraps(XRControl control)
        {
            XRLabel label = control as XRLabel;
            return label != null && label.WordWrap;
        }

        private static string TextOf(XRControl control)
        {
            return string.IsNullOrEmpty(control.Text) ? null : control.Text.Replace("\r\n", "\n");
        }

        /// <summary>The height the control's text takes at the given width, padding included.</summary>
        private float TextHeight(XRControl control, float width)
        {
            string text = TextOf(control);
            if (text == null)
                return 0;
            float leading = Leading(control);
            float textHeight = text.Split('\n').Length * leading;
            if (Wraps(control))
            {
                const float Top = 100000f;
                ColumnText column = new ColumnText(cb);
                column.SetSimpleColumn(Phrase(control, text), 0, 0, Math.Max(1, (width - 2 * Padding) * Point), Top, leading, Element.ALIGN_LEFT);
                column.Go(true);
                textHeight = Top - column.YLine;
            }
            return (textHeight + control.Font.SizeInPoints * 0.3f) / Point + 2 * Padding;
        }

        private void DrawText(XRControl control, float x, float y0, float width, float height)
        {
            string text = TextOf(control);
            if (text == null)
                return;
            int alignment = (int)control.TextAlignment;
            int horizontal = alignment % 3 == 0 ? Element.ALIGN_LEFT : alignment % 3 == 1 ? Element.ALIGN_CENTER : Element.ALIGN_RIGHT;
            float free = height - TextHeight(control, width);
            float offset = alignment / 3 == 0 ? 0 : alignment / 3 == 1 ? free / 2 : free;
            float left = X(x + Padding);
            float right = X(x + width - Padding);
            float top = Y(y0 + Padding + Math.Max(0, offset));
            float leading = Leading(control);
            cb.SaveState();
            cb.Rectangle(X(x), Y(y0 + height), width * Point, height * Point);
            cb.Clip();
            cb.NewPath();
            if (Wraps(control))
            {
                ColumnText column = new ColumnText(cb);
                column.SetSimpleColumn(Phrase(control, text), left, Y(y0 + height) - leading, right, top, leading, horizontal);
                column.Go();
            }
            else
            {
                float anchor = horizontal == Element.ALIGN_LEFT ? left : horizontal == Element.ALIGN_CENTER ? (left + right) / 2 : right;
                string[] lines = text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                    ColumnText.ShowTextAligned(cb, horizontal, Phrase(control, lines[i]), anchor, top - leading * (i + 1), 0);
            }
            cb.RestoreState();
        }

        private void DrawBorders(XRControl control, float x, float y0, float width, float height)
        {
            BorderSide sides = control.Borders;
            if (sides == BorderSide.None || control is XRLine)
                return;
            float left = X(x), right = X(x + width), top = Y(y0), low = Y(y0 + height);
            cb.SaveState();
            cb.SetLineWidth(control.BorderWidth);
            cb.SetColorStroke(BaseColor.Black);
            if ((sides & BorderSide.Left) != 0)
                Segment(left, low, left, top);
            if ((sides & BorderSide.Top) != 0)
                Segment(left, top, right, top);
            if ((sides & BorderSide.Right) != 0)
                Segment(right, low, right, top);
            if ((sides & BorderSide.Bottom) != 0)
                Segment(left, low, right, low);
            cb.Stroke();
            cb.RestoreState();
        }

        private void Segment(float x1, float y1, float x2, float y2)
        {
            cb.MoveTo(x1, y1);
            cb.LineTo(x2, y2);
        }

        private void DrawLine(XRControl line, float x, float y0, float width, float height)
        {
            System.Drawing.Color color = line.ForeColor;
            cb.SaveState();
            cb.SetLineWidth(line.BorderWidth);
            cb.SetColorStroke(new BaseColor(color.R, color.G, color.B));
            if (width >= height)
                Segment(X(x), Y(y0 + height / 2), X(x + width), Y(y0 + height / 2));
            else
                Segment(X(x + width / 2), Y(y0), X(x + width / 2), Y(y0 + height));
            cb.Stroke();
            cb.RestoreState();
        }

        private void DrawCheckBox(XRCheckBox box, float x, float y0, float width, float height)
        {
            float size = Math.Min(CheckBoxSize, Math.Min(width, height));
            float top = y0 + (height - size) / 2;
            cb.SaveState();
            cb.SetLineWidth(0.75f);
            cb.Rectangle(X(x), Y(top + size), size * Point, size * Point);
            if (box.Checked)
            {
                cb.MoveTo(X(x + size * 0.2f), Y(top + size * 0.5f));
                cb.LineTo(X(x + size * 0.42f), Y(top + size * 0.78f));
                cb.LineTo(X(x + size * 0.82f), Y(top + size * 0.22f));
            }
            cb.Stroke();
            cb.RestoreState();
            DrawText(box, x + size, y0, width - size, height);
        }

        private void DrawPicture(XRPictureBox box, float x, float y0, float width, float height)
        {
            Picture picture = box.Image != null ? PictureOf(box.Image) : PictureAt(box.ImageUrl);
            if (picture == null)
                return;
            float w = picture.Width, h = picture.Height;
            if (box.Sizing == ImageSizeMode.StretchImage)
            {
                w = width;
                h = height;
            }
            else if (box.Sizing == ImageSizeMode.ZoomImage)
            {
                float scale = Math.Min(width / w, height / h);
                w *= scale;
                h *= scale;
                x += (width - w) / 2;
                y0 += (height - h) / 2;
            }
            cb.SaveState();
            cb.Rectangle(X(x), Y(y0 + Math.Min(h, height)), Math.Min(w, width) * Point, Math.Min(h, height) * Point);
            cb.Clip();
            cb.NewPath();
            cb.AddImage(picture.Image, w * Point, 0, 0, h * Point, X(x), Y(y0 + h));
            cb.RestoreState();
        }

        private void DrawWatermark()
        {
            // Only an image watermark is drawn here, scaled to fit the area inside the margins and
            // centred; XtraReports also prints a watermark's text.
            if (report.Watermark.Image == null)
                return;
            Picture picture = PictureOf(report.Watermark.Image);
            float width = report.PageWidth - report.MarginLeft - report.MarginRight;
            float scale = Math.Min(width / picture.Width, ContentHeight / picture.Height);
            float w = picture.Width * scale, h = picture.Height * scale;
            float x = (width - w) / 2, y0 = (ContentHeight - h) / 2;
            writer.DirectContentUnder.AddImage(picture.Image, w * Point, 0, 0, h * Point, X(x), Y(y0 + h));
        }

        /// <summary>The picture at a file path (relative to the application folder) or an http(s) address; null when it can't be had.</summary>
        private Picture PictureAt(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            Picture picture;
            if (pictures.TryGetValue(url, out picture))
                return picture;
            byte[] bytes = null;
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                try
                {
                    using (WebClient client = new WebClient())
                        bytes = client.DownloadData(uri);
                }
                catch (WebException)
                {
                }
            }
            else
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url);
                if (File.Exists(path))
                    bytes = File.ReadAllBytes(path);
            }
            picture = bytes != null ? PictureOf(DrawingImage.FromStream(new MemoryStream(bytes))) : null;
            pictures[url] = picture;
            return picture;
        }

        private Picture PictureOf(DrawingImage image)
        {
            Picture picture;
            if (!pictures.TryGetValue(image, out picture))
            {
                MemoryStream png = new MemoryStream();
                image.Save(png, ImageFormat.Png);
                float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96;
                float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96;
                picture = new Picture(PdfImage.GetInstance(png.ToArray()), image.Width * 100f / dpiX, image.Height * 100f / dpiY);
                pictures[image] = picture;
            }
            return picture;
        }

        private static string FindFont()
        {
            string setting = Environment.GetEnvironmentVariable("REPORT_CJK_FONT");
            if (!string.IsNullOrEmpty(setting))
                return setting.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase) ? setting + ",0" : setting;
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string[] folders =
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(home, ".fonts"),
                Path.Combine(home, ".local", "share", "fonts")
            };
            foreach (string name in new[] { "wqy-zenhei.ttc", "simsun.ttc" })
            {
                foreach (string folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
                {
                    string found = Directory.EnumerateFiles(folder, name, SearchOption.AllDirectories).FirstOrDefault();
                    if (found != null)
                        return found + ",0";
                }
            }
            throw new FileNotFoundException("No CJK font for the PDF export: install fonts-wqy-zenhei, or set REPORT_CJK_FONT to a .ttf file or to a .ttc file followed by \",index\".");
        }

        private sealed class Placed
        {
            internal readonly XRControl Control;
            internal readonly float X;
            internal readonly float Y;
            internal readonly float Width;
            internal readonly float Height;

            internal Placed(XRControl control, float x, float y, float width, float height)
            {
                Control = control;
                X = x;
                Y = y;
                Width = width;
                Height = height;
            }
        }

        /// <summary>A picture ready for the PDF, with its own size in hundredths of an inch.</summary>
        private sealed class Picture
        {
            internal readonly PdfImage Image;
            internal readonly float Width;
            internal readonly float Height;

            internal Picture(PdfImage image, float width, float height)
            {
                Image = image;
                Width = width;
                Height = height;
            }
        }
    }
}
