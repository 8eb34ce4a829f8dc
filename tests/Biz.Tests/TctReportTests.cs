using System;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The TCT report data by the data version (TctVer) on the MariaDB schema of 004_BraviliaReportDAL/sql;
    /// the test writes its own report (finterid 620002) and removes it afterwards.
    /// </summary>
    public class TctReportTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public TctReportTests(WebApplication app)
        {
            this.app = app;
            Dispose();
        }

        public void Dispose()
        {
            Lis("DELETE FROM t_tctjbxxb WHERE finterid = @p0", 620002);
        }

        [Fact]
        public void TctVerSettingPicksTheDataVersionAndAnUnknownVersionTakesTheSecond()
        {
            Lis("INSERT INTO t_tctjbxxb (finterid, ybid, brxm) VALUES (@p0, @p1, @p2)", 620002, "2T6001000004", "冯小兰");

            Assert.Equal("Tct_View_Default:冯小兰", app.Requests.TctReportDetail("620002", null));
            Assert.Equal("Tct_View_Second:冯小兰", app.Requests.TctReportDetail("620002", 2));
            Assert.Equal("Tct_View_Four:冯小兰", app.Requests.TctReportDetail("620002", 4));
            Assert.Equal("Tct_View_Second:冯小兰", app.Requests.TctReportDetail("620002", 3));
        }
    }
}
