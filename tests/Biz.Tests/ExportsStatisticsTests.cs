/*
 * Integration tests over a small July 2001 data set: each test instance first deletes and then
 * inserts its rows, and Dispose deletes them again. xUnit builds a new instance per test, so every
 * test starts from the same rows, while the WebApplication fixture is shared across the class. The
 * tests call the Requests wrappers and compare columns flattened to string arrays by Column, or
 * the one-line statistics text.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Bravilia.Report.Model;
using Xunit;
using static Bravilia.Report.Model.Common.BusinessQueryTypeEnum;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Excel exports, hospital lists and statistics on rows of July 2001 that the tests make (keys
    /// beginning Q7): customers Q7A101 (city Q7A1, small area 97002) and Q7B101 (city Q7B1, small
    /// area 97003) of large area 97001 and owner Q7Y1; samples Q7001 (Q7A101: items X1 10 and X2 30),
    /// Q7002 (Q7B101: X1) and Q7003 (Q7A101: X1, status f); Q7A101's prices count at 0.8.
    /// </summary>
    public class ExportsStatisticsTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public ExportsStatisticsTests(WebApplication app)
        {
            this.app = app;
            // Clearing first means the inserts don't meet rows left by a run that never reached
            // Dispose, which would otherwise double the counts and sums.
            Dispose();
            // Arguments line up with @p0, @p1, … in order. The five department ids are the last
            // arguments, @p82 to @p86. In each department row, the third value links 97002 and
            // 97003 to 97001, and the cities 97004 (code Q7A1) and 97005 (code Q7B1) to 97002 and
            // 97003. Item X1 is priced 10 and X2 is priced 30.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, ywmc, printfs, ywy, discount) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, @p5, 0.8), (@p6, @p7, @p8, @p9, @p10, @p11, 1);"
                + "INSERT INTO xt_department VALUES (@p82, @p12, 0, @p13), (@p83, @p14, @p82, @p15), (@p84, @p16, @p82, @p17), "
                + "(@p85, @p18, @p83, @p19), (@p86, @p20, @p84, @p21);"
                + "INSERT INTO a_datapur VALUES (@p22, @p23); INSERT INTO xt_user (logid, username, status) VALUES (@p24, @p25, 0);"
                + "INSERT INTO xt_xmb (yqdh, xmdh, xmmc, price) VALUES (@p26, @p27, @p28, 10), (@p29, @p30, @p31, 30);"
                + "INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm, bblx, lczd, ybzt, cyrq, bgrq) VALUES "
                + "(@p32, @p33, @p34, @p35, @p36, @p37, @p38, @p39, @p40, @p41), "
                + "(@p42, @p43, @p44, @p45, @p46, @p47, @p48, @p49, @p50, @p51), "
                + "(@p52, @p53, @p54, @p55, @p56, @p57, @p58, @p59, @p60, @p61);"
                + "INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz) VALUES (@p62, @p63, @p64, @p65, 1, @p66), "
                + "(@p67, @p68, @p69, @p70, 2, @p71), (@p72, @p73, @p74, @p75, 1, @p76), "
                + "(@p77, @p78, @p79, @p80, 1, @p81)",
                    "Q7A101", "甲医院", "Q7A101", "Hospital A", "A5", "Q7Y1", "Q7B101", "乙医院", "Q7B101", "Hospital B",
                    "A4", "Q7Y1", "华东", "Q7", "苏南", "Q7A", "苏北", "Q7B", "南京", "Q7A1", "徐州", "Q7B1", "q7user", "Q7",
                    "q7staff", "Q7", "Q7YQ", "X1", "乙肝表面抗原", "Q7YQ", "X2", "乙肝e抗原", "Q7YQ", "2001-07-02 09:00",
                    "Q7001", "Q7A1010001", "张三", "血清", "乙肝", "p", "2001-07-01", "2001-07-03", "Q7YQ",
                    "2001-07-05 09:00", "Q7002", "Q7B1010002", "李四", "血清", "体检", "p", "2001-07-04", "2001-07-06",
                    "Q7YQ", "2001-07-08 09:00", "Q7003", "Q7A1010003", "张三", "血清", "乙肝复查", "f", "2001-07-07",
                    "2001-07-09", "Q7YQ", "2001-07-02 09:00", "Q7001", "X1", "阳性", "Q7YQ", "2001-07-02 09:00", "Q7001",
                    "X2", "阴性", "Q7YQ", "2001-07-05 09:00", "Q7002", "X1", "阴性", "Q7YQ", "2001-07-08 09:00", "Q7003",
                    "X1", "阳性", 97001, 97002, 97003, 97004, 97005);
        }

        public void Dispose()
        {
            // The department ids are removed as the range 97001 to 97005, and the export fields
            // are removed by the Q7A101 logid.
            Lis("DELETE FROM lis_xmcdz WHERE yqdh = @p0; DELETE FROM lis_ybxx WHERE yqdh = @p1; DELETE FROM xt_xmb WHERE yqdh = @p2;"
                + "DELETE FROM xt_yymc_print WHERE dh IN (@p3, @p4); DELETE FROM xt_department WHERE id BETWEEN @p8 AND @p9;"
                + "DELETE FROM a_datapur WHERE LoginId = @p5; DELETE FROM xt_user WHERE logid = @p6; DELETE FROM Table_Export_Field WHERE Logid = @p7",
                    "Q7YQ", "Q7YQ", "Q7YQ", "Q7A101", "Q7B101", "q7user", "q7staff", "Q7A101", 97001, 97005);
        }

        private static ReportQueryHelper July(string hospitals = "")
        {
            // Hospitaldh takes a comma-separated list of customer codes. The empty default leaves
            // the customers to the login.
            return new ReportQueryHelper { BeginCyrq = "2001-07-01", EndCyrq = "2001-07-31", Hospitaldh = hospitals };
        }

        private static string[] Column(DataTable table, string column)
        {
            // Convert.ToString turns DBNull into "" and numbers into text, so any column can be
            // compared as strings.
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
        }

        [Fact]
        public void ExcelExportHasTheCaptionsAndOneRowPerResult()
        {
            Hashtable captions;
            // The login q7staff is a plain user rather than a customer login, so it sees both
            // customers' rows.
            DataTable rows = app.Requests.ReportCSExcel(July("Q7A101,Q7B101"), "q7staff", out captions).Tables["listtable"];

            // There is one row per result item: Q7001 has two items and appears twice, and there
            // are four rows in all.
            Assert.Equal(new[] { "Q7A1010001", "Q7A1010001", "Q7B1010002", "Q7A1010003" }, Column(rows, "ybid"));
            Assert.Equal(new[] { "1", "2", "3", "4" }, Column(rows, "ID"));
            Assert.Equal(new[] { "乙肝表面抗原", "乙肝e抗原", "乙肝表面抗原", "乙肝表面抗原" }, Column(rows, "xmmc"));
            Assert.Equal(rows.Columns.Count, captions.Count);
            Assert.DoesNotContain("未知", captions.Values.Cast<string>());
            Assert.Equal("条码号", captions["ybid"]);
            Assert.Equal("标本名称", captions["mc"]);
        }

        [Fact]
        public void ExportsKeepToTheLoginsCustomersAndTheFilters()
        {
            Hashtable captions;
            // The customer login Q7A101 keeps only its own samples, even though both customers are
            // asked for.
            Assert.Equal(new[] { "Q7A1010001", "Q7A1010001", "Q7A1010003" },
                Column(app.Requests.ReportCSExcel(July("Q7A101,Q7B101"), "Q7A101", out captions).Tables[0], "ybid"));
            Assert.Equal(new[] { "Q7B1010002" }, Column(app.Requests.ReportCSExcel(July("Q7B101"), "q7staff", out captions).Tables[0], "ybid"));

            // The name fragment matches samples Q7001 and Q7003 and leaves out Q7002.
            ReportQueryHelper query = July();
            query.Brxm = "张";
            query.Logid = "q7staff";
            query.Ybzt = "";
            DataSet[] velraRex = app.Requests.VelraRex(query, new[] { "Q7YQ", "Q7YQ" }, new[] { "2001-07-02 09:00:00", "2001-07-05 09:00:00" }, new[] { "Q7001", "Q7002" });
            // The later sample, Q7003, comes first.
            Assert.Equal(new[] { "Q7A1010003", "Q7A1010001" }, Column(velraRex[0].Tables["yblist"], "ybid"));
            // The detail list uses only the first key, Q7001, which has items X1 and X2.
            Assert.Equal(new[] { "X1", "X2" }, Column(velraRex[1].Tables["ybDetaillist"], "xmdh"));
            Assert.Equal(new[] { "Q7001", "Q7002" }, Column(velraRex[2].Tables["lis_ybxx"], "ybbh"));
            // Both keys are printed: Q7001's two results plus Q7002's one.
            Assert.Equal(3, velraRex[2].Tables["lis_xmcdz"].Rows.Count);
            // The export numbers its three rows: Q7001's two items and Q7003's one.
            Assert.Equal(new[] { "1", "2", "3" }, Column(velraRex[3].Tables["Exportlist"], "ID"));

            // VelraRexList changes this same query object, so the filters add up. The diagnosis
            // case still has status "f", and the login case keeps both.
            Assert.Equal(new[] { "Q7A1010003" }, Column(VelraRexList(query, q => q.Ybzt = "f"), "ybid"));
            Assert.Equal(new[] { "Q7A1010003" }, Column(VelraRexList(query, q => q.Lczd = "复查"), "ybid"));
            // None of the name-matched samples belongs to customer Q7B101, so its login gets an
            // empty list.
            Assert.Empty(VelraRexList(query, q => q.Logid = "Q7B101").Rows.Cast<DataRow>());
        }

        private DataTable VelraRexList(ReportQueryHelper query, Action<ReportQueryHelper> filter)
        {
            // The filter is applied in place, so later calls keep the earlier changes.
            filter(query);
            // Only the first table of the sample list is returned. The other arrays merely satisfy
            // the call.
            return app.Requests.VelraRex(query, new[] { "Q7YQ" }, new[] { "2001-07-02" }, new[] { "Q7001" })[0].Tables[0];
        }

        [Fact]
        public void HospitalCustomerAndPrintFormListsAndExportColumns()
        {
            // Print form A5 picks hospital Q7A101. Sample number Q7002 leads to its customer
            // Q7B101. The print forms of Q7A101 give A5.
            DataSet[] lists = app.Requests.ReportCSLists(July(), "A5", "Q7002", "Q7A101");
            Assert.Equal(new[] { "Q7A101" }, Column(lists[0].Tables["HospitalTable"], "dh"));
            Assert.Equal(new[] { "1" }, Column(lists[0].Tables["HospitalTable"], "Num"));
            Assert.Equal("Hospital A", lists[0].Tables[0].Rows[0]["ywmc"]);
            Assert.Equal(new[] { "Q7B101" }, Column(lists[1].Tables["CustomerTable"], "dh"));
            Assert.Equal(new[] { "A5" }, Column(lists[2].Tables["PrintfsTable"], "printfs"));

            app.Requests.EditExportField("Q7A101", "ybid", "条码号");
            // After two edits for the same logid there is still one stored row, holding the second
            // edit's comma-joined fields, so an edit replaces the stored row rather than adding
            // one.
            DataTable fields = app.Requests.EditExportField("Q7A101", "ybid,brxm", "条码号,姓名").Tables["FieldTable"];
            Assert.Equal(new[] { "ybid,brxm" }, Column(fields, "En"));
            Assert.Equal(new[] { "条码号,姓名" }, Column(fields, "Zh"));
        }

        [Fact]
        public void StatisticsAddUpToTheTotals()
        {
            // July holds items worth 60 in total: Q7A101 has 10+30+10 = 50 over three items,
            // discounted ×0.8 to 40, and Q7B101 has 10 over one item. The shares follow from this:
            // 50/60 = 83.33, 3/4 = 75.00 and 40/50 = 80.00.
            Assert.Equal("97002:50.00/3/40.00/83.33/75.00/80.00;97003:10.00/1/10.00/16.67/25.00/20.00;60.00/4/50.00/2 区域对比_小区对比",
                app.Requests.SearchCompStatList(区域对比_小区对比, "97002,97003"));

            DataTable total = app.Requests.GetTotal("2001-07-01", "2001-07-31").Tables["rpt_statReport"];
            // The shared database may hold other customers, so only Q7 rows are kept. Rows whose
            // dh is not a string, such as DBNull, also pass, which keeps the summary row.
            DataRow[] rows = total.Rows.Cast<DataRow>().Where(r => !(r["dh"] is string) || ((string)r["dh"]).StartsWith("Q7")).ToArray();
            Assert.Equal(new[] { "Q7A101:1/2", "Q7B101:1/1" }, rows.Take(2).Select(r => r["dh"] + ":" + r["ybsl"] + "/" + r["xmsl"]));
            Assert.Equal("合计", rows.Last()["mc"]);
            Assert.Equal(2L, Convert.ToInt64(rows.Last()["ybsl"]));
        }

        [Fact]
        public void DrillDownGoesFromAreaToCityToCustomer()
        {
            // Large area 97001 holds both customers, so its one row carries the full totals and
            // 100% shares.
            Assert.Equal("97001:60.00/4/50.00/100.00/100.00/100.00;60.00/4/50.00/1 区域对比_大区对比", app.Requests.SearchCompStatList(区域对比_大区对比, "97001"));
            // The children of 97001 are its two small areas, so drilling down equals asking for
            // them directly.
            Assert.Equal(app.Requests.SearchCompStatList(区域对比_小区对比, "97002,97003"), app.Requests.GetChildCompare(区域对比_大区对比, "97001", null));
            // Below a small area the rows are keyed by city code (Q7A1), not by department id.
            Assert.Equal("Q7A1:50.00/3/40.00/100.00/100.00/100.00;50.00/3/40.00/1 区域对比_城市对比", app.Requests.GetChildCompare(区域对比_小区对比, "97002", null));
            // Below a city the level switches to the hospital comparison, and the login decides
            // which customers count.
            Assert.Equal("Q7A101:50.00/3/40.00/100.00/100.00/100.00;50.00/3/40.00/1 组织结构对比_医院对比", app.Requests.GetChildCompare(区域对比_城市对比, "Q7A1", "q7user"));
            Assert.Equal("Q7Y1:60.00/4/50.00/100.00/100.00/100.00;60.00/4/50.00/1 组织结构对比_营销人对比", app.Requests.SearchCompStatList(组织结构对比_营销人对比, "Q7Y1"));
            // Below owner Q7Y1 are both customers, giving the same numbers as the small-area
            // split.
            Assert.Equal("Q7A101:50.00/3/40.00/83.33/75.00/80.00;Q7B101:10.00/1/10.00/16.67/25.00/20.00;60.00/4/50.00/2 组织结构对比_医院对比",
                app.Requests.GetChildCompare(组织结构对比_营销人对比, "Q7Y1", "q7user"));

            // No children (a login without the customers, or the last level): no query, default totals.
            Assert.Equal("/// 区域对比_大区对比", app.Requests.GetChildCompare(区域对比_城市对比, "Q7A1", "q7none"));
            Assert.Equal("/// 区域对比_大区对比", app.Requests.GetChildCompare(组织结构对比_医院对比, "Q7A101", "q7user"));
        }

        [Fact]
        public void StatisticsAndTheirListsKeepToTheChosenUnitsItemsAndLogin()
        {
            Assert.Equal("Q7B101:10.00/1/10.00/100.00/100.00/100.00;10.00/1/10.00/1 组织结构对比_医院对比", app.Requests.SearchCompStatList(组织结构对比_医院对比, "Q7B101"));
            // Limiting the items to X2 leaves Q7A101 one item worth 30, discounted to 30×0.8 = 24.
            Assert.StartsWith("Q7A101:30.00/1/24.00/", app.Requests.SearchCompStatList(组织结构对比_医院对比, "Q7A101", "Q7YQ", "X2"));
            // With plUnion "1" the item list no longer narrows the figures, which go back to
            // 50/3/40.
            Assert.StartsWith("Q7A101:50.00/3/40.00/", app.Requests.SearchCompStatList(组织结构对比_医院对比, "Q7A101", "Q7YQ", "X2", "1"));

            // For q7user the counts are 1 large area, 2 small areas, 2 cities and 1 owner,
            // followed by both customers' codes.
            Assert.Equal(new[] { "1", "2", "2", "1", "Q7A101", "Q7B101" }, app.Requests.AnalyzeLists("q7user"));
            // A login without rows in the data tables gets four zero counts and no hospitals.
            Assert.Equal(new[] { "0", "0", "0", "0" }, app.Requests.AnalyzeLists("q7none"));
        }
    }
}
