using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Bravilia.Report.Client;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;
using ClientProxy = Bravilia.Report.Client.AdWebService.ClientWebService;
using ExportProxy = Bravilia.Report.Client.AliPayWebService.AliPayWebService;
using UserEntity = Bravilia.Report.Client.UserEntity;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The report PDFs of 008_BraviliaReportWeb, fetched from the served application as the client
    /// fetches them, on rows each test writes (codes starting with "R8"): customer R80001 (示例第一医院,
    /// login R8login) has the routine reports of 王小明 (sample R80001000001, two reports) and of
    /// 李小红 (R80001000002).
    /// </summary>
    public class ReportPdfTests : IClassFixture<ServedApplication>, IDisposable
    {
        private const string Centre = "示例医学检验中心";
        private readonly ServedApplication app;
        private readonly ClientService client;

        public ReportPdfTests(ServedApplication app)
        {
            this.app = app;
            // ClientWebServiceTests' class constructor keeps the test settings when a SOAP proxy
            // starts System.Web.
            RuntimeHelpers.RunClassConstructor(typeof(ClientWebServiceTests).TypeHandle);
            Dispose();
            client = new ClientService(app.Url + "ClientWebService.asmx");
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, Password2) VALUES ('R80001', '示例第一医院', 'R8login', 'secret')");
            Lis("INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm) VALUES "
                + "('R8yq', '2024-03-05', '1', 'R80001000001', '王小明'), ('R8mz', '2024-03-05', '1', 'R80001000001', '王小明'), ('R8yq', '2024-03-05', '2', 'R80001000002', '李小红')");
            Lis("INSERT INTO xt_xmb (yqdh, xmdh, xmmc) VALUES ('R8yq', 'GLU', '葡萄糖'), ('R8mz', 'HBsAg', '乙肝表面抗原')");
            Lis("INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj) VALUES "
                + "('R8yq', '2024-03-05', '1', 'GLU', 1, '7.8', 'g'), ('R8mz', '2024-03-05', '1', 'HBsAg', 1, '0.02', 'z'), ('R8yq', '2024-03-05', '2', 'GLU', 1, '5.2', 'z')");
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Ybzt, ReportType, PageType, web, IsReport) VALUES "
                + "('R80001', 'R80001000001', '王小明', 'R8yq', '2024-03-05', '1', 's', '常规报告', '4', 1, 1),"
                + "('R80001', 'R80001000001', '王小明', 'R8mz', '2024-03-05', '1', 's', '常规报告', '5', 1, 1),"
                + "('R80001', 'R80001000002', '李小红', 'R8yq', '2024-03-05', '2', 'p', '常规报告', '4', 1, 1)");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE 'R8%'");
            Lis("DELETE FROM lis_ybxx WHERE yqdh LIKE 'R8%'");
            Lis("DELETE FROM xt_xmb WHERE yqdh LIKE 'R8%'");
            Lis("DELETE FROM lis_xmcdz WHERE yqdh LIKE 'R8%'");
            Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE 'R8%'");
        }

        [Fact]
        public void PreviewShowsThePatientTheResultsAndTheLetterheadAsked()
        {
            string centre = Text(client.GetPdfByIds(Id("R8yq", "1"), "1"));
            string customer = Text(client.GetPdfByIds(Id("R8yq", "1"), "2"));

            Assert.Contains(Centre, centre);
            Assert.Contains("王小明", centre);
            Assert.Contains("7.8", centre);
            Assert.Contains("示例第一医院", customer);
            Assert.DoesNotContain(Centre, customer);
            Assert.Contains("王小明", customer);
        }

        [Fact]
        public void MergedPrintHasASheetPerSampleHoldingAllItsReports()
        {
            string[] pages = Pages(client.GetMergedPdfByIds(Id("R8yq", "1") + "," + Id("R8yq", "2") + "," + Id("R8mz", "1"), "1"));

            Assert.Equal(2, pages.Length);
            Assert.Contains("王小明", pages[0]);
            Assert.Contains("7.8", pages[0]);
            Assert.Contains("0.02", pages[0]);
            Assert.Contains("李小红", pages[1]);
            Assert.Contains("5.2", pages[1]);
        }

        [Fact]
        public void MergedPrintOfAnUnfinishedReportGivesTheMessage()
        {
            Center("UPDATE T_ReportCenter SET Ybzt = 'j' WHERE Ybid = 'R80001000002'");

            byte[] reply = client.GetMergedPdfByIds(Id("R8yq", "1") + "," + Id("R8yq", "2"), "1");

            Assert.Equal("选中了未完成审核的报告单，无法合并打印！", Encoding.Default.GetString(reply));
        }

        [Fact]
        public void ReportTypeWithoutAGeneratorGivesAMessage()
        {
            Center("UPDATE T_ReportCenter SET ReportType = '其他' WHERE Ybid = 'R80001000002'");

            byte[] reply = client.GetPdfByIds(Id("R8yq", "2"), "1");

            Assert.Equal("其他暂不支持在线查看", Encoding.Default.GetString(reply));
        }

        [Fact]
        public void BarcodeSearchGivesTheSamplesReportsToALoggedInUser()
        {
            ClientProxy proxy = new ClientProxy { Url = app.Url + "ClientWebService.asmx" };
            string key = ((UserEntity)Pub.Deserialize(typeof(UserEntity), proxy.Login("R8login", "secret"))).Key;

            string text = Text(Unzip(proxy.GetSearchByteSample("R80001000002", key, "2")));

            Assert.Contains("示例第一医院", text);
            Assert.Contains("李小红", text);
            Assert.Contains("5.2", text);
        }

        [Fact]
        public void ExportGivesThePdfOfTheReportItsIdAndBarcodeName()
        {
            ExportProxy export = new ExportProxy { Url = app.Url + "AliPayWebService.asmx" };

            byte[] pdf = export.GetPdfByteReport(Id("R8yq", "1") + "_R80001000001_1");

            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            Assert.Contains(Centre, Text(pdf));
            Assert.Contains("王小明", Text(pdf));
            Assert.Null(export.GetPdfByteReport(Id("R8yq", "1") + "_R80001000002_1"));
        }

        private static string Id(string yqdh, string ybbh)
        {
            return Center("SELECT Id FROM T_ReportCenter WHERE Yqdh = '" + yqdh + "' AND Ybbh = '" + ybbh + "'");
        }

        private static byte[] Unzip(byte[] zip)
        {
            using (ZipInputStream entries = new ZipInputStream(new MemoryStream(zip)))
            using (MemoryStream content = new MemoryStream())
            {
                entries.GetNextEntry();
                entries.CopyTo(content);
                return content.ToArray();
            }
        }

        internal static string Text(byte[] pdf)
        {
            return string.Join("", Pages(pdf));
        }

        /// <summary>
        /// The text of each page, read with pdftotext.
        /// </summary>
        private static string[] Pages(byte[] pdf)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, pdf);
            Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + path + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            });
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            File.Delete(path);
            return text.TrimEnd('\f').Split('\f');
        }
    }
}
