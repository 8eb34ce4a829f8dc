/*
 * Integration tests of the ReportWebBiz list queries. The constructor clears and then inserts
 * T13A-keyed rows in the LIS database and one report-centre row, and Dispose deletes them by LIKE
 * 'T13A%'. Methods are called by name through Requests.Lis via List, which always passes the logid
 * T13Alog1 and a construction strategy. Results are compared as single columns turned into string
 * arrays.
 */
using System;
using System.Data;
using System.Linq;
using Bravilia.Report.Model;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The LIS query lists of ReportWebBiz on rows the tests write (codes starting with "T13A"):
    /// customers T13A01 (login T13Alog1) and T13A02 (T13Alog2), centre user T13Aadm; clinical
    /// samples 1-4 of instrument T13AYQ tested on 2013-01-13/14 (2 has an HPV item, 4 is not
    /// finished, 3 is T13A02's), microbiology sample T13AX1 and one pathology-database sample of
    /// each kind, named after it.
    /// </summary>
    public class LisListTests : IClassFixture<WebApplication>, IDisposable
    {
        /// <summary>
        /// The order matches the calls array of the microbiology/pathology test index by index.
        /// Each pathology row puts its kind in bllx, blbh and brxm, so a list's brxm shows which
        /// kind it returned.
        /// </summary>
        private static readonly string[] Kinds = { "cgbl", "xbbl", "xbbl24", "xbbl36", "xbblgs", "ts", "tctbl", "tctblka", "ycbl", "yfbl", "pqny", "bxbfx" };
        private readonly WebApplication app;
        /// <summary>
        /// The report-centre insert leaves Id to the database, so it is read back and kept as text.
        /// </summary>
        private readonly string reportId;

        public LisListTests(WebApplication app)
        {
            this.app = app;
            // Clearing first keeps rows from a run that never reached Dispose from doubling the
            // lists.
            Dispose();
            // Arguments line up with @p0, @p1, … in order. The sample statuses are 1 s, 2 p, 3 s
            // and 4 j, and sample 2 is stamped 2013-01-13 15:00. Sample 1 has a GLU result of 7.1
            // with flag g. Sample 2 has H16 with no flag and GLU 4.0 with flag z. The microbiology
            // sample T13AX1 has a culture item (xmbh 1) and a susceptibility item (xmbh 2), with
            // one detail row.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5);"
                + "INSERT INTO xt_user (logid, status) VALUES (@p6, 0);"
                + "INSERT INTO xt_bbzl (dh, mc) VALUES (@p7, @p8); INSERT INTO xt_yqb (yqdh, pzr) VALUES (@p9, @p10);"
                + "INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, yytm, brxm, cyrq, ybzt, bbzl, lczd) VALUES "
                + "(@p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20),"
                + "(@p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29, @p30),"
                + "(@p31, @p32, @p33, @p34, @p35, @p36, @p37, @p38, @p39, @p40),"
                + "(@p41, @p42, @p43, @p44, @p45, @p46, @p47, @p48, @p49, @p50);"
                + "INSERT INTO xt_xmb (yqdh, xmdh, ywmc, xmmc, ismr, xmlx) VALUES (@p51, @p52, @p53, @p54, @p55, @p56), (@p57, @p58, @p59, @p60, @p61, @p62);"
                + "INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj) VALUES (@p63, @p64, @p65, @p66, 1, @p67, @p68),"
                + "(@p69, @p70, @p71, @p72, 2, @p73, @p74), (@p75, @p76, @p77, @p78, 1, @p79, @p80);"
                + "INSERT INTO xj_ybxx (ybbh, byh, brxm, brnl, nllx, cyrq, cdrq, ybzt) VALUES (@p81, @p82, @p83, @p84, @p85, @p86, @p87, @p88);"
                + "INSERT INTO xj_xmcdz (ybbh, xmdh, xmbh, lxxh, xmmc, jg, jg2) VALUES (@p89, @p90, 2, 1, @p91, @p92, @p93), (@p94, @p95, 1, 1, @p96, @p97, @p98);"
                + "INSERT INTO xj_xmcdz_detail (ybbh, xmbh, xh, ywmc, jg) VALUES (@p99, 2, 1, @p100, @p101);"
                + "INSERT INTO t_bb_zd_tsreport (id, mc) VALUES (@p102, @p103)",
                    "T13A01", "T13A一院", "T13Alog1", "T13A02", "T13A二院", "T13Alog2", "T13Aadm", "T13Ab", "血清", "T13AYQ",
                    "T13Ap", "T13AYQ", "2013-01-13", "1", "T13A010001", "T13AY1", "张一", "2013-01-12 09:00", "s",
                    "T13Ab", "感冒", "T13AYQ", "2013-01-13 15:00", "2", "T13A010002", "T13AY2", "李二", "2013-01-12", "p",
                    "T13Ab", "", "T13AYQ", "2013-01-13", "3", "T13A020001", "T13AY3", "张三", "2013-01-12", "s", "T13Ab",
                    "", "T13AYQ", "2013-01-14", "4", "T13A010003", "T13AY4", "钱四", "2013-01-12", "j", "T13Ab", "",
                    "T13AYQ", "GLU", "GLU", "葡萄糖", "1", "1", "T13AYQ", "H16", "HPV16", "HPV16型", "", "1", "T13AYQ",
                    "2013-01-13", "1", "GLU", "7.1", "g", "T13AYQ", "2013-01-13 15:00", "2", "H16", "阳性", "", "T13AYQ",
                    "2013-01-13 15:00", "2", "GLU", "4.0", "z", "T13AX1", "T13A010009", "孙五", "3", "2", "2013-01-12",
                    "2013-01-13", "s", "T13AX1", "YM", "药敏", "见下", "", "T13AX1", "PY", "培养", "大肠埃希菌", "g", "T13AX1",
                    "阿莫西林", "S", "T13AR", "T13A质谱");
            // Each kind gets its own insert, reusing @p0 for its type, number and name.
            foreach (string kind in Kinds)
                Lis("INSERT INTO t_bljbxxb (bllx, blbh, ybid, brxm, jstime, ispic, cpcode, id_report) VALUES (@p0, @p0, @p1, @p0, @p2, @p3, @p4, @p5)",
                    kind, "T13A010008", "2013-01-13 10:00", "1", "T13Ac", "T13AR");
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Sjrq, Ybzt, ReportType, Bglx, Bbzl, PrintCount) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, 1)",
                    "T13A01", "T13A010001", "张一", "T13AYQ", "2013-01-13", "1", "2013-01-13 10:00", "s", "常规报告",
                    "T13AG", "T13Ab");
            // Center evidently returns the first value as a string, which ClinicalDetail later
            // uses as an int or as "Id_1".
            reportId = Center("SELECT Id FROM T_ReportCenter WHERE Ybid = @p0", "T13A010001");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0; DELETE FROM xt_user WHERE logid LIKE @p1;"
                + "DELETE FROM xt_bbzl WHERE dh LIKE @p2; DELETE FROM xt_yqb WHERE yqdh LIKE @p3; DELETE FROM lis_ybxx WHERE yqdh LIKE @p4;"
                + "DELETE FROM xt_xmb WHERE yqdh LIKE @p5; DELETE FROM lis_xmcdz WHERE yqdh LIKE @p6; DELETE FROM xj_ybxx WHERE ybbh LIKE @p7;"
                + "DELETE FROM xj_xmcdz WHERE ybbh LIKE @p8; DELETE FROM xj_xmcdz_detail WHERE ybbh LIKE @p9;"
                + "DELETE FROM t_bb_zd_tsreport WHERE id LIKE @p10; DELETE FROM t_bljbxxb WHERE ybid LIKE @p11",
                    "T13A%", "T13A%", "T13A%", "T13A%", "T13A%", "T13A%", "T13A%", "T13A%", "T13A%", "T13A%", "T13A%",
                    "T13A%");
            Center("DELETE FROM T_ReportCenter WHERE Khdh LIKE @p0", "T13A%");
        }

        [Fact]
        public void ClinicalAndHpvListsHoldTheSamplesOfTheLogin()
        {
            // Samples 1 to 3 were tested on 13 January and sample 4 on the 14th, and login
            // T13Alog1 owns samples 1, 2 and 4. The day therefore holds samples 1 and 2.
            ReportQueryHelper day = new ReportQueryHelper { Logid = "T13Alog1", Begincdrq = "2013-01-13", Endcdrq = "2013-01-13" };

            DataSet list = List("Default", "ClinicalList", day);
            Assert.Equal(new[] { "T13A010002", "T13A010001" }, Column(list, "listtable", "ybid"));
            // The list total is 2. Of the two samples, only sample 1 has a report-centre row, with
            // PrintCount 1.
            Assert.Equal(new[] { "2", "1" }, new[] { Column(list, "total", "total")[0], Column(list, "printtotal", "printtotal")[0] });
            // Only sample 2 has the H16 item.
            Assert.Equal(new[] { "T13A010002" }, Column(List("Default", "HPV32List", day), "listtable", "ybid"));
            DataSet all = List("Default", "ClinicalAll", day);
            Assert.Equal(new[] { "李二", "张一" }, Column(all, "lis_ybxx", "brxm"));
            // Results come sample by sample, sample 2 first: its GLU (item number 1), then H16,
            // then sample 1's GLU.
            Assert.Equal(new[] { "4.0", "阳性", "7.1" }, Column(all, "lis_xmcdz", "xmcdz"));
            Assert.Equal(new[] { "GLU", "HPV16", "GLU" }, Column(List("Execl", "ClinicalListExecl", day), "execl", "ywmc"));
            // A null strategy uses the plain ReportWebBiz constructor, so the logid passed to Lis
            // is ignored.
            Assert.Equal(new[] { "4.0", "阳性" }, Column(List(null, "DataQuery", day), "DataQuery", "xmcdz"));
            // The test date is written with seconds to match sample 2's stamp.
            Assert.Equal(new[] { "GLU", "HPV16" }, Column(List(null, "ClinicalDetail", "T13AYQ", "2013-01-13 15:00:00", "2"), "Detailtable", "ywmc"));
            // Lis picks the overload from the arguments' runtime types, so the parsed int reaches
            // the report-centre Id overload. Sample 1's flag g comes back as ↑.
            Assert.Equal(new[] { "↑" }, Column(List(null, "ClinicalDetail", int.Parse(reportId)), "Detailtable", "gdbj"));
            // The string form "Id_1" reaches the string overload and returns sample 1's result.
            Assert.Equal(new[] { "7.1" }, Column(List(null, "ClinicalDetail", reportId + "_1"), "Detailtable", "xmcdz"));
            Assert.Equal(new[] { "7.1" }, Column(List(null, "ClinicalDetailByybId", "T13A010001"), "Detailtable", "xmcdz"));
            Assert.Equal(new[] { "张一" }, Column(List(null, "GetYbxxByYbid", "T13A010001"), "Detailtable", "brxm"));
            // A non-DataSet result, here the count of sample 2's two items, is passed back
            // unchanged.
            Assert.Equal(2, app.Requests.Lis(null, null, "JustXmCount", "T13AYQ", "2013-01-13 15:00:00", "2"));
            Assert.Equal(new[] { "GLU", "HPV16" }, Column(List(null, "GetProjectList", "T13AYQ", "2013-01-13 15:00:00", "2"), "ProjectTable", "ywmc"));
            // The DateTime and int arguments select that exact overload. The centre row's type and
            // Bglx lead to sample 1's specimen.
            DataSet byType = List(null, "GetReportByReportType", 0, new DateTime(2013, 1, 13), new DateTime(2013, 1, 14), "常规报告", 1, "T13AG");
            Assert.Equal(new[] { "血清" }, Column(byType, "ds", "bbzl"));
        }

        [Fact]
        public void EveryStrategyListsTheSameSamplesButMergeReportOnlyMicroorganism()
        {
            ReportQueryHelper day = new ReportQueryHelper { Logid = "T13Alog1", Begincdrq = "2013-01-13", Endcdrq = "2013-01-13" };

            // The Default and Biz strategies both take the login and return the same samples in
            // the same order.
            Assert.Equal(Column(List("Default", "ClinicalList", day), "listtable", "ybid"), Column(List("Biz", "ClinicalList", day), "listtable", "ybid"));
            Assert.Equal(Column(List("Default", "ClinicalAll", day), "lis_xmcdz", "xmcdz"), Column(List("Biz", "ClinicalAll", day), "lis_xmcdz", "xmcdz"));
            Assert.Equal(new[] { "T13A010002" }, Column(List("Biz", "HPV32List", day), "listtable", "ybid"));
            Assert.Equal(new[] { "孙五" }, Column(List("Biz", "Microorganism", day), "listtable", "brxm"));
            Assert.Equal(new[] { "孙五" }, Column(List("Merge", "Microorganism", day), "listtable", "brxm"));
            foreach (string method in new[] { "ClinicalList", "ClinicalAll", "HPV32List" })
                Assert.Equal("The method or operation is not implemented.", Assert.Throws<InvalidOperationException>(() => List("Merge", method, day)).Message);
        }

        [Fact]
        public void ListsShowTheLoginsCustomersOfTheAskedHospitalsStatusesAndDays()
        {
            // Each call covers both test days, and hospitals are passed comma-separated.
            Func<string, string, string, string, string, string[]> ybids = (logid, hospitals, status, name, owner) => Column(List("Default", "ClinicalList",
                new ReportQueryHelper { Logid = logid, Hospitaldh = hospitals, Ybzt = status, Brxm = name, BusiUser = owner, Begincdrq = "2013-01-13", Endcdrq = "2013-01-14" }), "listtable", "ybid");
            // Only T13A02 gets an owner, which the owner filter at the fifth case picks out.
            Lis("UPDATE xt_yymc_print SET ywy = @p0 WHERE dh = @p1", "T13Aw", "T13A02");

            // Status "f" returns samples 1 to 3 (statuses s, p, s) and leaves out sample 4 (j). An
            // empty status returns all four.
            Assert.Equal(new[] { "T13A010002", "T13A010001", "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "f", "", ""));
            Assert.Equal(new[] { "T13A010003", "T13A010002", "T13A010001", "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "", "", ""));
            Assert.Equal(new[] { "T13A010003" }, ybids("T13Aadm", "T13A01,T13A02", "j", "", ""));
            Assert.Equal(new[] { "T13A020001" }, ybids("T13Aadm", "T13A02", "f", "", ""));
            Assert.Equal(new[] { "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "f", "", "T13Aw"));
            // Without hospitals, the login's own customer decides which samples are listed.
            Assert.Equal(new[] { "T13A020001" }, ybids("T13Alog2", "", "f", "", ""));
            // The name fragment matches samples 1 and 3.
            Assert.Equal(new[] { "T13A010001", "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "f", "张", ""));
            // A hospital outside the login's customers gives an empty list.
            Assert.Empty(ybids("T13Alog2", "T13A01", "f", "", ""));
        }

        [Fact]
        public void MicrobiologyPathologyTctAndSpecialListsHoldTheirSamples()
        {
            // The pathology lists take the sampling-date bounds, and the centre user sees every
            // customer.
            ReportQueryHelper day = new ReportQueryHelper { Logid = "T13Aadm", BeginCyrq = "2013-01-13", EndCyrq = "2013-01-13" };
            string[] calls = { "GetPathologyReport", "GetCellblQuery", "GetCellblQuery24", "GetCellblQuery36", "GetCellblQuery66", "GetCqscList", "GetTCTReport", "GetTCTReportka", "GetBoneReport", "GerSpecialReport", "GetpqlyQuery", "GeCellQuery" };

            // Each call returns only the row of its paired kind.
            for (int i = 0; i < calls.Length; i++)
                Assert.Equal(new[] { Kinds[i] }, Column(List(null, calls[i], day), "listtable", "brxm"));
            Assert.Equal(new[] { "yfbl" }, Column(List(null, "GeMoleculeQuery", day), "listtable", "brxm"));
            Assert.Equal(new[] { "ts" }, Column(List(null, "GetSpecialQuery", day), "listtable", "brxm"));
            Assert.Equal("1", Column(List(null, "GetBoneReport", day), "sum", "total")[0]);
            // The Finterid from the list is the key GetTCTReportByIDka expects.
            string ka = Column(List(null, "GetTCTReportka", day), "listtable", "Finterid")[0];
            Assert.Equal(new[] { "tctblka" }, Column(List(null, "GetTCTReportByIDka", ka), "dtGJTL", "brxm"));
            Assert.Contains("T13A质谱", Column(List(null, "SpecialReportType"), "listtable", "mc"));
            // Sample 1 was sampled on the 12th, and its centre row's Bglx T13AG selects it.
            Assert.Equal(new[] { "T13A010001" }, Column(List(null, "GetGJJCReport", new ReportQueryHelper { Logid = "T13Alog1", BeginCyrq = "2013-01-12", EndCyrq = "2013-01-12" }, "T13AG"), "listtable", "ybid"));
            Assert.Equal(new[] { "7.1" }, Column(List(null, "GetGJJCRpt", "T13AYQ", "2013-01-13 00:00:00", "1"), "lis_xmcdz", "xmcdz"));
            // This method returns a DataTable directly, so Column takes the table.
            Assert.Equal(new[] { "★GLU" }, Column((DataTable)app.Requests.Lis(null, null, "GetYNSpecialProductJg", "T13AY1", "2013-01-12", "T13A01"), "ywmc"));
            Assert.Equal(new[] { "张一" }, Column(((DataSet)app.Requests.Lis(null, null, "GetYNSpecialProductybxx", "T13AYQ", "2013-01-13", "1")).Tables[0], "brxm"));

            // The microbiology lists filter by test date, so they get their own query.
            ReportQueryHelper tested = new ReportQueryHelper { Logid = "T13Aadm", Begincdrq = "2013-01-13", Endcdrq = "2013-01-13" };
            DataSet micro = List(null, "QueryAllMicroorganism", tested);
            Assert.Equal(new[] { "孙五" }, Column(micro, "xj_ybxx", "brxm"));
            // The items come in xmbh order: the culture item (1) before the susceptibility item
            // (2).
            Assert.Equal(new[] { "培养", "药敏" }, Column(micro, "xj_xmcdz", "xmmc"));
            Assert.Equal(new[] { "阿莫西林" }, Column(micro, "xj_xmcdz_detail", "ywmc"));
            Assert.Contains("T13AX1", Column(List(null, "GetMicroorganismList", tested), "listtable", "ybbh"));
            Assert.Equal(new[] { "培养", "药敏" }, Column(List(null, "GetMicroorganismDetailList", "T13AX1"), "DetailTable", "xmmc"));
            // The age comes back as formatted text.
            Assert.Equal(new[] { "3月" }, Column((DataTable)app.Requests.Lis(null, null, "GetXjYbxxToDataTable", "T13A010009"), "brnl"));
            // The flags follow the same xmbh order: the culture item's g shows as ↑, and the other
            // item is blank.
            Assert.Equal(new[] { "↑", "" }, Column((DataTable)app.Requests.Lis(null, null, "GeXJDetailToDataTable", "T13AX1"), "gdbj"));
        }

        [Fact]
        public void PathologyListsFilterByNumberPicturesProductAndReportType()
        {
            // The helper fills in the login and the day on the given query, so each case sets only
            // its own filter.
            Func<ReportQueryHelper, string, string[]> names = (query, call) =>
            {
                query.Logid = "T13Aadm";
                query.BeginCyrq = query.EndCyrq = "2013-01-13";
                return Column(List(null, call, query), "listtable", "brxm");
            };

            // Blh is matched against blbh, which equals the kind name.
            Assert.Equal(new[] { "cgbl" }, names(new ReportQueryHelper { Blh = "cgbl" }, "GetPathologyReport"));
            Assert.Empty(names(new ReportQueryHelper { Blh = "xbbl" }, "GetPathologyReport"));
            // Every pathology row has ispic 1, so "1" keeps cgbl and "0" keeps nothing.
            Assert.Equal(new[] { "cgbl" }, names(new ReportQueryHelper { IsPic = "1" }, "GetPathologyReport"));
            Assert.Empty(names(new ReportQueryHelper { IsPic = "0" }, "GetPathologyReport"));
            Assert.Equal(new[] { "yfbl" }, names(new ReportQueryHelper { Cpcode = "T13Ac" }, "GerSpecialReport"));
            Assert.Empty(names(new ReportQueryHelper { Cpcode = "T13Ax" }, "GerSpecialReport"));
            Assert.Equal(new[] { "ts" }, names(new ReportQueryHelper { Id_report = "T13AR" }, "GetSpecialQuery"));
            Assert.Empty(names(new ReportQueryHelper { Id_report = "T13Ax" }, "GetSpecialQuery"));
        }

        /// <summary>
        /// The logid here matters only for the strategies whose constructors take one. Query
        /// methods still use the query's own Logid.
        /// </summary>
        private DataSet List(string strategy, string method, params object[] args)
        {
            return (DataSet)app.Requests.Lis(strategy, "T13Alog1", method, args);
        }

        private static string[] Column(DataSet data, string table, string column)
        {
            return Column(data.Tables[table], column);
        }

        private static string[] Column(DataTable table, string column)
        {
            // Convert.ToString turns DBNull into "", so empty cells compare as empty strings.
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
        }
    }
}
