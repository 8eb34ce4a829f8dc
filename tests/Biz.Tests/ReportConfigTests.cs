using System;
using System.Data;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Report configuration: the centre and customer letterheads kept through biz_ReportConfig, and
    /// the letterheads of the database read into a report. The tests' rows start with T12b.
    /// </summary>
    public class ReportConfigTests : IClassFixture<WebApplication>, IDisposable
    {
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
            Center("DELETE FROM T_ReportConfig WHERE BraviliaName LIKE @p0", "T12b%");
            Center("DELETE FROM T_ReportCate WHERE ReportName LIKE @p0", "T12b%");
        }

        [Fact]
        public void LetterheadsAreAddedListedEditedAndDeleted()
        {
            Assert.Equal(1, app.Requests.AddCenterConfig(Centre));
            DataRow centre = app.Requests.GetCenterReportList("", "T12b1", "").Rows.Cast<DataRow>().Single();
            Assert.Equal(Centre, new[] { "ybid", "cnname", "enname", "logoimg", "address", "postcode", "tel", "bltel", "fax", "webnet", "remark1", "remark2" }.Select(c => centre[c]));
            string centreId = centre["id"].ToString();
            Assert.Equal(1, app.Requests.EditCenterConfig(centreId, Centre.Select(f => f.Replace("T12b", "T12c")).ToArray()));
            Assert.Equal("T12c中心", app.Requests.GetCenterReportList(centreId, "", "").Rows[0]["cnname"]);
            Assert.Equal(1, app.Requests.DelCenterConfig(centreId));
            Assert.Empty(app.Requests.GetCenterReportList(centreId, "", "").Rows);

            Assert.Equal(1, app.Requests.AddCustomerConfig("T12b01", "T12b医院", "张检", "", "王批", "", "", "常规", "A4"));
            DataRow customer = app.Requests.GetCustomerConfigList("", "T12b01", "").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "T12b医院", "T12b医院 EN", true, "张检", false, true, "王批", false, false, "常规", "A4" },
                new[] { "CHName", "ENName", "isDisjyz", "jyz", "isDisshz", "isDispzr", "pzr", "isDissjdw", "isDiscenter", "reporttype", "reportmode" }.Select(c => customer[c]));
            string customerId = customer["id"].ToString();
            Assert.Equal(1, app.Requests.EditCustomerConfig(customerId, "T12b01", "T12b新医院", "", "李审", "", "", ""));
            Assert.Equal("李审", app.Requests.GetCustomerConfigList(customerId, "", "").Rows[0]["shz"]);
            Assert.Equal(1, app.Requests.DelCustomerConfig(customerId));
            Assert.Empty(app.Requests.GetCustomerConfigList(customerId, "", "").Rows);
        }

        [Fact]
        public void BranchLetterheadOfTheDatabaseFillsTheReportsConfigurationRow()
        {
            Center("INSERT INTO T_ReportConfig (BraviliaName, Hospital, TitleEnName, LogImgUrl, Address, Zipcode, Tel, Fax, SiteUrl, RptRmk1, RptRmk2, Bltel) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                    "T12b杭州", "T12b检验中心", "T12b Lab", "logo.png", "示例路1号", "310000", "0571-1", "0571-3",
                    "www.t12b.example", "备注一", "备注二", "0571-2");
            Center("INSERT INTO T_ReportCate (CateId, ReportName, BraviliaArea, TeportRepx, IsShowSJHosp) VALUES (0, @p0, @p1, @p2, 1)",
                "T12b常规报告", "T12b杭州", "rptT12b.repx");

            DataRow info = app.Requests.ReadRptConfig("T12b杭州", "T12b常规报告").Rows.Cast<DataRow>().Single();

            Assert.Equal(new[] { "T12b检验中心", "T12b常规报告", "T12b Lab", "logo.png", "logo.png", "示例路1号", "310000", "0571-1", "0571-3", "www.t12b.example", "备注一", "备注二", "0571-2" },
                info.ItemArray);
        }

        [Fact]
        public void ListsFilterByNameInPartAndEditingACustomerKeepsItsReportTypeAndMode()
        {
            app.Requests.AddCenterConfig(Centre);
            app.Requests.AddCenterConfig(Centre.Select(f => f.Replace("中心", "分中心").Replace("T12b1", "T12b2")).ToArray());
            Assert.Equal(new[] { "T12b1", "T12b2" }, app.Requests.GetCenterReportList("", "", "T12b").Rows.Cast<DataRow>().Select(r => r["ybid"]));
            Assert.Equal(new[] { "T12b2" }, app.Requests.GetCenterReportList(null, null, "分中心").Rows.Cast<DataRow>().Where(r => r["ybid"].ToString().StartsWith("T12b")).Select(r => r["ybid"]));
            Assert.Equal(0, app.Requests.DelCenterConfig("-1"));

            app.Requests.AddCustomerConfig("T12b01", "T12b医院", "", "", "", "", "", "病理", "A5");
            string id = app.Requests.GetCustomerConfigList("", "T12b01", "").Rows[0]["id"].ToString();
            app.Requests.EditCustomerConfig(id, "T12b01", "T12b医院", "", "", "", "送检单位", "");
            DataRow customer = app.Requests.GetCustomerConfigList(id, "", "").Rows[0];
            Assert.Equal(new object[] { true, "送检单位", "病理", "A5" }, new[] { "isDissjdw", "sjdw", "reporttype", "reportmode" }.Select(c => customer[c]));
        }
    }
}
