/*
 * PDF export, merging and retrieval are exercised through the shared WebApplication fixture. Its
 * Requests object runs business-layer calls inside the ASP.NET domain, and its Folder is the
 * application root where inputs are written and outputs land. Each test prepares files there, such
 * as a layout or small PDFs from NewPdf, makes one call, and then checks the returned path, the
 * page count, or the text that the external pdftotext tool reads back.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Bravilia.Report.Biz.Report;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Report PDFs as the business layer makes them: from a layout and data, merged, or fetched
    /// from the PDF web service.
    /// </summary>
    public class ReportPdfTests : IClassFixture<WebApplication>
    {
        private readonly WebApplication app;

        public ReportPdfTests(WebApplication app)
        {
            this.app = app;
        }

        [Fact]
        public void ReportLayoutBoundToDataIsExportedIntoTheCustomersFolder()
        {
            string layout = Path.Combine(app.Folder, "rptTest.repx");
            // The root DataMember and each binding name the lis_ybxx table built below, so both
            // labels fill from its single row.
            File.WriteAllText(layout,
                "<XtraReport DataMember=\"lis_ybxx\"><DetailBand HeightF=\"40\">"
                + "<XRLabel Name=\"brxm\" WidthF=\"300\" HeightF=\"20\"><XRBinding PropertyName=\"Text\" DataMember=\"lis_ybxx.brxm\"/></XRLabel>"
                + "<XRLabel Name=\"cdrq\" TopF=\"20\" WidthF=\"300\" HeightF=\"20\"><XRBinding PropertyName=\"Text\" DataMember=\"lis_ybxx.cdrq\" FormatString=\"{0:yyyy-MM-dd}\"/></XRLabel>"
                + "</DetailBand></XtraReport>");
            DataSet data = new DataSet();
            DataTable ybxx = data.Tables.Add("lis_ybxx");
            ybxx.Columns.Add("brxm");
            ybxx.Columns.Add("cdrq", typeof(DateTime));
            ybxx.Rows.Add("张三", new DateTime(2024, 3, 5));

            string path = app.Requests.ExportReport(layout, data, "R1", "T90001");

            Assert.Equal(Path.Combine(app.Folder, "File", DateTime.Now.ToString("yyyyMMdd"), "T90001", "R1.pdf"), path);
            string text = PdfText(path);
            Assert.Contains("张三", text);
            // The FormatString {0:yyyy-MM-dd} turns 5 March 2024 into exactly this text.
            Assert.Contains("2024-03-05", text);
        }

        [Fact]
        public void MergedFileHoldsThePagesOfEveryFileInOrder()
        {
            string merged = Path.Combine(app.Folder, "merged.pdf");
            // The merged file builds up at this path, and each MergeFile call appends all pages of
            // the given file.
            PDFCeator merge = new PDFCeator(merged);

            merge.MergeFile(NewPdf("a.pdf", "A1", "A2"));
            merge.MergeFile(NewPdf("b.pdf", "B1", "B2", "B3"));

            PdfReader reader = new PdfReader(merged);
            // Two pages from a.pdf plus three from b.pdf give 5 in total.
            Assert.Equal(5, reader.NumberOfPages);
            // The reader is closed before pdftotext opens the same file.
            reader.Close();
            string text = PdfText(merged);
            // A2 ends the first file and B1 starts the second, so their order shows the files were
            // appended in call order.
            Assert.True(text.IndexOf("A2") < text.IndexOf("B1"));
        }

        [Fact]
        public void ReportFromThePdfServiceIsSavedUnderTheCustomerCode()
        {
            byte[] pdf = File.ReadAllBytes(NewPdf("remote.pdf", "R"));
            using (FakePdfService service = new FakePdfService("http://127.0.0.1:18931/PdfWebService/", pdf))
            {
                string path = app.Requests.GetBLTCTReportByWebService(42, "T90001234", "病理");

                Assert.Equal(pdf, File.ReadAllBytes(path));
                // The folder uses the first six characters of the bar code, so T90001234 gives
                // T90001.
                Assert.Equal(Path.Combine(app.Folder, "File", DateTime.Now.ToString("yyyyMMdd"), "T90001"), Path.GetDirectoryName(path));
                Assert.Equal("http://tempuri.org/GetBLTCTReport", service.SoapAction);
                // The SOAP body must carry the three arguments as elements in this order.
                Assert.Contains("<simpleid>42</simpleid><barCode>T90001234</barCode><reportType>病理</reportType>", service.Request);
            }
        }

        [Fact]
        public void PdfServiceOfABranchIsFoundByItsFullName()
        {
            // Each full branch name maps to its own path under the same local host.
            Assert.Equal("http://127.0.0.1:18931/nj/PDFService.asmx", app.Requests.PdfServiceUrl("南京艾迪康医学检验中心有限公司"));
            Assert.Equal("http://127.0.0.1:18931/sh/PDFService.asmx", app.Requests.PdfServiceUrl("上海锦测医学检验所有限公司"));
        }

        private string NewPdf(string name, params string[] pages)
        {
            string path = Path.Combine(app.Folder, name);
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                Document document = new Document();
                // The writer has to be bound to the document and stream before Open, or nothing is
                // written.
                PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (string page in pages)
                {
                    // iText ignores NewPage on a still-empty page, so no blank first page appears
                    // and each string gets exactly one page.
                    document.NewPage();
                    document.Add(new Paragraph(page));
                }
                document.Close();
            }
            return path;
        }

        private static string PdfText(string path)
        {
            Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + path + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8
            });
            // Standard output is read to the end before WaitForExit, so a full pipe buffer cannot
            // block the child.
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }
    }
}
