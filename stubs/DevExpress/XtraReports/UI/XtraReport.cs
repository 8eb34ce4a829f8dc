// Stand-in for DevExpress XtraReports: the report, loaded from a layout file and exported to PDF.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// A report: its bands (see Bands.cs) over the rows of DataSource, laid out on pages of
    /// PageWidth x PageHeight less the margins (hundredths of an inch). The layout file format is
    /// described in LayoutReader.cs, the printing in PdfExporter.cs.
    /// </summary>
    public class XtraReport : XtraReportBase
    {
        internal static readonly Font DefaultFont = new Font("宋体", 9f);

        internal float PageWidth;
        internal float PageHeight;
        internal float MarginLeft;
        internal float MarginRight;
        internal float MarginTop;
        internal float MarginBottom;
        internal readonly List<Parameter> Parameters = new List<Parameter>();

        public XtraReport()
        {
            Watermark = new Watermark();
            SetPage();
        }

        public Watermark Watermark { get; private set; }

        /// <summary>Replaces the report's bands and settings with those of the layout file (a path written with
        /// Windows separators, as the report code writes some, read as well).</summary>
        public void LoadLayout(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName.Replace('\\', Path.DirectorySeparatorChar)))
                LoadLayout(stream);
        }

        /// <summary>Like LoadLayout(string); the stream is left open.</summary>
        public void LoadLayout(Stream stream)
        {
            Children.Clear();
            Parameters.Clear();
            Watermark.Image = null;
            DataMember = null;
            Font = null;
            SetPage();
            new LayoutReader(this).Read(stream);
        }

        public void ExportToPdf(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                ExportToPdf(stream);
        }

        /// <summary>Writes the PDF to the stream and leaves it open.</summary>
        public void ExportToPdf(Stream stream)
        {
            new PdfExporter(this).Export(stream);
        }

        /// <summary>A4 with half-inch margins.</summary>
        private void SetPage()
        {
            PageWidth = 827;
            PageHeight = 1169;
            MarginLeft = MarginRight = MarginTop = MarginBottom = 50;
        }
    }
}
