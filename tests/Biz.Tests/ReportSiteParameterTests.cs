/*
 * Checks that the business layer reads report sites, report parameters, LIS parameters, download
 * file names and the release version, both fresh and from its cache. The constructor clears
 * leftover rows through Dispose and writes a VersionConfig.xml with a default area and an area
 * keyed 1001 into the application's folder. Each test then inserts its own rows into the center or
 * LIS database and compares what the Requests proxy returns, filtered by Column to this class's
 * rows. xUnit disposes the instance after each test, so Dispose clears the same rows again.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The report platform's sites, parameters, LIS parameters and download names, and the web
    /// release version of the organization (appSettings Organization 1001). The tests' rows start
    /// with T12b.
    /// </summary>
    public class ReportSiteParameterTests : IClassFixture<WebApplication>, IDisposable
    {
        /// <summary>
        /// Shared by every test of the class through IClassFixture, so all of them run in one
        /// application domain and share whatever it keeps cached.
        /// </summary>
        private readonly WebApplication app;

        public ReportSiteParameterTests(WebApplication app)
        {
            this.app = app;
            // Clears rows an earlier run may have left, so the assertions see only what this test
            // inserts.
            Dispose();
            // Area 1001 matches the organization setting, and the default area is what an area
            // without its own node falls back to.
            File.WriteAllText(Path.Combine(app.Folder, "VersionConfig.xml"), "<VersionConfigInfo>"
                + "<area key='default'><version><code>2.1</code><desc>默认发布</desc><other/></version></area>"
                + "<area key='1001'><version><code>3.0.12</code><desc>T12b发布</desc><other>说明</other></version></area></VersionConfigInfo>");
        }

        public void Dispose()
        {
            // LIKE T12b% also reaches the disabled rows and the renamed download file that the
            // tests create.
            Center("DELETE FROM ReportSiteInfo WHERE SiteName LIKE @p0", "T12b%");
            Center("DELETE FROM ReportParameter WHERE Group1 = @p0", "T12bgd");
            Center("DELETE FROM ReportDownFile WHERE FileName LIKE @p0", "T12b%");
            Lis("DELETE FROM t_parm_info WHERE dh LIKE @p0", "T12b%");
        }

        [Fact]
        public void SitesParametersDownloadNamesAndVersionAreRead()
        {
            // The second site has status 0 and is expected to be missing from the site list.
            Center("INSERT INTO ReportSiteInfo (SiteName, SiteUrl, status) VALUES (@p0, @p1, 1), (@p2, @p3, 0)",
                "T12b站点", "http://t12b/",
                "T12b停用", "http://t12c/");
            // ApplySource holds comma-wrapped lists: ,2, appears in A and C, but C has Status 0,
            // so a query for ,2, yields only A, while ,1, yields A and B.
            Center("INSERT INTO ReportParameter (Group1, ReportKey, ReportValue, ApplySource, Status) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4), (@p5, @p6, @p7, @p8, @p9), (@p10, @p11, @p12, @p13, @p14)",
                "T12bgd", "T12bA", "a", ",1,2,", "1",
                "T12bgd", "T12bB", "b", ",1,", "1",
                "T12bgd", "T12bC", "c", ",2,", "0");
            // Only the row with lx bgd is expected in GetReportParmInfo, and GetLisParmValue is
            // expected to return null for the other row.
            Lis("INSERT INTO t_parm_info (dh, lx, mc) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "T12b显示", "bgd", "1",
                "T12b其他", "其他", "2");
            // Khdh and applyType are stored with surrounding commas, while the lookup below passes
            // the bare codes T12b01 and T12b.
            Center("INSERT INTO ReportDownFile (Khdh, applyType, FileName) VALUES (@p0, @p1, @p2)", ",T12b01,", ",T12b,", "T12b客户");

            Assert.Equal(new[] { "http://t12b/" }, Column(app.Requests.GetReportSiteInfo(false), "SiteUrl"));
            Assert.Equal(new[] { "T12bA" }, Column(app.Requests.GetBraviliaReportParm(false, ",2,", "T12bgd"), "ReportKey"));
            Assert.Equal(new[] { "T12bA", "T12bB" }, Column(app.Requests.GetBraviliaReportParm(true, ",1,", "T12bgd"), "ReportKey"));
            Assert.Equal(new[] { "T12b显示" }, Column(app.Requests.GetReportParmInfo(false), "dh"));
            Assert.Equal("1", app.Requests.GetLisParmValue("T12b显示", "bgd", false));
            Assert.Null(app.Requests.GetLisParmValue("T12b其他", "其他", false));
            Assert.Equal("T12b客户", app.Requests.GetReportDownFile("T12b01", "T12b"));
            // Both values come from the node of area 1001; the abbreviation expected for 3.0.12 is
            // 3.0.
            Assert.Equal(new[] { "3.0.12", "3.0.", "T12b发布" }, app.Requests.VersionInfo());
        }

        [Fact]
        public void CustomersOwnDownloadNameWinsOverTheDefault()
        {
            // Three rows: a default row whose Khdh is 默认, a customer row listing T12b01 and T12b02
            // with applyType ,T12b,1, and a row for T12b03 with status 0.
            Center("INSERT INTO ReportDownFile (Khdh, applyType, FileName, status) VALUES (@p0, @p1, @p2, 1), "
                + "(@p3, @p4, @p5, 1), (@p6, @p7, @p8, 0)",
                "默认", ",T12b,", "T12b默认",
                ",T12b01,T12b02,", ",T12b,1,", "T12b客户",
                ",T12b03,", ",T12b,", "T12b停用");

            // T12b02 is a whole entry of the customer row's list, and ,T12b,1, still contains
            // T12b, so the customer's own name is chosen.
            Assert.Equal("T12b客户", app.Requests.GetReportDownFile("T12b02", "T12b"));
            // The only row naming T12b03 has status 0, so the default row is taken.
            Assert.Equal("T12b默认", app.Requests.GetReportDownFile("T12b03", "T12b"));
            // T12b0 is a prefix of listed codes but not a whole comma-delimited entry, so it too
            // falls back to the default.
            Assert.Equal("T12b默认", app.Requests.GetReportDownFile("T12b0", "T12b"));
        }

        [Fact]
        public void SitesLisParametersAndDownloadNamesAreKeptInTheCache()
        {
            Center("INSERT INTO ReportSiteInfo (SiteName, SiteUrl) VALUES (@p0, @p1)", "T12b站点", "http://t12b/");
            Lis("INSERT INTO t_parm_info (dh, lx, mc) VALUES (@p0, @p1, @p2)", "T12b显示", "bgd", "1");
            Center("INSERT INTO ReportDownFile (Khdh, applyType, FileName) VALUES (@p0, @p1, @p2)", ",T12b01,", ",T12b,", "T12b客户");
            Assert.Contains("http://t12b/", Column(app.Requests.GetReportSiteInfo(true), "SiteUrl"));
            Assert.Equal("1", app.Requests.GetLisParmValue("T12b显示", "bgd", true));
            Assert.Equal("T12b客户", app.Requests.GetReportDownFile("T12b01", "T12b"));

            // Each row is changed after the first reads, so the next reads show which lookups
            // answer from a cache.
            Center("UPDATE ReportSiteInfo SET SiteUrl = @p0 WHERE SiteName = @p1", "http://t12c/", "T12b站点");
            Lis("UPDATE t_parm_info SET mc = @p0 WHERE dh = @p1", "0", "T12b显示");
            Center("UPDATE ReportDownFile SET FileName = @p0 WHERE FileName = @p1", "T12b新", "T12b客户");

            // With the cache flag the old URL is still returned; without it the new one is read.
            Assert.Contains("http://t12b/", Column(app.Requests.GetReportSiteInfo(true), "SiteUrl"));
            Assert.Contains("http://t12c/", Column(app.Requests.GetReportSiteInfo(false), "SiteUrl"));
            Assert.Equal("1", app.Requests.GetLisParmValue("T12b显示", "bgd", true));
            Assert.Equal("0", app.Requests.GetLisParmValue("T12b显示", "bgd", false));
            // GetReportDownFile takes no cache flag, yet the old name is still expected after the
            // update.
            Assert.Equal("T12b客户", app.Requests.GetReportDownFile("T12b01", "T12b"));
        }

        [Fact]
        public void VersionOfAnAreaWithoutANodeIsTheDefaults()
        {
            // A null area takes the organization's area 1001, whose empty fourth entry is expected
            // as an empty string.
            Assert.Equal(new[] { "3.0.12", "T12b发布", "说明", "" }, app.Requests.GetVersionXmlConfig(null));
            // T12b has no area node, so the default area's code and description come back, with
            // its empty other element read as an empty string.
            Assert.Equal(new[] { "2.1", "默认发布", "", "" }, app.Requests.GetVersionXmlConfig("T12b"));
        }

        private static string[] Column(DataTable table, string column)
        {
            // Keeps only values this class inserted (T12b names and the test site URLs), so rows
            // from other sources in the shared databases do not break the equality asserts; row
            // order is kept.
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).Where(v => v.StartsWith("T12b") || v.StartsWith("http://t12")).ToArray();
        }
    }
}
