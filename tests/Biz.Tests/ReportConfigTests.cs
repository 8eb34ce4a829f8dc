/*
 * Runs centre and customer letterheads through biz_ReportConfig on the LIS database. They are
 * added, listed by id, code or part of a name, edited and deleted. Each successful write is
 * expected to return 1, and deleting a missing id returns 0. Dispose clears rows by centre ybid
 * and customer id starting with T12b, both before and after each test.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Report configuration: the centre and customer letterheads kept through biz_ReportConfig. The
    /// tests' rows start with T12b.
    /// </summary>
    public class ReportConfigTests : IClassFixture<WebApplication>, IDisposable
    {
        /// <summary>
        /// Twelve letterhead fields in AddCenterConfig's order, with the ybid first.
        /// </summary>
        private static readonly string[] Centre = { "T12b1", "T12b中心", "T12b Centre", "logo.png", "示例路1号", "310000", "0571-1", "0571-2", "0571-3", "www.t12b.example", "备注一", "备注二" };
        private readonly WebApplication app;

        public ReportConfigTests(WebApplication app)
        {
            this.app = app;
            Dispose();
        }

        public void Dispose()
        {
            Lis("DELETE FROM ReportCenterConfig WHERE ybid LIKE @p0", "T12b%");
            Lis("DELETE FROM ReportCustomerConfig WHERE CustomerID LIKE @p0", "T12b%");
        }

        [Fact]
        public void LetterheadsAreAddedListedEditedAndDeleted()
        {
            Assert.Equal(1, app.Requests.AddCenterConfig(Centre));
            DataRow centre = app.Requests.GetCenterReportList("", "T12b1", "").Rows.Cast<DataRow>().Single();
            // Each column reads back exactly the field that was written.
            Assert.Equal(Centre, new[] { "ybid", "cnname", "enname", "logoimg", "address", "postcode", "tel", "bltel", "fax", "webnet", "remark1", "remark2" }.Select(c => centre[c]));
            string centreId = centre["id"].ToString();
            // The edit turns ybid into T12c1, which Dispose's T12b% pattern does not match, so
            // this test deletes the centre itself.
            Assert.Equal(1, app.Requests.EditCenterConfig(centreId, Centre.Select(f => f.Replace("T12b", "T12c")).ToArray()));
            Assert.Equal("T12c中心", app.Requests.GetCenterReportList(centreId, "", "").Rows[0]["cnname"]);
            Assert.Equal(1, app.Requests.DelCenterConfig(centreId));
            Assert.Empty(app.Requests.GetCenterReportList(centreId, "", "").Rows);

            Assert.Equal(1, app.Requests.AddCustomerConfig("T12b01", "T12b医院", "张检", "", "王批", "", "", "常规", "A4"));
            DataRow customer = app.Requests.GetCustomerConfigList("", "T12b01", "").Rows.Cast<DataRow>().Single();
            // The empty shz, sjdw and center texts read back as false flags, and jyz and pzr as
            // true. ENName carries the " EN" that the wrapper adds.
            Assert.Equal(new object[] { "T12b医院", "T12b医院 EN", true, "张检", false, true, "王批", false, false, "常规", "A4" },
                new[] { "CHName", "ENName", "isDisjyz", "jyz", "isDisshz", "isDispzr", "pzr", "isDissjdw", "isDiscenter", "reporttype", "reportmode" }.Select(c => customer[c]));
            string customerId = customer["id"].ToString();
            // This edit gives shz the text 李审, which is then read back from the shz column.
            Assert.Equal(1, app.Requests.EditCustomerConfig(customerId, "T12b01", "T12b新医院", "", "李审", "", "", ""));
            Assert.Equal("李审", app.Requests.GetCustomerConfigList(customerId, "", "").Rows[0]["shz"]);
            Assert.Equal(1, app.Requests.DelCustomerConfig(customerId));
            Assert.Empty(app.Requests.GetCustomerConfigList(customerId, "", "").Rows);
        }

        [Fact]
        public void ListsFilterByNameInPart()
        {
            app.Requests.AddCenterConfig(Centre);
            // The second centre gets ybid T12b2, and its name becomes T12b分中心.
            app.Requests.AddCenterConfig(Centre.Select(f => f.Replace("中心", "分中心").Replace("T12b1", "T12b2")).ToArray());
            Assert.Equal(new[] { "T12b1", "T12b2" }, app.Requests.GetCenterReportList("", "", "T12b").Rows.Cast<DataRow>().Select(r => r["ybid"]));
            // Null filters behave like empty ones, and the name matches in part. Rows outside the
            // tests are dropped by their ybid prefix.
            Assert.Equal(new[] { "T12b2" }, app.Requests.GetCenterReportList(null, null, "分中心").Rows.Cast<DataRow>().Where(r => r["ybid"].ToString().StartsWith("T12b")).Select(r => r["ybid"]));
            // Deleting an id that does not exist returns 0 and does not throw.
            Assert.Equal(0, app.Requests.DelCenterConfig("-1"));
        }
    }
}
