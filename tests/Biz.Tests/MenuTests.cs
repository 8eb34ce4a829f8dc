/*
 * Checks that the report site's menus for a direction and the buttons for a menu id come back from
 * the centre database in sort order, with rows at status 0 left out. The constructor calls Dispose
 * so that rows left by an earlier run are gone before the test. xUnit calls Dispose again
 * afterwards.
 */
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
            // The two statements run in one call, with @p0 and @p1 taken in order from the
            // trailing arguments.
            Center("DELETE FROM ReportMenu WHERE Direction = @p0; DELETE FROM ReportButton WHERE menuid = @p1", "T1", "T12m");
        }

        [Fact]
        public void MenusAndButtonsInForceAreListedInTheirOrder()
        {
            // The rows go in with sort 2, then sort 1, then a third row at status 0. Expecting a,
            // b and x, y therefore proves both the ascending sort and that status 0 is dropped.
            Center("INSERT INTO ReportMenu (MenuName, Direction, MenuSort, status) VALUES (@p0, @p1, 2, 1), (@p2, @p3, 1, 1), (@p4, @p5, 0, 0);"
                + "INSERT INTO ReportButton (menuid, ButtonName, ButtonSort, status) VALUES (@p6, @p7, 2, 1), (@p8, @p9, 1, 1), (@p10, @p11, 0, 0)",
                "b", "T1",
                "a", "T1",
                "off", "T1",
                "T12m", "y",
                "T12m", "x",
                "T12m", "off");

            Assert.Equal(new[] { "a", "b" }, HospitalTests.Column(app.Requests.GetReportMenus("T1"), "MenuName"));
            Assert.Equal(new[] { "x", "y" }, HospitalTests.Column(app.Requests.GetReportButtons("T12m"), "ButtonName"));
        }
    }
}
