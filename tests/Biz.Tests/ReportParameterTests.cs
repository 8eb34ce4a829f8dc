/*
 * Checks that GetReportParmValue reads a parameter of group T9bgd from ReportParameter. When
 * asked, it keeps the value it read earlier; otherwise it reads afresh. A row at Status 0 gives
 * null.
 */
using System;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The report platform's parameters (such as the QR code's host) on the MariaDB schema of
    /// 004_BraviliaReportDAL/sql. The test writes its own group (T9bgd) and removes it afterwards.
    /// </summary>
    public class ReportParameterTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public ReportParameterTests(WebApplication app)
        {
            this.app = app;
            Dispose();
        }

        public void Dispose()
        {
            Center("DELETE FROM ReportParameter WHERE Group1 = @p0", "T9bgd");
        }

        [Fact]
        public void ParameterInForceIsReadFromTheCacheUntilItExpires()
        {
            // One row is in force (Status 1) and one is switched off (Status 0).
            Center("INSERT INTO ReportParameter (Group1, ReportKey, ReportValue, ApplySource, Status) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4), (@p5, @p6, @p7, @p8, @p9)",
                "T9bgd", "QRcodeOfficialHostUrl", "http://a/", ",1,2,", "1",
                "T9bgd", "T9Off", "off", ",1,", "0");

            Assert.Equal("http://a/", app.Requests.GetReportParmValue("QRcodeOfficialHostUrl", true, "T9bgd"));
            Center("UPDATE ReportParameter SET ReportValue = @p0 WHERE Group1 = @p1 AND ReportKey = @p2",
                "http://b/", "T9bgd", "QRcodeOfficialHostUrl");

            Assert.Equal("http://a/", app.Requests.GetReportParmValue("QRcodeOfficialHostUrl", true, "T9bgd"));
            // With false, the updated value is read from the table.
            Assert.Equal("http://b/", app.Requests.GetReportParmValue("QRcodeOfficialHostUrl", false, "T9bgd"));
            // The Status 0 row gives null even when read without the cache.
            Assert.Null(app.Requests.GetReportParmValue("T9Off", false, "T9bgd"));
        }
    }
}
