/*
 * Checks the report-centre data layer against a live database: each test adds rows on top of the
 * constructor's two customers and three reports, calls one or more look-ups on a shared
 * DA_ReportCenter (or on CroReportDAL, HospitalDA, MenuDA or UserDA), and asserts on the returned
 * tables. Rows go in through the statically imported Lis and Center helpers. The same prefix-based
 * Dispose runs before seeding and after each test, so leftovers from an aborted run cannot
 * duplicate rows. Report ids are generated by the database, so tests read them back through Id and
 * build comma-joined id lists or "id_childBarcode" keys from them.
 */
using System;
using System.Data;
using System.Linq;
using Bravilia.Report.Configuration;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The data layer's report look-ups, review and status calls on the MariaDB schema of
    /// 004_BraviliaReportDAL/sql. Each test writes its own rows (codes starting with "L9"): customer
    /// L90001 (login L9login) has the reports of barcodes YL9001 and YL9002, customer L90002 YL9003.
    /// </summary>
    public class ReportLookupTests : IDisposable
    {
        /// <summary>
        /// One data-access object per test instance, since xUnit builds a new class instance for
        /// every test.
        /// </summary>
        private readonly DA_ReportCenter center = new DA_ReportCenter();

        public ReportLookupTests()
        {
            // Application settings must be initialized before any data-layer call, because later
            // calls read their connection from them, as the explicit ReportConnection lookups in
            // the tests do.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            // Cleans first, so rows left by a run that stopped before Dispose cannot make the
            // inserts below collide or the counts come out too high.
            Dispose();
            // Two customers, each with its own login and the ywy value that LoadBusiUser later
            // returns.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, ywy) VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)",
                "L90001", "示例一院", "L9login", "L9张",
                "L90002", "示例二院", "L9other", "L9李");
            // Three reports with 16 parameters each (p0-p15, p16-p31, p32-p47); web and IsReport
            // are literal 1 in every row. Sjrq is set relative to now, so YL9003 is newest and
            // YL9001 oldest, and the status codes differ (s, y, p) so that each status count gets
            // a known value.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Yytm, Brxm, Yqdh, Cdrq, Ybbh, Sjrq, Bgrq, Ybzt, ReportType, Bglx, PDFFileType, "
                + "web, IsReport, PatientPhone, Source, S_shosiptal) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, 1, 1, @p13, @p14, @p15),"
                + "(@p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, 1, 1, @p29, @p30, @p31),"
                + "(@p32, @p33, @p34, @p35, @p36, @p37, @p38, @p39, @p40, @p41, @p42, @p43, @p44, 1, 1, @p45, @p46, @p47)",
                "L90001", "YL9001", "H01", "张三", "L9yq", "2024-03-05", "1", DateTime.Now.AddDays(-2), "2024-03-06", "s", "常规报告", "", "0", "13900000001", "杭州", "S1",
                "L90001", "YL9002", "H02", "李四", "L9yq", "2024-03-05", "2", DateTime.Now.AddDays(-1), "2024-03-07", "y", "常规报告", "ORFLAB01", "0", "13900000001", "杭州", "",
                "L90002", "YL9003", "H03", "王五", "L9yq", "2024-03-05", "3", DateTime.Now, "2024-03-08", "p", "TS", "", "1", "13900000002", "杭州", "");
        }

        public void Dispose()
        {
            // Deletes by the L9 or YL9 prefix in every table any test here writes to, so tests
            // need no cleanup of their own.
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0", "L9%");
            Lis("DELETE FROM FileRecieveInfoDetail WHERE Barcode LIKE @p0", "YL9%");
            Lis("DELETE FROM lis_xmcdz WHERE yqdh LIKE @p0", "L9%");
            Lis("DELETE FROM lis_ybxx WHERE yqdh LIKE @p0", "L9%");
            Lis("DELETE FROM xt_yqb WHERE yqdh LIKE @p0", "L9%");
            Lis("DELETE FROM xj_ybxx WHERE ybbh LIKE @p0", "L9%");
            Lis("DELETE FROM xj_xmcdz WHERE ybbh LIKE @p0", "L9%");
            Lis("DELETE FROM blsjk.t_tctbgd WHERE Ybid LIKE @p0", "YL9%");
            Lis("DELETE FROM ReportTemplateFormat WHERE HospitalCode LIKE @p0", "L9%");
            Lis("DELETE FROM Table_Export_Field WHERE Logid LIKE @p0", "L9%");
            Lis("DELETE FROM xt_usermenu WHERE LogID LIKE @p0", "L9%");
            Lis("DELETE FROM xt_menu WHERE MenuName LIKE @p0", "L9%");
            Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE @p0", "YL9%");
            Center("DELETE FROM T_ReportReview WHERE BatchCode LIKE @p0", "L9%");
            Center("DELETE FROM T_ReportFile WHERE Source LIKE @p0", "L9%");
        }

        [Fact]
        public void ListsFollowTheMixedTestTheSourceAndTheProduct()
        {
            // A group account, linked on the next line through its generated UserId to customer
            // L90002 only.
            Center("INSERT INTO T_ReportUsers (UserAccount, AccountType) VALUES (@p0, 1)", "L9group");
            Center("INSERT INTO T_ReportCustomerUser (T_ReportUsers_UserId, CustomerCode, CustomerName) SELECT UserId, @p0, @p1 FROM T_ReportUsers WHERE UserAccount = @p2",
                "L90002", "示例二院", "L9group");
            // Giving YL9001 the child barcode L9C01 turns it into a mixed-test report, which lists
            // then show under the child barcode.
            Lis("INSERT INTO FileRecieveInfoDetail (Barcode, ChildBarcode, CreateDate) VALUES (@p0, @p1, @p2)",
                "YL9001", "L9C01", "2024-03-05");
            // The filter the list, count and product calls below share: login L9login, with the
            // Ybzt and ReportType values passed as they stand.
            Mode_ReportCenter mine = new Mode_ReportCenter { Logid = "L9login", Ybzt = "-1", ReportType = "全部" };

            DataSet all = center.GetReportCenterList(mine);
            DataSet totals = center.GetTotalCount(mine);
            // Searching by the child barcode L9C01 in the Ybid field must find the mixed-test row
            // of YL9001.
            DataSet child = center.GetReportCenterList(1, 0, "", null, new Mode_ReportCenter { Logid = "L9login", Ybid = "L9C01" }, "", "10", "1");
            // The group login sees only the customer it is linked to, so only YL9003 of customer
            // L90002.
            DataSet group = center.GetReportCenterList(0, 1, "", null, new Mode_ReportCenter { Logid = "L9group" }, "L9group", "10", "1");
            // Of L90001's reports only YL9002 has a non-empty Bglx (ORFLAB01), and it is the one
            // row expected; the returned DataSet is cast to PrintList to reach its typed table.
            DataSet product = center.GetProductXGRNAReportCenterList(0, 0, "", null, mine, "", "10", "1", "0");

            // YL9002 (Sjrq one day ago) comes before the mixed row of YL9001 (two days ago), and
            // YL9001 appears only under its child barcode L9C01.
            Assert.Equal(new[] { "YL9002", "L9C01" }, all.Tables["listtable"].Rows.Cast<DataRow>().Select(r => r["Ybid"].ToString()).ToArray());
            // For L9login's two reports: allcount 2, statuses y and s give dcount 1 and scount 1,
            // and jcount and pcount are 0. YL9003, status p, belongs to the other customer and is
            // not counted.
            Assert.Equal(new[] { 2L, 0L, 1L, 1L, 0L }, new[] { "allcount", "jcount", "dcount", "scount", "pcount" }.Select(t => Convert.ToInt64(totals.Tables[t].Rows[0][0])).ToArray());
            // The list DataSet carries its own dcount table as well, with the same value as
            // GetTotalCount.
            Assert.Equal(1L, all.Tables["dcount"].Rows[0][0]);
            // The key of a mixed-test row is the report id joined to the child barcode with an
            // underscore.
            Assert.Equal(Id("YL9001") + "_L9C01", Assert.Single(child.Tables["listtable"].Rows.Cast<DataRow>())["Id"]);
            Assert.Equal("YL9003", Assert.Single(group.Tables["listtable"].Rows.Cast<DataRow>())["Ybid"]);
            Assert.Equal("YL9002", Assert.Single(((PrintList)product).T_ReportCenter.Rows.Cast<DataRow>())["Ybid"]);
        }

        [Fact]
        public void ChosenReportsArePrintListedWithTheirItems()
        {
            // Two items (GLU, ALT) under group 生化 for instrument L9yq, date 2024-03-05, sample 1,
            // which are YL9001's Yqdh, Cdrq and Ybbh; the second row reuses p0-p2 and p4.
            Lis("INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, zhmc) VALUES (@p0, @p1, @p2, @p3, @p4), (@p0, @p1, @p2, @p5, @p4)",
                "L9yq", "2024-03-05", "1", "GLU", "生化", "ALT");
            // One child barcode per report, both rows sharing the date in p2.
            Lis("INSERT INTO FileRecieveInfoDetail (Barcode, ChildBarcode, CreateDate) VALUES (@p0, @p1, @p2), (@p3, @p4, @p2)",
                "YL9001", "L9C01", "2024-03-05", "YL9002", "L9C02");
            string first = Id("YL9001"), second = Id("YL9002");

            // Both chosen ids belong to customer L90001, so both come back in the order given.
            DataTable print = center.GetReportPrintListChoose1(first + "," + second, "L90001").Tables["T_ReportCenter"];
            // The product print list is narrowed to the child barcode passed in, so only L9C02 of
            // YL9002 is returned.
            DataTable product = center.GetProductXGRNAReportPrintList(new Mode_ReportCenter { Hospital = "L90001" }, second, new[] { "L9C02" }).Tables["T_ReportCenter"];

            Assert.Equal(new[] { "YL9001", "YL9002" }, print.Rows.Cast<DataRow>().Select(r => r["Ybid"].ToString()).ToArray());
            Assert.Equal("L9C02", Assert.Single(product.Rows.Cast<DataRow>())["barcode"]);
            // Items are matched to the report through instrument, date and sample number; they are
            // sorted here so the test does not rely on the order the query returns.
            Assert.Equal(new[] { "ALT", "GLU" }, center.GetReportXmdh(first).Tables[0].Rows.Cast<DataRow>().Select(r => r["xmdh"].ToString()).OrderBy(x => x).ToArray());
            // Both items share the group 生化, so one group row with xmcount 2 is expected for
            // YL9001.
            Assert.Equal(2L, Assert.Single(center.GetReportListZhmc("YL9001", first + "," + second).Rows.Cast<DataRow>())["xmcount"]);
            Assert.Equal(first, Assert.Single(center.GetMergeIdsByBarcode("YL9001").Rows.Cast<DataRow>())["Id"].ToString());
            // The "id_childBarcode" key resolves back to the child row of FileRecieveInfoDetail.
            Assert.Equal("L9C01", Assert.Single(center.GetClassReportListById(first + "_L9C01").Tables[0].Rows.Cast<DataRow>())["ChildBarcode"]);

            // Customer 111107's print list carries each report's result.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Yqdh, Cdrq, Ybbh, web, IsReport) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 1)", "111107", "YL9004", "L9yq", "2024-03-05", "4");
            // Two statements in one command: lis_ybxx links sample 4 to barcode YL9004, and
            // lis_xmcdz gives it the result 5.6 that the print list must show in its Result
            // column.
            Lis("INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid) VALUES (@p0, @p1, @p2, @p3); INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmcdz) VALUES (@p0, @p1, @p2, @p4, @p5)",
                "L9yq", "2024-03-05", "4", "YL9004", "GLU", "5.6");
            Assert.Equal("5.6", Assert.Single(center.GetReportPrintListChoose1(Id("YL9004"), "111107").Tables["T_ReportCenter"].Rows.Cast<DataRow>())["Result"]);
        }

        [Fact]
        public void ReportsAreFoundByIdBarcodeAndPhone()
        {
            // The phone 13900000003 exists only on this child-barcode row, not in T_ReportCenter,
            // which the phone login and mixed look-ups below depend on.
            Lis("INSERT INTO FileRecieveInfoDetail (Barcode, ChildBarcode, PatientName, PatientPhone, CreateDate) VALUES (@p0, @p1, @p2, @p3, @p4)",
                "YL9001", "L9C01", "赵六", "13900000003", "2024-03-05");
            string first = Id("YL9001"), third = Id("YL9003");

            // The customer argument restricts the look-up: YL9003 is not L90001's, yet it is found
            // when "CRO" is passed instead.
            Assert.Single(center.GetT_ReportCenterByID(first, "L90001").Tables[0].Rows);
            Assert.Empty(center.GetT_ReportCenterByID(third, "L90001").Tables[0].Rows);
            Assert.Single(center.GetT_ReportCenterByID(third, "CRO").Tables[0].Rows);
            // Here the second argument is the name of a connection setting rather than a customer
            // code.
            Assert.Single(center.GetT_ReportCenterByIDArea(first, "centerConnection").Tables[0].Rows);
            Assert.Single(center.GetT_ReportCenterByYYtm("H01").Tables[0].Rows);
            Assert.Empty(center.GetT_ReportCenterByYYtm("H02", "L90001").Tables[0].Rows);
            // YL9001 and YL9002 share the phone 13900000001, so two rows are expected.
            Assert.Equal(2, center.GetT_ReportCenterByPhone("13900000001").Tables[0].Rows.Count);
            Assert.Equal("王五", center.GetT_ReportCenterByPhoneInfo("13900000002").Tables[0].Rows[0]["Brxm"]);
            // Phone login succeeds for a phone found only in FileRecieveInfoDetail.
            Assert.True(center.GetT_ReportCenterByPhoneLogin("13900000003"));
            Assert.Equal(first + "_L9C01", Assert.Single(center.GetMixReportCenterByPhone("13900000003").Tables[0].Rows.Cast<DataRow>())["Id"]);
            Assert.Equal("L9C01", Assert.Single(center.GetBJReportChild(first, "L9C01").Rows.Cast<DataRow>())["ChildBarcode"]);
            // Given a child barcode, the parent barcode is returned.
            Assert.Equal("YL9001", center.GetBJReportCount("L9C01"));
            // The id list comes back with a trailing comma, the same form the print-status calls
            // accept.
            Assert.Equal(first + ",", center.GetCroT_ReportCenterId("YL9001"));
            Assert.Equal("S1", center.GetReportShosiptalByParameters("H01", "2", "常规报告").Rows[0]["S_shosiptal"]);
            // The report connection is built from the settings and passed in, so this look-up runs
            // on the database it is given.
            Assert.Equal("TS", center.GetReportTypeFromShosiptal("YL9003", "1", Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().ReportConnection)).Rows[0]["ReportType"]);
        }

        [Fact]
        public void SamplesOfAReportAreLookedUp()
        {
            // Links sample 1 of L9yq to YL9001 and gives it a patient id and a jyys value.
            Lis("INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, patientid, jyys) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                "L9yq", "2024-03-05", "1", "YL9001", "L9P01", "L9J");
            // pzr comes from the instrument row, so GetProductJyInfo must join the sample to its
            // instrument to return both names.
            Lis("INSERT INTO xt_yqb (yqdh, pzr) VALUES (@p0, @p1)", "L9yq", "L9Z");
            // An xj sample L9X01 whose byh is the barcode YL9001; CroReportDAL finds it by that
            // barcode.
            Lis("INSERT INTO xj_ybxx (ybbh, byh) VALUES (@p0, @p1)", "L9X01", "YL9001");
            // p1 fills both xmdh and xmmc, and the detail query returns that item name in its ybjg
            // column.
            Lis("INSERT INTO xj_xmcdz (ybbh, xmdh, xmmc) VALUES (@p0, @p1, @p1)", "L9X01", "L9菌");
            Lis("INSERT INTO blsjk.t_tctbgd (Ybid, brxm) VALUES (@p0, @p1)", "YL9003", "王五");
            string first = Id("YL9001");
            CroReportDAL cro = new CroReportDAL();

            Assert.Equal("L9P01", Assert.Single(center.GetPatientListByYytmAndKhdh("YL9001").Rows.Cast<DataRow>())["patientid"]);
            // GetProductJyInfo takes the numeric report id, so the string id is converted first.
            DataRow people = center.GetProductJyInfo(Convert.ToInt32(first)).Rows[0];
            Assert.Equal(new[] { "L9J", "L9Z" }, new[] { people["jyys"], people["pzr"] });
            // The xj sample number leads back to the T_ReportCenter id of YL9001.
            Assert.Equal(first, Assert.Single(center.GetOldShowPdf("L9X01").Tables[0].Rows.Cast<DataRow>())["Id"].ToString());
            Assert.Equal("L9X01", Assert.Single(cro.GetXjYbxxToDataTable("YL9001").Rows.Cast<DataRow>())["ybbh"]);
            Assert.Equal("L9菌", Assert.Single(cro.GeXJDetailQuerybyelwin("L9X01").Tables[1].Rows.Cast<DataRow>())["ybjg"]);
            Assert.Equal("王五", Assert.Single(center.GetHangZhouTxt_146051("YL9003").Rows.Cast<DataRow>())["brxm"]);
            Assert.Equal("杭州", center.GetInfoFromShosiptal("YL9003", "TS", Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().ReportConnection)).Rows[0]["Source"]);
            Assert.Equal(1, center.Gett_parm_info().Tables[0].Rows.Count);
        }

        [Fact]
        public void ReviewIsListedAndSetOnceAnOperatorIsNamed()
        {
            // Two review batches whose codes share the prefix L92024.
            Center("INSERT INTO T_ReportReview (BatchCode, ReviewerName) VALUES (@p0, @p1), (@p2, @p3)",
                "L9202403", "张审核",
                "L9202404", "李审核");
            // The name filter matches a part of ReviewerName: "张" finds only 张审核.
            DataRow review = Assert.Single(center.GetReportReview("L9202403", "张").Rows.Cast<DataRow>());
            int id = Convert.ToInt32(review["Id"]);

            // An operator name that is only whitespace is refused; a real name sets the review,
            // and an unknown id gives false.
            Assert.False(center.SetReportReview(id, " "));
            Assert.True(center.SetReportReview(id, "王五"));
            Assert.False(center.SetReportReview(-1, "王五"));

            // The prefix L92024 matches both batches and the empty name does not filter them out,
            // so the row is picked by its BatchCode.
            DataRow done = center.GetReportReview("L92024", "").Rows.Cast<DataRow>().Single(r => r["BatchCode"].ToString() == "L9202403");
            // Setting the review marks IsReview 1 and stores the operator's name.
            Assert.Equal(1, Convert.ToInt32(done["IsReview"]));
            Assert.Equal("王五", done["OperatorName"]);
        }

        [Fact]
        public void FirstPrintIsKeptAndDelayedSamplesAreListed()
        {
            // YL9001 belongs to L9login's customer; YL9003 belongs to the other customer.
            string first = Id("YL9001"), other = Id("YL9003");

            // Only the report of L9login's own customer is updated, so the count is 1 out of the
            // two ids passed.
            Assert.Equal(1, center.UpdateFirstPrintStatus(first + "," + other + ",", "L9login", ""));
            // The first print is kept: marking YL9001 again changes no row.
            Assert.Equal(0, center.UpdateFirstPrintStatus(first + ",", "L9login", ""));

            // After YL9001 is marked as printed, YL9002 is the only one of L9login's reports left
            // in the delayed list.
            DataRow delayed = Assert.Single(center.GetYcOrTjListInfo(1, 10, "L9login", false).Tables["listtable"].Rows.Cast<DataRow>());
            Assert.Equal("YL9002", delayed["Ybid"]);
            // With the count flag set, the first table holds the number of rows the list would
            // give, here 1.
            Assert.Equal(1L, center.GetYcOrTjListInfo(1, 10, "L9login", true).Tables[0].Rows[0][0]);
            Assert.Equal("TS", center.CheckReportAttribute(Convert.ToInt32(other)).Rows[0]["ReportType"]);
        }

        [Fact]
        public void CustomersMenusAndAreasAreLookedUp()
        {
            // A template row for L90001 makes it a special-report customer; L90002 has none.
            Lis("INSERT INTO ReportTemplateFormat (HospitalCode, ReportWay, StatusID) VALUES (@p0, @p1, @p2)", "L90001", "2", "1");
            Lis("INSERT INTO Table_Export_Field (Logid, Zh, En) VALUES (@p0, @p1, @p2)", "L90001", "姓名", "Brxm");
            // The sort numbers are the reverse of the insert order, so LoadMenu must order by
            // SortNo to give L9统计 (1) before L9报告 (2).
            Lis("INSERT INTO xt_menu (MenuId, MenuName, Type, SortNo) VALUES (@p0, @p1, @p2, 2), (@p3, @p4, @p2, 1)",
                9901, "L9报告", "1", 9902, "L9统计");
            // Both menus granted to L9login; p0 is reused as the login in each row.
            Lis("INSERT INTO xt_usermenu (LogID, MenuId) VALUES (@p0, @p1), (@p0, @p2)", "L9login", 9901, 9902);
            Center("INSERT INTO T_ReportFile (Source, ReportType, FileType, FilePath) VALUES (@p0, @p1, @p2, @p3)",
                "L9杭州", "TS", "1", "http://127.0.0.1/ts/");

            Assert.True(center.GetSpecialReportByKhdh("L90001"));
            Assert.False(center.GetSpecialReportByKhdh("L90002"));
            Assert.Equal("示例二院", center.GetHospitalName("L90002").Rows[0]["mc"]);
            Assert.Equal("示例一院", HospitalDA.HospitalNameByKhdh("L90001").Rows[0]["mc"]);
            // Updates the one export-field row of L90001, then HospitalInfoByHosVal finds it
            // through the hospital name and returns the new En list.
            Assert.Equal(1, HospitalDA.UpdateFieldSort("姓名,性别", "Brxm,Brxb", "2024-03-05", "L90001"));
            Assert.Equal("Brxm,Brxb", HospitalDA.HospitalInfoByHosVal("示例一院").Rows[0]["En"]);
            Assert.Equal(new[] { "L9统计", "L9报告" }, MenuDA.LoadMenu("L9login", "1").Rows.Cast<DataRow>().Select(r => r["MenuName"].ToString()).ToArray());
            // The first column is the ywy value seeded in the constructor for L9login's customer.
            Assert.Equal("L9张", Assert.Single(UserDA.LoadBusiUser("L9login").Rows.Cast<DataRow>())[0]);
            Assert.Equal("http://127.0.0.1/ts/", center.GetSpecialPDFPath("L9杭州", "TS", "", "1").Rows[0]["FilePath"]);
            Assert.Equal("福州", center.GetAreaByHosDh("3L9001"));
            Assert.Equal("北京", center.GetAreaByRegion("1005"));
        }

        /// <summary>
        /// Reads the generated id of a report by its barcode; the tests build comma-joined lists
        /// and "id_childBarcode" keys from it.
        /// </summary>
        private static string Id(string ybid)
        {
            return Center("SELECT Id FROM T_ReportCenter WHERE Ybid = @p0", ybid);
        }
    }
}
