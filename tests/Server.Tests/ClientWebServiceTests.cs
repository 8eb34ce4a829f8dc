/*
 * Tests the report web service in-process, seeding two customers and four reports in the
 * constructor and calling ClientWebService methods directly as the host would. One test starts the
 * application in a ServedApplication host and drives it through the client's ClientService over
 * SOAP. Login replies are deserialized as the client does, and the key they carry gates the sample
 * list and detail calls. Dispose clears every S9 or YS9 row before seeding and after each test.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using Bravilia.Report.Client;
using Bravilia.Report.Model;
using Bravilia.Report.Web;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;
using ClientModel = Bravilia.Report.Client.AdWebService;
using UserEntity = Bravilia.Report.Client.UserEntity;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The web methods of 008_BraviliaReportWeb on the MariaDB schema of 004_BraviliaReportDAL/sql,
    /// called as the host calls them, and once through the host by the client. Each test writes its
    /// own rows (codes starting with "S9"): customer S90001 (login S9login) has reports YS9001-3,
    /// customer S90002 has YS9004.
    /// </summary>
    public class ClientWebServiceTests : IDisposable
    {
        private readonly ClientWebService service;

        static ClientWebServiceTests()
        {
            // Under Mono, System.Web started outside the default AppDomain (the test runner's
            // domain here; a SOAP proxy starts it) replaces the domain's settings with ASP.NET's,
            // which has no application here. It is started once and the test settings put back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // The settings object must be captured before HttpRuntime's class constructor runs,
            // because that run replaces it; it is written back right after.
            object settings = configSystem.GetValue(null);
            RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
            configSystem.SetValue(null, settings);
        }

        public ClientWebServiceTests()
        {
            // The service is built before cleanup and seeding; the rows it reads are written next.
            service = new ClientWebService();
            Dispose();
            // Two customers with login names and Password2 values; only S9login/secret is used to
            // log in.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, Password2) VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)",
                "S90001", "测试医院", "S9login", "secret",
                "S90002", "其他医院", "S9other", "other");
            // Four reports with nine parameters each. YS9001-3 belong to S90001 with Bgrq on
            // successive days, and YS9002 has status p; YS9004 belongs to S90002, so per-login
            // results must leave it out.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Bgrq, Ybzt, ReportType) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8),"
                + "(@p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17),"
                + "(@p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26),"
                + "(@p27, @p28, @p29, @p30, @p31, @p32, @p33, @p34, @p35)",
                "S90001", "YS9001", "张三", "S9yq", "2024-03-05", "1", "2024-03-05 10:00", "s", "常规报告",
                "S90001", "YS9002", "李四", "S9yq", "2024-03-05", "2", "2024-03-06 10:00", "p", "常规报告",
                "S90001", "YS9003", "张三丰", "S9yq", "2024-03-05", "3", "2024-03-07 10:00", "s", "常规报告",
                "S90002", "YS9004", "张三", "S9yq", "2024-03-05", "4", "2024-03-07 10:00", "s", "常规报告");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0", "S9%");
            Lis("DELETE FROM t_parm_info WHERE dh LIKE @p0", "S9%");
            Lis("DELETE FROM CM_PubNews WHERE Title LIKE @p0", "S9%");
            Lis("DELETE FROM lis_xmcdz WHERE yqdh LIKE @p0", "S9%");
            Lis("DELETE FROM xt_xmb WHERE yqdh LIKE @p0", "S9%");
            Lis("DELETE FROM WebPrintLog WHERE Ybid LIKE @p0", "YS9%");
            Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE @p0", "YS9%");
            Center("DELETE FROM T_ReportTrace WHERE Ybid LIKE @p0", "YS9%");
        }

        [Fact]
        public void LoginGivesAKeyAndTheUserRow()
        {
            UserEntity user = Login("S9login", "secret");

            // A successful login returns a non-empty key and one row with the customer name and
            // the role type 客户.
            Assert.NotEqual("", user.Key);
            DataRow row = Assert.Single(user.Rows.Rows.Cast<DataRow>());
            Assert.Equal("测试医院", row["username"]);
            Assert.Equal("客户", row["roletype"]);
        }

        [Fact]
        public void LoginWithAWrongPasswordGivesNoKeyAndNoRows()
        {
            UserEntity user = Login("S9login", "wrong");

            Assert.Equal("", user.Key);
            Assert.Empty(user.Rows.Rows);
        }

        [Fact]
        public void SampleListAndDetailNeedTheLoginKey()
        {
            // An unknown key and an empty key both make the call throw.
            Assert.Throws<Exception>(() => service.GetSampleList("unknown", new Mode_ReportCenter(), "", "10", "1"));
            Assert.Throws<Exception>(() => service.ClinicalDetail("", "1"));
        }

        [Fact]
        public void ClinicalDetailGivesTheResultsOfTheReport()
        {
            // Results for samples 1 and 2 of S9yq; the GLU result carries the flag g.
            Lis("INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj) VALUES (@p0, @p1, @p2, @p3, 1, @p4, @p5), (@p6, @p7, @p8, @p9, 1, @p10, @p11)",
                "S9yq", "2024-03-05", "1", "GLU", "7.8", "g",
                "S9yq", "2024-03-05", "2", "ALT", "20", "z");
            // Item names come from xt_xmb through instrument and item code.
            Lis("INSERT INTO xt_xmb (yqdh, xmdh, xmmc) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "S9yq", "GLU", "葡萄糖",
                "S9yq", "ALT", "谷丙转氨酶");
            string key = Login("S9login", "secret").Key;

            // A mixed-test id, "reportId_childBarcode", reads the same report.
            DataSet detail = new DataSet();
            // ClinicalDetail returns XML, read into a DataSet; only sample 1, which is YS9001's,
            // comes back.
            detail.ReadXml(new StringReader(service.ClinicalDetail(key, ReportId("YS9001") + "_S9C01")));

            DataRow row = Assert.Single(detail.Tables[0].Rows.Cast<DataRow>());
            Assert.Equal("葡萄糖", row["xmmc"]);
            // The stored flag g is returned as the arrow ↑.
            Assert.Equal("↑", row["gdbj"]);
        }

        [Fact]
        public void PrintingCountsTheReportsAndLogsThePrint()
        {
            string ids = ReportId("YS9001") + "," + ReportId("YS9004") + ",";

            service.UpdatePrintStatus(ids, "S9login", "127.0.0.1");

            // YS9004 belongs to another customer: logged as sent, but not counted for this login.
            Assert.Equal("1", Center("SELECT PrintCount FROM T_ReportCenter WHERE Ybid = @p0", "YS9001"));
            Assert.Equal("0", Center("SELECT PrintCount FROM T_ReportCenter WHERE Ybid = @p0", "YS9004"));
            // The range runs from today to 23:59:59 today, covering the print just made.
            DataSet log = service.PrintListLog(DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59", "S90001");
            DataRow print = Assert.Single(log.Tables["List"].Rows.Cast<DataRow>());
            Assert.Equal("客户端", print["printType"]);
            Assert.Equal("YS9001", Assert.Single(log.Tables["Detail"].Rows.Cast<DataRow>())["Ybid"]);
        }

        [Fact]
        public void DeviceTypesAreTheInstrumentParameters()
        {
            // Only the row of type 仪器代号 is expected back; results are narrowed to the S9 prefix
            // because the table may hold other rows.
            Lis("INSERT INTO t_parm_info (dh, lx, mc) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "S9YQ", "仪器代号", "测试仪器",
                "S9XX", "系统", "其他");

            DataRow[] rows = service.GetDeviceType().Rows.Cast<DataRow>().Where(r => r["dh"].ToString().StartsWith("S9")).ToArray();

            Assert.Equal("测试仪器", Assert.Single(rows)["mc"]);
        }

        [Fact]
        public void PrintListHoldsEveryReportOfTheHospital()
        {
            Mode_ReportCenter m = new Mode_ReportCenter { Hospital = "S90001", Logid = "S9login", Ybzt = "-1", ReportType = "全部" };

            PrintList list = service.GetPrintList(m, "S9login", "-1", "-1", "2");

            // All three of S90001's reports, status p included, ordered newest Bgrq first.
            Assert.Equal(new[] { "YS9003", "YS9002", "YS9001" }, list.T_ReportCenter.Rows.Cast<DataRow>().Select(r => r["Ybid"].ToString()).ToArray());
            Assert.NotNull(list.Tables["KhInfo"]);
        }

        [Fact]
        public void SampleTraceListsTheLoginsSamplesSortedAndPaged()
        {
            Model_ReportTrace m = new Model_ReportTrace { Hospital = "1@XSD1", Logid = "S9login" };

            // Page 1, two rows per page, sorted by Ybid descending: three records for the login
            // give Total 2 pages (3 / 2 rounded up), and the first page holds YS9003 and YS9002.
            XmlEntity page = service.SampleData(1, 2, "Ybid", "desc", m);

            Assert.Equal(3, page.Records);
            Assert.Equal(2, page.Total);
            Assert.Equal(new[] { "YS9003", "YS9002" }, page.Rows.Rows.Cast<DataRow>().Select(r => r["Ybid"].ToString()).ToArray());
        }

        [Fact]
        public void SampleTraceGivesTheStepsOfTheSample()
        {
            // Inserted out of time order; the trace must come back ordered by TraceTime, 接收
            // (08:00) before 检测 (12:00).
            Center("INSERT INTO T_ReportTrace (Ybid, TraceTime, TraceStep) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "YS9001", "2024-03-05 12:00", "检测",
                "YS9001", "2024-03-05 08:00", "接收");

            XmlEntity trace = service.SampleTrace("YS9001", "", "");

            Assert.Equal(new[] { "接收", "检测" }, trace.Rows.Rows.Cast<DataRow>().Select(r => r["TraceStep"].ToString()).ToArray());
        }

        [Fact]
        public void SampleResultGivesTheResultsOfEveryReportOfTheSample()
        {
            // A second T_ReportCenter row with the same barcode YS9001 but sample 5, so the result
            // joins two reports.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Yqdh, Cdrq, Ybbh) VALUES (@p0, @p1, @p2, @p3, @p4)",
                "S90001", "YS9001", "S9yq", "2024-03-05", "5");
            Lis("INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz) VALUES (@p0, @p1, @p2, @p3, 1, @p4), (@p5, @p6, @p7, @p8, 1, @p9)",
                "S9yq", "2024-03-05", "1", "GLU", "7.8",
                "S9yq", "2024-03-05", "5", "ALT", "20");

            XmlEntity result = service.SampleResult("YS9001", "xmcdz", "asc");

            // Results of samples 1 and 5 together; "20" before "7.8" is text order of xmcdz.
            Assert.Equal(new[] { "20", "7.8" }, result.Rows.Rows.Cast<DataRow>().Select(r => r["xmcdz"].ToString()).ToArray());
        }

        [Fact]
        public void ClientLogsInAndListsReportsThroughTheHost()
        {
            Lis("INSERT INTO CM_PubNews (Title, PubDate) VALUES (@p0, @p1)", "S9 news", "2024-03-01");
            using (ServedApplication host = new ServedApplication())
            {
                // Pub.Service is shared client state; pointing it at the hosted asmx makes every
                // call below go through SOAP.
                Pub.Service = new ClientService(host.Url + "ClientWebService.asmx");

                Pub.Service.Login("", "S9login", "secret");
                // Report dates span March 2024; three records in pages of two give two pages, the
                // first holding YS9003 and YS9002.
                ClientModel.XmlEntity list = Pub.Service.GetSampleList(new ClientModel.Mode_ReportCenter { Beginbgrq = "2024-03-01", Endbgrq = "2024-03-31" }, 2, 1);

                Assert.Equal("测试医院", Pub.Service.UserName);
                Assert.Equal("S90001", Assert.Single(Pub.Service.Hospital.Rows.Cast<DataRow>())["dh"]);
                Assert.Equal(3, list.Records);
                Assert.Equal(2, list.Total);
                Assert.Equal(new[] { "YS9003", "YS9002" }, list.Rows.Rows.Cast<DataRow>().Select(r => r["Ybid"].ToString()).ToArray());
                // The news row is matched by title because the table may hold other news.
                Assert.Contains(Pub.Service.GetALLPubNewsQuery().Rows.Cast<DataRow>(), r => r["Title"].ToString() == "S9 news");
            }
        }

        /// <summary>
        /// The Login reply read as the client reads it.
        /// </summary>
        private UserEntity Login(string logid, string password)
        {
            return (UserEntity)Pub.Deserialize(typeof(UserEntity), service.Login(logid, password));
        }

        private static string ReportId(string ybid)
        {
            // Reads the generated id of a report by its barcode, used to build id lists and the
            // "id_childBarcode" key.
            return Center("SELECT Id FROM T_ReportCenter WHERE Ybid = @p0", ybid);
        }
    }
}
