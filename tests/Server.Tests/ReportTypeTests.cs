using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Bravilia.Report.Client;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The PDF web services' stand-in (stubs/PdfService) at the address web.config names; its Files
    /// folder is also the folder of the pre-made PDFs.
    /// </summary>
    public sealed class ServedPdfService : ServedApplication
    {
        public ServedPdfService()
            : base(Path.Combine("stubs", "PdfService"), "http://127.0.0.1:8090/")
        {
        }
    }

    /// <summary>
    /// Report types other than the routine report, fetched from the served application as the
    /// client fetches them, on rows each test writes (codes starting with "Q7"): customer Q70001
    /// (示例第七医院) has the COVID RNA report of 赵小青 (Q70001000001, source 广州), the pre-made PDFs
    /// of 钱小白 (流式, Q70001000002) and 孙小红 (a routine report, Q70001000003), and the routine
    /// report of 周小兰 (Q70001000004, source 杭州, which takes the database's letterheads).
    /// </summary>
    public class ReportTypeTests : IClassFixture<ServedApplication>, IClassFixture<ServedPdfService>, System.IDisposable
    {
        private readonly ClientService client;
        private readonly string files;

        public ReportTypeTests(ServedApplication app, ServedPdfService pdfService)
        {
            files = Path.Combine(Path.GetDirectoryName(typeof(ReportTypeTests).Assembly.Location), "..", "..", "..", "..", "stubs", "PdfService", "Files");
            // As ReportPdfTests: the test settings kept when a SOAP proxy starts System.Web.
            RuntimeHelpers.RunClassConstructor(typeof(ClientWebServiceTests).TypeHandle);
            Dispose();
            client = new ClientService(app.Url + "ClientWebService.asmx");
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, Password2) VALUES ('Q70001', '示例第七医院', 'Q7login', 'secret')");
            Lis("INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm) VALUES ('Q7yq', '2024-03-05', '1', 'Q70001000001', '赵小青'), ('Q7yq', '2024-03-05', '4', 'Q70001000004', '周小兰')");
            Lis("INSERT INTO xt_xmb (yqdh, xmdh, xmmc) VALUES ('Q7yq', 'NCOV', '新型冠状病毒核酸')");
            Lis("INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj) VALUES ('Q7yq', '2024-03-05', '1', 'NCOV', 1, '阴性(-)', 'z'), ('Q7yq', '2024-03-05', '4', 'NCOV', 1, '阳性(+)', 'g')");
            Center("INSERT INTO T_ReportCenter (Source, Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Ybzt, ReportType, ReportSummary, PDFFileType, Bglx, PageType, web, IsReport) VALUES "
                + "('广州', 'Q70001', 'Q70001000001', '赵小青', 'Q7yq', '2024-03-05', '1', 's', '常规报告', '新型冠状病毒核酸检测', '0', '', '4', 1, 1),"
                + "('广州', 'Q70001', 'Q70001000002', '钱小白', 'Q7lx', '2024-03-05', '2', 's', '流式', '', '1', 'LS01', '4', 1, 1),"
                + "('广州', 'Q70001', 'Q70001000003', '孙小红', 'Q7yq', '2024-03-05', '3', 's', '常规报告', '', '1', '', '4', 1, 1),"
                + "('杭州', 'Q70001', 'Q70001000004', '周小兰', 'Q7yq', '2024-03-05', '4', 's', '常规报告', '', '0', '', '4', 1, 1)");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE 'Q7%'");
            Lis("DELETE FROM lis_ybxx WHERE yqdh LIKE 'Q7%'");
            Lis("DELETE FROM xt_xmb WHERE yqdh LIKE 'Q7%'");
            Lis("DELETE FROM lis_xmcdz WHERE yqdh LIKE 'Q7%'");
            Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE 'Q7%'");
            Center("DELETE FROM T_ReportCate WHERE ReportName LIKE 'Q7%'");
            foreach (string file in Directory.GetFiles(files, "Q7*"))
                File.Delete(file);
        }

        [Fact]
        public void PreMadePdfIsShownFromItsFolderOrFromThePdfService()
        {
            byte[] folder = PreMade("Q70001000002-LS01.pdf"), service = PreMade("Q70001000003.pdf");

            Assert.Equal(folder, client.GetPdfByIds(Id("Q70001000002"), "1"));
            Assert.Equal(service, client.GetPdfByIds(Id("Q70001000003"), "2"));
        }

        [Fact]
        public void MissingPreMadePdfGivesTheMessage()
        {
            Assert.Equal("没有找到流式的PDF报告", Encoding.Default.GetString(client.GetPdfByIds(Id("Q70001000002"), "1")));
            Assert.Equal("没有找到常规报告的PDF报告", Encoding.Default.GetString(client.GetPdfByIds(Id("Q70001000003"), "1")));
        }

        [Fact]
        public void CovidRnaReportHasItsOwnSheetWithThePatientAndTheResult()
        {
            string text = ReportPdfTests.Text(client.GetPdfByIds(Id("Q70001000001"), "1"));
            // No COVID layout for the customer's letterhead at this source: the routine report's.
            string customer = ReportPdfTests.Text(client.GetPdfByIds(Id("Q70001000001"), "2"));

            Assert.Contains("新型冠状病毒核酸检测报告单", text);
            Assert.Contains("赵小青", text);
            Assert.Contains("阴性(-)", text);
            Assert.Contains("示例第七医院", customer);
            Assert.Contains("赵小青", customer);
        }

        [Fact]
        public void ReportConfigSourceTakesTheLetterheadsOfTheDatabase()
        {
            Center("INSERT INTO T_ReportCate (CateId, ReportName, BraviliaArea, ReportCode, CustomerTitle) VALUES (@p0, 'Q70001', '杭州', 'Q70001', 'Q7客户抬头')",
                Center("SELECT MIN(Id) FROM T_ReportCate WHERE ReportName = '常规报告' AND BraviliaArea = '杭州'"));

            string centre = ReportPdfTests.Text(client.GetPdfByIds(Id("Q70001000004"), "1"));
            string customer = ReportPdfTests.Text(client.GetPdfByIds(Id("Q70001000004"), "2"));

            Assert.Contains("示例医学检验中心", centre);
            Assert.Contains("周小兰", centre);
            Assert.Contains("阳性(+)", centre);
            Assert.Contains("Q7客户抬头", customer);
            Assert.DoesNotContain("示例医学检验中心", customer);
            Assert.Contains("周小兰", customer);
        }

        private static string Id(string ybid)
        {
            return Center("SELECT Id FROM T_ReportCenter WHERE Ybid = @p0", ybid);
        }

        /// <summary>
        /// A pre-made PDF of the name in the stand-in's folder.
        /// </summary>
        private byte[] PreMade(string name)
        {
            byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n% pre-made " + name + "\n" + new string('%', 100) + "\n%%EOF\n");
            File.WriteAllBytes(Path.Combine(files, name), pdf);
            return pdf;
        }
    }
}
