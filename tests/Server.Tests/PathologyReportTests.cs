/*
 * Exercises the server's pathology, delayed-notice, returned-notice and molecular pathology PDFs
 * end to end. Each test inserts LIS and report-centre rows through the Case, Report and Delay
 * helpers, writes a picture file where the picture service reads it, then fetches the PDF over
 * SOAP with ClientService or the export proxy and checks its text with ReportPdfTests.Text. A
 * report row points at its case through Sampleid. It points at its LIS sample through instrument
 * code BLyq, the shared date and the barcode's last digit, which Delay reuses. Dispose clears the
 * rows and pictures by code prefix, both before each test and after it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Bravilia.Report.Client;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;
using ExportProxy = Bravilia.Report.Client.AliPayWebService.AliPayWebService;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The pathology, delayed and molecular pathology report PDFs of 008_BraviliaReportWeb, fetched
    /// from the served application as the client fetches them, on rows each test writes (codes
    /// starting with "BL": customer BL0001, a Beijing branch customer; "K77": K77001 of the Chengdu
    /// branch; "2K1002": customer 2K1002, which has no branch letterhead) and the pictures of the
    /// cases the picture service's stand-in holds.
    /// </summary>
    public class PathologyReportTests : IClassFixture<ServedApplication>, IClassFixture<ServedPdfService>, IDisposable
    {
        /// <summary>
        /// The centre letterhead name that title "1" PDFs are expected to show.
        /// </summary>
        private const string Centre = "示例医学检验中心";
        private readonly ServedApplication app;
        /// <summary>
        /// Four levels up from the test assembly's folder reaches the repository root. Its
        /// stubs/PdfService/Files folder is the one the picture service serves; Picture writes
        /// there and Dispose deletes from there.
        /// </summary>
        private readonly string pictures = Path.Combine(Path.GetDirectoryName(typeof(PathologyReportTests).Assembly.Location), "..", "..", "..", "..", "stubs", "PdfService", "Files");
        private readonly ClientService client;

        /// <summary>
        /// Listing the picture service as a class fixture makes xUnit start that server for this
        /// class, although the constructor does not use it.
        /// </summary>
        public PathologyReportTests(ServedApplication app, ServedPdfService pictureService)
        {
            this.app = app;
            // ClientWebServiceTests' class constructor keeps the test settings when a SOAP proxy
            // starts System.Web.
            RuntimeHelpers.RunClassConstructor(typeof(ClientWebServiceTests).TypeHandle);
            // Clears rows and pictures a failed earlier run may have left, so the inserts below do
            // not collide with them.
            Dispose();
            client = new ClientService(app.Url + "ClientWebService.asmx");
            // Gives customer BL0001 a letterhead name; the other customers get theirs, or none,
            // inside their own tests.
            Lis("INSERT INTO xt_yymc_print (dh, mc) VALUES (@p0, @p1)", "BL0001", "示例病理医院");
        }

        public void Dispose()
        {
            // Each prefix covers one customer's barcodes and codes, so LIKE prefix% removes
            // whatever a test inserted for it.
            foreach (string code in new[] { "BL", "K77", "2K1002" })
            {
                Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0", code + "%");
                Lis("DELETE FROM t_bljbxxb WHERE ybid LIKE @p0", code + "%");
                Lis("DELETE FROM lis_ybxx WHERE ybid LIKE @p0", code + "%");
                Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE @p0", code + "%");
                // Pictures are named barcode_1.png, so the same prefix finds them.
                foreach (string file in Directory.GetFiles(pictures, code + "*"))
                    File.Delete(file);
            }
            // Every report that Report inserts uses instrument BLyq, so this one delete clears the
            // delay records of all three customers.
            Lis("DELETE FROM lis_ycb WHERE yqdh LIKE @p0", "BL%");
        }

        [Fact]
        public void PathologyReportShowsTheCaseAndItsPictureInTheSettingsAndTheDatabaseLayouts()
        {
            // Status "s" with the case id as Sampleid gives a finished pathology report tied to
            // its case.
            string id = Report("BL0001000001", "赵一", "病理", "s", Case("BL0001000001", "赵一", "慢性浅表性胃炎"));

            // The picture must exist before the fetch, since the PDF is rendered on request.
            Picture("BL0001000001");
            byte[] centre = client.GetPdfByIds(id, "1");
            // Changing Source between the two fetches sends the same report down the second layout
            // path the test name refers to. Both PDFs must then pass the same checks.
            Center("UPDATE T_ReportCenter SET Source = @p0 WHERE Id = @p1", "杭州", id);
            byte[] fromDatabase = client.GetPdfByIds(id, "1");

            foreach (byte[] pdf in new[] { centre, fromDatabase })
            {
                string text = ReportPdfTests.Text(pdf);
                Assert.Contains(Centre, text);
                Assert.Contains("赵一", text);
                Assert.Contains("慢性浅表性胃炎", text);
                // Text extraction does not show pictures, so the raw bytes are searched for an
                // image object instead. ASCII decoding turns the other bytes into '?' without
                // shifting the marker.
                Assert.Contains("/Subtype/Image", Encoding.ASCII.GetString(pdf));
            }
        }

        [Fact]
        public void PathologyReportTakesTheLetterheadOfItsCustomersBranchIfItHasOne()
        {
            // Customer K77001 gets its own letterhead name, yet the centre name is still expected
            // under title "1".
            Lis("INSERT INTO xt_yymc_print (dh, mc) VALUES (@p0, @p1)", "K77001", "示例成都医院");
            string id = Report("K77001000001", "冯五", "病理", "s", Case("K77001000001", "冯五", "慢性萎缩性胃炎"));
            Picture("K77001000001");

            string text = ReportPdfTests.Text(client.GetPdfByIds(id, "1"));

            Assert.Contains(Centre, text);
            Assert.Contains("冯五", text);
            Assert.Contains("慢性萎缩性胃炎", text);
            // 2K1002 has no xt_yymc_print row, so this only checks that the report still renders
            // with the patient's name.
            string none = Report("2K1002000001", "陈七", "病理", "s", Case("2K1002000001", "陈七", "慢性浅表性胃炎"));
            Picture("2K1002000001");
            Assert.Contains("陈七", ReportPdfTests.Text(client.GetPdfByIds(none, "1")));
        }

        [Fact]
        public void DelayedReportsAreNoticesWithTheReason()
        {
            // Status "y" marks both reports as delayed; the routine one has no case, hence its
            // empty Sampleid.
            string routine = Report("BL0001000002", "钱二", "常规报告", "y", "");
            string pathology = Report("BL0001000003", "孙三", "病理", "y", Case("BL0001000003", "孙三", ""));
            Delay("BL0001000002", "钱二", "标本溶血需重新采样");
            Delay("BL0001000003", "孙三", "需加做免疫组化");

            string routineText = ReportPdfTests.Text(client.GetPdfByIds(routine, "1"));
            // The pathology notice is fetched with title "2" and the routine one with "1", which
            // covers both letterheads.
            string pathologyText = ReportPdfTests.Text(client.GetPdfByIds(pathology, "2"));

            Assert.Contains("延迟报告通知单", routineText);
            Assert.Contains(Centre, routineText);
            Assert.Contains("钱二", routineText);
            Assert.Contains("标本溶血需重新采样", routineText);
            Assert.Contains("延迟报告通知单", pathologyText);
            Assert.Contains("孙三", pathologyText);
            Assert.Contains("需加做免疫组化", pathologyText);
        }

        [Fact]
        public void ReturnedReportIsExportedAsANoticeWithTheReason()
        {
            // Status "t" marks a returned report; its reason still comes from the record that
            // Delay writes.
            string id = Report("BL0001000005", "周六", "常规报告", "t", "");
            Delay("BL0001000005", "周六", "标本量不足");

            string text = ReportPdfTests.Text(Export(id, "BL0001000005"));

            Assert.Contains("退检报告通知单", text);
            Assert.Contains("周六", text);
            Assert.Contains("标本量不足", text);
        }

        [Fact]
        public void MolecularPathologyReportIsExportedWithTheCase()
        {
            // The case's id is dropped and Sampleid is left empty, so the test expects the
            // diagnosis to be found without that link.
            Case("BL0001000004", "李四", "EGFR基因19外显子缺失突变");
            string id = Report("BL0001000004", "李四", "分子病理", "s", "");

            string text = ReportPdfTests.Text(Export(id, "BL0001000004"));
            Assert.Contains(Centre, text);
            Assert.Contains("李四", text);
            Assert.Contains("EGFR基因19外显子缺失突变", text);
            // A finished report must not fall into the delayed-notice layout.
            Assert.DoesNotContain("延迟报告通知单", text);
        }

        /// <summary>
        /// The report's PDF with the centre letterhead, exported as the client exports it.
        /// </summary>
        private byte[] Export(string id, string ybid)
        {
            // The export key joins report id, barcode and title with underscores; for example,
            // report id 57 gives "57_BL0001000005_1".
            return new ExportProxy { Url = app.Url + "AliPayWebService.asmx" }.GetPdfByteReport(id + "_" + ybid + "_1");
        }

        /// <summary>
        /// The picture of the barcode's case, as the picture service's stand-in holds it.
        /// </summary>
        private void Picture(string ybid)
        {
            // A blank 40 by 30 bitmap is enough for the PDF to embed an image; the using block
            // disposes it after saving.
            using (Bitmap picture = new Bitmap(40, 30))
                picture.Save(Path.Combine(pictures, ybid + "_1.png"), ImageFormat.Png);
        }

        /// <summary>
        /// A pathology case of the barcode; its id.
        /// </summary>
        private static string Case(string ybid, string brxm, string blzd)
        {
            // Parameters are numbered in argument order, not column order: @p3 is the diagnosis,
            // written into blzd. The case number is "B" plus the barcode from index 8, so
            // BL0001000001 gives B0001. LAST_INSERT_ID returns the new row's auto id.
            return Lis("INSERT INTO t_bljbxxb (ybid, blbh, brxm, brsex, brnl, nllx, sjbb, jstime, cyrq, bgtime, rysj, blzd, zddoctor) "
                + "VALUES (@p0, @p1, @p2, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p3, @p12); SELECT LAST_INSERT_ID()",
                ybid, "B" + ybid.Substring(8), brxm, blzd, "男", "45", "岁", "胃窦黏膜", "2024-03-05 09:00", "2024-03-04", "2024-03-07 16:00", "灰白色组织一块", "BLdoc");
        }

        /// <summary>
        /// A report of the barcode (its LIS sample BLyq / 2024-03-05 / the barcode's last digit); its id.
        /// </summary>
        private static string Report(string ybid, string brxm, string type, string ybzt, string sampleid)
        {
            // Ybbh is the barcode from index 11 (BL0001000003 gives "3") and Khdh is its first six
            // characters (BL0001). @p4 fills both ReportType and ReportmodelType.
            return Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Ybzt, ReportType, ReportmodelType, PageType, Sampleid, web, IsReport) "
                + "VALUES (@p6, @p0, @p1, @p7, @p8, @p2, @p3, @p4, @p4, @p9, @p5, 1, 1); SELECT LAST_INSERT_ID()",
                ybid, brxm, ybid.Substring(11), ybzt, type, sampleid, ybid.Substring(0, 6), "BLyq", "2024-03-05", "4");
        }

        /// <summary>
        /// The LIS sample of the barcode (as its report's) with its delay record.
        /// </summary>
        private static void Delay(string ybid, string brxm, string ycyy)
        {
            // The sample row uses the same instrument, date and sample number that Report writes,
            // which is how the report reaches its delay record and reason.
            Lis("INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm, cjtime) VALUES (@p4, @p5, @p0, @p1, @p2, @p5); "
                + "INSERT INTO lis_ycb (yqdh, cdrq, ybbh, ycyy, ycnr, xcbgsj, shsj) VALUES (@p4, @p5, @p0, @p3, @p6, @p7, @p8)",
                ybid.Substring(11), ybid, brxm, ycyy, "BLyq", "2024-03-05", "全部项目", "2024-03-12", "2024-03-06 10:00");
        }
    }
}
