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
        private static readonly string[] Kinds = { "cgbl", "xbbl", "xbbl24", "xbbl36", "xbblgs", "ts", "tctbl", "tctblka", "ycbl", "yfbl", "pqny", "bxbfx" };
        private readonly WebApplication app;
        private readonly string reportId;

        public LisListTests(WebApplication app)
        {
            this.app = app;
            Dispose();
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName) VALUES ('T13A01', 'T13A一院', 'T13Alog1'), ('T13A02', 'T13A二院', 'T13Alog2');"
                + "INSERT INTO xt_user (logid, status) VALUES ('T13Aadm', 0);"
                + "INSERT INTO xt_bbzl (dh, mc) VALUES ('T13Ab', '血清'); INSERT INTO xt_yqb (yqdh, pzr) VALUES ('T13AYQ', 'T13Ap');"
                + "INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, yytm, brxm, cyrq, ybzt, bbzl, lczd) VALUES "
                + "('T13AYQ', '2013-01-13', '1', 'T13A010001', 'T13AY1', '张一', '2013-01-12 09:00', 's', 'T13Ab', '感冒'),"
                + "('T13AYQ', '2013-01-13 15:00', '2', 'T13A010002', 'T13AY2', '李二', '2013-01-12', 'p', 'T13Ab', ''),"
                + "('T13AYQ', '2013-01-13', '3', 'T13A020001', 'T13AY3', '张三', '2013-01-12', 's', 'T13Ab', ''),"
                + "('T13AYQ', '2013-01-14', '4', 'T13A010003', 'T13AY4', '钱四', '2013-01-12', 'j', 'T13Ab', '');"
                + "INSERT INTO xt_xmb (yqdh, xmdh, ywmc, xmmc, ismr, xmlx) VALUES ('T13AYQ', 'GLU', 'GLU', '葡萄糖', '1', '1'), ('T13AYQ', 'H16', 'HPV16', 'HPV16型', '', '1');"
                + "INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj) VALUES ('T13AYQ', '2013-01-13', '1', 'GLU', 1, '7.1', 'g'),"
                + "('T13AYQ', '2013-01-13 15:00', '2', 'H16', 2, '阳性', ''), ('T13AYQ', '2013-01-13 15:00', '2', 'GLU', 1, '4.0', 'z');"
                + "INSERT INTO xj_ybxx (ybbh, byh, brxm, brnl, nllx, cyrq, cdrq, ybzt) VALUES ('T13AX1', 'T13A010009', '孙五', '3', '2', '2013-01-12', '2013-01-13', 's');"
                + "INSERT INTO xj_xmcdz (ybbh, xmdh, xmbh, lxxh, xmmc, jg, jg2) VALUES ('T13AX1', 'YM', 2, 1, '药敏', '见下', ''), ('T13AX1', 'PY', 1, 1, '培养', '大肠埃希菌', 'g');"
                + "INSERT INTO xj_xmcdz_detail (ybbh, xmbh, xh, ywmc, jg) VALUES ('T13AX1', 2, 1, '阿莫西林', 'S');"
                + "INSERT INTO t_bb_zd_tsreport (id, mc) VALUES ('T13AR', 'T13A质谱')");
            foreach (string kind in Kinds)
                Lis("INSERT INTO t_bljbxxb (bllx, blbh, ybid, brxm, jstime, ispic, cpcode, id_report) VALUES (@p0, @p0, 'T13A010008', @p0, '2013-01-13 10:00', '1', 'T13Ac', 'T13AR')", kind);
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Sjrq, Ybzt, ReportType, Bglx, Bbzl, PrintCount) VALUES "
                + "('T13A01', 'T13A010001', '张一', 'T13AYQ', '2013-01-13', '1', '2013-01-13 10:00', 's', '常规报告', 'T13AG', 'T13Ab', 1)");
            reportId = Center("SELECT Id FROM T_ReportCenter WHERE Ybid = 'T13A010001'");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE 'T13A%'; DELETE FROM xt_user WHERE logid LIKE 'T13A%';"
                + "DELETE FROM xt_bbzl WHERE dh LIKE 'T13A%'; DELETE FROM xt_yqb WHERE yqdh LIKE 'T13A%'; DELETE FROM lis_ybxx WHERE yqdh LIKE 'T13A%';"
                + "DELETE FROM xt_xmb WHERE yqdh LIKE 'T13A%'; DELETE FROM lis_xmcdz WHERE yqdh LIKE 'T13A%'; DELETE FROM xj_ybxx WHERE ybbh LIKE 'T13A%';"
                + "DELETE FROM xj_xmcdz WHERE ybbh LIKE 'T13A%'; DELETE FROM xj_xmcdz_detail WHERE ybbh LIKE 'T13A%';"
                + "DELETE FROM t_bb_zd_tsreport WHERE id LIKE 'T13A%'; DELETE FROM t_bljbxxb WHERE ybid LIKE 'T13A%'");
            Center("DELETE FROM T_ReportCenter WHERE Khdh LIKE 'T13A%'");
        }

        [Fact]
        public void ClinicalAndHpvListsHoldTheSamplesOfTheLogin()
        {
            ReportQueryHelper day = new ReportQueryHelper { Logid = "T13Alog1", Begincdrq = "2013-01-13", Endcdrq = "2013-01-13" };

            DataSet list = List("Default", "ClinicalList", day);
            Assert.Equal(new[] { "T13A010002", "T13A010001" }, Column(list, "listtable", "ybid"));
            Assert.Equal(new[] { "2", "1" }, new[] { Column(list, "total", "total")[0], Column(list, "printtotal", "printtotal")[0] });
            Assert.Equal(new[] { "T13A010002" }, Column(List("Default", "HPV32List", day), "listtable", "ybid"));
            DataSet all = List("Default", "ClinicalAll", day);
            Assert.Equal(new[] { "李二", "张一" }, Column(all, "lis_ybxx", "brxm"));
            Assert.Equal(new[] { "4.0", "阳性", "7.1" }, Column(all, "lis_xmcdz", "xmcdz"));
            Assert.Equal(new[] { "GLU", "HPV16", "GLU" }, Column(List("Execl", "ClinicalListExecl", day), "execl", "ywmc"));
            Assert.Equal(new[] { "4.0", "阳性" }, Column(List(null, "DataQuery", day), "DataQuery", "xmcdz"));
            Assert.Equal(new[] { "GLU", "HPV16" }, Column(List(null, "ClinicalDetail", "T13AYQ", "2013-01-13 15:00:00", "2"), "Detailtable", "ywmc"));
            Assert.Equal(new[] { "↑" }, Column(List(null, "ClinicalDetail", int.Parse(reportId)), "Detailtable", "gdbj"));
            Assert.Equal(new[] { "7.1" }, Column(List(null, "ClinicalDetail", reportId + "_1"), "Detailtable", "xmcdz"));
            Assert.Equal(new[] { "7.1" }, Column(List(null, "ClinicalDetailByybId", "T13A010001"), "Detailtable", "xmcdz"));
            Assert.Equal(new[] { "张一" }, Column(List(null, "GetYbxxByYbid", "T13A010001"), "Detailtable", "brxm"));
            Assert.Equal(2, app.Requests.Lis(null, null, "JustXmCount", "T13AYQ", "2013-01-13 15:00:00", "2"));
            Assert.Equal(new[] { "GLU", "HPV16" }, Column(List(null, "GetProjectList", "T13AYQ", "2013-01-13 15:00:00", "2"), "ProjectTable", "ywmc"));
            DataSet byType = List(null, "GetReportByReportType", 0, new DateTime(2013, 1, 13), new DateTime(2013, 1, 14), "常规报告", 1, "T13AG");
            Assert.Equal(new[] { "血清" }, Column(byType, "ds", "bbzl"));
        }

        [Fact]
        public void EveryStrategyListsTheSameSamplesButMergeReportOnlyMicroorganism()
        {
            ReportQueryHelper day = new ReportQueryHelper { Logid = "T13Alog1", Begincdrq = "2013-01-13", Endcdrq = "2013-01-13" };

            Assert.Equal(Column(List("Default", "ClinicalList", day), "listtable", "ybid"), Column(List("Biz", "ClinicalList", day), "listtable", "ybid"));
            Assert.Equal(Column(List("Default", "ClinicalAll", day), "lis_xmcdz", "xmcdz"), Column(List("Biz", "ClinicalAll", day), "lis_xmcdz", "xmcdz"));
            Assert.Equal(new[] { "T13A010002" }, Column(List("Biz", "HPV32List", day), "listtable", "ybid"));
            Assert.Equal(new[] { "孙五" }, Column(List("Biz", "Microorganism", day), "listtable", "brxm"));
            Assert.Equal(new[] { "孙五" }, Column(List("Merge", "Microorganism", day), "listtable", "brxm"));
            foreach (string method in new[] { "ClinicalList", "ClinicalAll", "HPV32List" })
                Assert.Throws<InvalidOperationException>(() => List("Merge", method, day));
        }

        [Fact]
        public void ListsShowTheLoginsCustomersOfTheAskedHospitalsStatusesAndDays()
        {
            Func<string, string, string, string, string, string[]> ybids = (logid, hospitals, status, name, owner) => Column(List("Default", "ClinicalList",
                new ReportQueryHelper { Logid = logid, Hospitaldh = hospitals, Ybzt = status, Brxm = name, BusiUser = owner, Begincdrq = "2013-01-13", Endcdrq = "2013-01-14" }), "listtable", "ybid");
            Lis("UPDATE xt_yymc_print SET ywy = 'T13Aw' WHERE dh = 'T13A02'");

            Assert.Equal(new[] { "T13A010002", "T13A010001", "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "f", "", ""));
            Assert.Equal(new[] { "T13A010003", "T13A010002", "T13A010001", "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "", "", ""));
            Assert.Equal(new[] { "T13A010003" }, ybids("T13Aadm", "T13A01,T13A02", "j", "", ""));
            Assert.Equal(new[] { "T13A020001" }, ybids("T13Aadm", "T13A02", "f", "", ""));
            Assert.Equal(new[] { "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "f", "", "T13Aw"));
            Assert.Equal(new[] { "T13A020001" }, ybids("T13Alog2", "", "f", "", ""));
            Assert.Equal(new[] { "T13A010001", "T13A020001" }, ybids("T13Aadm", "T13A01,T13A02", "f", "张", ""));
            Assert.Empty(ybids("T13Alog2", "T13A01", "f", "", ""));
        }

        [Fact]
        public void MicrobiologyPathologyTctAndSpecialListsHoldTheirSamples()
        {
            ReportQueryHelper day = new ReportQueryHelper { Logid = "T13Aadm", BeginCyrq = "2013-01-13", EndCyrq = "2013-01-13" };
            string[] calls = { "GetPathologyReport", "GetCellblQuery", "GetCellblQuery24", "GetCellblQuery36", "GetCellblQuery66", "GetCqscList", "GetTCTReport", "GetTCTReportka", "GetBoneReport", "GerSpecialReport", "GetpqlyQuery", "GeCellQuery" };

            for (int i = 0; i < calls.Length; i++)
                Assert.Equal(new[] { Kinds[i] }, Column(List(null, calls[i], day), "listtable", "brxm"));
            Assert.Equal(new[] { "yfbl" }, Column(List(null, "GeMoleculeQuery", day), "listtable", "brxm"));
            Assert.Equal(new[] { "ts" }, Column(List(null, "GetSpecialQuery", day), "listtable", "brxm"));
            Assert.Equal("1", Column(List(null, "GetBoneReport", day), "sum", "total")[0]);
            string ka = Column(List(null, "GetTCTReportka", day), "listtable", "Finterid")[0];
            Assert.Equal(new[] { "tctblka" }, Column(List(null, "GetTCTReportByIDka", ka), "dtGJTL", "brxm"));
            Assert.Contains("T13A质谱", Column(List(null, "SpecialReportType"), "listtable", "mc"));
            Assert.Equal(new[] { "T13A010001" }, Column(List(null, "GetGJJCReport", new ReportQueryHelper { Logid = "T13Alog1", BeginCyrq = "2013-01-12", EndCyrq = "2013-01-12" }, "T13AG"), "listtable", "ybid"));
            Assert.Equal(new[] { "7.1" }, Column(List(null, "GetGJJCRpt", "T13AYQ", "2013-01-13 00:00:00", "1"), "lis_xmcdz", "xmcdz"));
            Assert.Equal(new[] { "★GLU" }, Column((DataTable)app.Requests.Lis(null, null, "GetYNSpecialProductJg", "T13AY1", "2013-01-12", "T13A01"), "ywmc"));

            ReportQueryHelper tested = new ReportQueryHelper { Logid = "T13Aadm", Begincdrq = "2013-01-13", Endcdrq = "2013-01-13" };
            DataSet micro = List(null, "QueryAllMicroorganism", tested);
            Assert.Equal(new[] { "孙五" }, Column(micro, "xj_ybxx", "brxm"));
            Assert.Equal(new[] { "培养", "药敏" }, Column(micro, "xj_xmcdz", "xmmc"));
            Assert.Equal(new[] { "阿莫西林" }, Column(micro, "xj_xmcdz_detail", "ywmc"));
            Assert.Contains("T13AX1", Column(List(null, "GetMicroorganismList", tested), "listtable", "ybbh"));
            Assert.Equal(new[] { "培养", "药敏" }, Column(List(null, "GetMicroorganismDetailList", "T13AX1"), "DetailTable", "xmmc"));
            Assert.Equal(new[] { "3月" }, Column((DataTable)app.Requests.Lis(null, null, "GetXjYbxxToDataTable", "T13A010009"), "brnl"));
            Assert.Equal(new[] { "↑", "" }, Column((DataTable)app.Requests.Lis(null, null, "GeXJDetailToDataTable", "T13AX1"), "gdbj"));
        }

        [Fact]
        public void PathologyListsFilterByNumberPicturesProductAndReportType()
        {
            Func<ReportQueryHelper, string, string[]> names = (query, call) =>
            {
                query.Logid = "T13Aadm";
                query.BeginCyrq = query.EndCyrq = "2013-01-13";
                return Column(List(null, call, query), "listtable", "brxm");
            };

            Assert.Equal(new[] { "cgbl" }, names(new ReportQueryHelper { Blh = "cgbl" }, "GetPathologyReport"));
            Assert.Empty(names(new ReportQueryHelper { Blh = "xbbl" }, "GetPathologyReport"));
            Assert.Equal(new[] { "cgbl" }, names(new ReportQueryHelper { IsPic = "1" }, "GetPathologyReport"));
            Assert.Empty(names(new ReportQueryHelper { IsPic = "0" }, "GetPathologyReport"));
            Assert.Equal(new[] { "yfbl" }, names(new ReportQueryHelper { Cpcode = "T13Ac" }, "GerSpecialReport"));
            Assert.Empty(names(new ReportQueryHelper { Cpcode = "T13Ax" }, "GerSpecialReport"));
            Assert.Equal(new[] { "ts" }, names(new ReportQueryHelper { Id_report = "T13AR" }, "GetSpecialQuery"));
            Assert.Empty(names(new ReportQueryHelper { Id_report = "T13Ax" }, "GetSpecialQuery"));
        }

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
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
        }
    }
}
