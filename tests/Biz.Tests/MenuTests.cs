using System;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The report site's menus and buttons on the MariaDB schema. The test writes its own direction
    /// (T1) and menu id (T12m) and removes them.
    /// </summary>
    public class MenuTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public MenuTests(WebApplication app)
        {
            this.app = app;
            Dispose();
        }

        public void Dispose()
        {
            Center("DELETE FROM ReportMenu WHERE Direction = 'T1'; DELETE FROM ReportButton WHERE menuid = 'T12m'");
        }

        [Fact]
        public void MenusAndButtonsInForceAreListedInTheirOrder()
        {
            Center("INSERT INTO ReportMenu (MenuName, Direction, MenuSort, status) VALUES ('b', 'T1', 2, 1), ('a', 'T1', 1, 1), ('off', 'T1', 0, 0);"
                + "INSERT INTO ReportButton (menuid, ButtonName, ButtonSort, status) VALUES ('T12m', 'y', 2, 1), ('T12m', 'x', 1, 1), ('T12m', 'off', 0, 0)");

            Assert.Equal(new[] { "a", "b" }, HospitalTests.Column(app.Requests.GetReportMenus("T1"), "MenuName"));
            Assert.Equal(new[] { "x", "y" }, HospitalTests.Column(app.Requests.GetReportButtons("T12m"), "ButtonName"));
        }
    }
}
