/*
 * Tests DA_ReportCenter's LIMS upload, account statements, Excel exports, deletion of received
 * samples, apply lists, invoice templates, trace exports and CRM lookups against several database
 * schemas, addressed by schema-qualified table names through Lis and Center. The constructor sets
 * the settings factory and clears old rows. Dispose deletes the rows whose key columns start with
 * A14 in one multi-statement batch. One DA_ReportCenter instance serves all calls of a test.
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
    /// DA_ReportCenter's LIMS uploads, CRM statements and Excel exports on the MariaDB schema through
    /// the SQL Server stand-in. Each test writes its own rows (codes starting with "A14") and removes them.
    /// </summary>
    public class LimsCrmExportTests : IDisposable
    {
        private readonly DA_ReportCenter center = new DA_ReportCenter();

        public LimsCrmExportTests()
        {
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            Dispose();
        }

        public void Dispose()
        {
            // Each statement binds its own parameter, all A14%, and each table is matched on the
            // column that carries the prefix there, such as Barcode, Code, Hospital, Khdh or Ybid.
            Lis("DELETE FROM lis.FileRecieveInfo WHERE Barcode LIKE @p0; DELETE FROM lis.FileRecieveItem WHERE Barcode LIKE @p1;"
                + "DELETE FROM lis.ExcelUploadData WHERE Ybid LIKE @p2; DELETE FROM lissampledb.SampleInfo WHERE Barcode LIKE @p3;"
                + "DELETE FROM braviliacrm.Hospital WHERE Code LIKE @p4; DELETE FROM braviliacrm.FBill WHERE Hospital LIKE @p5;"
                + "DELETE FROM braviliacrm.FBillDetail WHERE Hospital LIKE @p6; DELETE FROM common.ApplicationDD WHERE Value LIKE @p7;"
                + "DELETE FROM braviliacrm.T_SignificantPositiveJudgeVelraRex WHERE Source LIKE @p8;"
                + "DELETE FROM braviliareportserver.T_ReportCenter WHERE Khdh LIKE @p9; DELETE FROM braviliareportserver.T_ReportTrace WHERE Ybid LIKE @p10;"
                + "DELETE FROM xt_yymc_print WHERE dh LIKE @p11",
                    "A14%", "A14%", "A14%", "A14%", "A14%", "A14%", "A14%", "A14%", "A14%", "A14%", "A14%", "A14%");
        }

        [Fact]
        public void UploadIsReadBackAndItsRepeatFound()
        {
            // Nothing has been uploaded yet, so the repeat count for this barcode is 0.
            Assert.Equal(0, center.GetExcelUploadRepeat("A14U01"));

            // Returns 1 for the one upload inserted; A14001 is the code the read below filters by.
            Assert.Equal(1, center.InsertExcelUploadData("A14U01", "杭州", "2024-03-05 09:00", "张三", "30", "1", "身份证", "330101", "13800000000",
                "血清定量", "H01", "A14001", "", "", "1990-01-01", "中国", "", "", "李四", ""));

            // Filtered by today's date rather than by the sample time passed above, so the row is
            // expected to be stamped when it is inserted.
            DataRow upload = Assert.Single(center.GetExcelUploadData(DateTime.Now.ToString("yyyy-MM-dd"), "A14001").Tables["ExcelUploadData"].Rows.Cast<DataRow>());
            // The stored sample type is expected to be 血清 though 血清定量 was passed.
            Assert.Equal("血清", upload["YbType"]);
            Assert.Equal(1, center.GetExcelUploadRepeat("A14U01"));
            // Serum with a quantitative test asks for the two quantitative antibody items.
            string item = Lis("SELECT MIN(Id) FROM lis.FileRecieveItem WHERE Barcode = @p0", "A14U01");
            Assert.Equal("2", Lis("SELECT COUNT(*) FROM lis.FileRecieveItem WHERE Barcode = @p0", "A14U01"));
            // The lowest item Id is expected to be the IgM item, and RecieveItemList takes that
            // item Id.
            Assert.Equal("新型冠状病毒IgM抗体-定量", center.RecieveItemList(int.Parse(item)).Rows[0]["RequestItemName"]);
        }

        [Fact]
        public void StatementSumsItsRowsForTheCustomersOrganization()
        {
            // The customer's organization is 1019, and GetOrganizationbyHoscode reads it back for
            // the statement queries.
            Lis("INSERT INTO braviliacrm.Hospital (Code, Name, Organization) VALUES (@p0, @p1, @p2)", "A14001", "测试医院", "1019");
            // Five detail rows: three fall in organization 1019 and the queried month, one in
            // another month and one in another organization; barcode A14B2 has two items.
            Lis("INSERT INTO braviliacrm.FBillDetail (Organization, MonthCode, Hospital, Barcode, ItemName, Amount) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, 20), (@p5, @p6, @p7, @p8, @p9, 20),"
                + "(@p10, @p11, @p12, @p13, @p14, 55.5), (@p15, @p16, @p17, @p18, @p19, 20),"
                + "(@p20, @p21, @p22, @p23, @p24, 20)",
                "1019", "2024-03", "A14001", "A14B1", "血常规",
                "1019", "2024-03", "A14001", "A14B2", "血常规",
                "1019", "2024-03", "A14001", "A14B2", "肝功能",
                "1019", "2024-04", "A14001", "A14B3", "血常规",
                "1001", "2024-03", "A14001", "A14B4", "血常规");

            string organization = center.GetOrganizationbyHoscode("A14001").Rows[0]["Organization"].ToString();

            // Only the three rows of that month and organization are listed.
            Assert.Equal(3, center.GetAccountStatements("A14001", "2024-03", "", organization).Rows.Count);
            // The overload with 2 groups the rows by item: the two 血常规 rows of 20 give quantity 2
            // and amount 40.00, and the 肝功能 row gives 1 and 55.50; the output is sorted because
            // row order is not asserted.
            DataTable gather = center.GetAccountStatements("A14001", "2024-03", "", organization, 2);
            Assert.Equal(new[] { "肝功能 1 55.50", "血常规 2 40.00" }, gather.Rows.Cast<DataRow>().Select(r => r["ItemName"] + " " + r["Quantity"] + " " + r["Amount"]).OrderBy(s => s).ToArray());
        }

        [Fact]
        public void ExportHasTheCustomersRowsPageByPage()
        {
            // Three rows for A14001, one of type 分子病理, and one row for A14002, which must not
            // appear.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Sjrq, ReportType) VALUES (@p0, @p1, @p2, @p3, @p4),"
                + "(@p5, @p6, @p7, @p8, @p9), (@p10, @p11, @p12, @p13, @p14), (@p15, @p16, @p17, @p18, @p19)",
                "A14001", "A14Y1", "甲", "2024-03-01", "常规报告",
                "A14001", "A14Y2", "乙", "2024-03-02", "分子病理",
                "A14001", "A14Y3", "丙", "2024-03-03", "常规报告",
                "A14002", "A14Y4", "丁", "2024-03-02", "常规报告");

            // With 1 and 0 as the paging numbers all three rows in the range come back, in the
            // order shown.
            DataTable all = center.GetReportDataForExcel("A14001", "", "2024-03-01", "2024-03-31", "", "", "", "", 1, 0, "");
            Assert.Equal(new[] { "A14Y1", "A14Y2", "A14Y3" }, all.Rows.Cast<DataRow>().Select(r => r["Ybid"].ToString()).ToArray());
            // With 2 and 2 and no date range, only the third row is expected, the second page of
            // two.
            Assert.Equal("A14Y3", Assert.Single(center.GetReportDataForExcel("A14001", "", "", "", "", "", "", "", 2, 2, "").Rows.Cast<DataRow>())["Ybid"]);
            // The _Fzbl variant is expected to return only the 分子病理 row.
            Assert.Equal("A14Y2", Assert.Single(center.GetReportDataForExcel_Fzbl("A14001", "", "", "", "", "", "", 1, 0, "").Rows.Cast<DataRow>())["Ybid"]);
        }

        [Fact]
        public void OnlyAnUnsortedUnnumberedSampleIsDeletedWithItsItemsAndSampleInfo()
        {
            // Three received samples; only A14S3 has an item row.
            Lis("INSERT INTO lis.FileRecieveInfo (Barcode) VALUES (@p0), (@p1), (@p2); INSERT INTO lis.FileRecieveItem (Barcode) VALUES (@p3)",
                "A14S1",
                "A14S2",
                "A14S3",
                "A14S3");
            // A14S1 is sorted (SortingStatus 1), A14S2 has a number from the LIS (ybbhfromlis 5),
            // and A14S3 is neither.
            Lis("INSERT INTO lissampledb.SampleInfo (Barcode, Source, SortingStatus, ybbhfromlis) VALUES (@p0, 1, 1, NULL), (@p1, 1, 0, 5), (@p2, 1, 0, NULL)",
                "A14S1",
                "A14S2",
                "A14S3");

            // Expected -1 for the sorted and the numbered samples, 1 for A14S3, and -1 when A14S3
            // is deleted a second time.
            Assert.Equal(new[] { -1, -1, 1, -1 }, new[] { "A14S1", "A14S2", "A14S3", "A14S3" }.Select(center.DeleteFileRecieveInfo).ToArray());
            // A14S3 is gone from SampleInfo, and the refused deletes left A14S1 and A14S2 in
            // place.
            Assert.Equal("A14S1,A14S2", Lis("SELECT GROUP_CONCAT(Barcode ORDER BY Barcode) FROM lissampledb.SampleInfo WHERE Barcode LIKE @p0", "A14%"));
            // The item row of the deleted sample is removed with it.
            Assert.Equal("0", Lis("SELECT COUNT(*) FROM lis.FileRecieveItem WHERE Barcode = @p0", "A14S3"));
        }

        [Fact]
        public void ApplyListsJoinTheCustomerCodesListedAndNameSexAndAge()
        {
            // Barcodes begin with the customer code and a dash; the asserts below expect sex 1 and
            // 2 as 男 and 女 and AgeType 1 and 2 as 岁 and 月, for example age 6 with type 2 as 6月.
            Lis("INSERT INTO lis.FileRecieveInfo (Barcode, PatientName, PatientSex, PatientAge, AgeType, SendDate, ErrorStatus) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, @p5, 0), (@p6, @p7, @p8, @p9, @p10, @p11, 0), (@p12, @p13, @p14, @p15, @p16, @p17, 0)",
                "A14001-1", "甲", "1", "30", "1", "2024-03-01",
                "A14002-1", "乙", "2", "6", "2", "2024-03-02",
                "A14003-1", "丙", "1", "1", "1", "2024-03-02");

            // Hospital holds comma-separated customer codes; A14003 is not listed, so its row is
            // left out.
            DataTable both = center.GetReportSelectApplyListNew(new Model_ReportTrace { Hospital = "A14001,A14002" }).Tables["FileRecieveInfo"];
            Assert.Equal(new[] { "A14001-1 男 30岁", "A14002-1 女 6月" }, both.Rows.Cast<DataRow>().Select(r => r["Barcode"] + " " + r["PatientSex"] + " " + r["PatientAge"]).OrderBy(s => s).ToArray());
            Assert.Equal("A14002-1", Assert.Single(center.GetReportSelectApplyListNew(new Model_ReportTrace { Hospital = "A14002" }).Tables[0].Rows.Cast<DataRow>())["Barcode"]);
            // With the patient-name filter and the extra argument 1, only A14003-1 is expected.
            Assert.Equal("A14003-1", Assert.Single(center.GetReportSelectApplyListNew(new Model_ReportTrace { Hospital = "A14001,A14003", PatientName = "丙" }, 1).Tables[0].Rows.Cast<DataRow>())["Barcode"]);
            // A query with no customer codes returns null rather than an empty set.
            Assert.Null(center.GetReportSelectApplyListNew(new Model_ReportTrace()));
        }

        [Fact]
        public void InvoiceTemplateOfTheMonthWinsOverTheCustomersAndEmptyOnesAreSkipped()
        {
            // Two template entries of the same type: one named on a month's bill, one on the
            // customer.
            Lis("INSERT INTO common.ApplicationDD (BaseDDType, Value, Description) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "DBInvoiceDetailTemplate", "A14M", "月模板",
                "DBInvoiceDetailTemplate", "A14C", "客户模板");
            Lis("INSERT INTO braviliacrm.Hospital (Code, InvoiceDetailTemplate) VALUES (@p0, @p1), (@p2, @p3)",
                "A14001", "A14C",
                "A14002", "");
            // One bill names A14M, and the other month's bill has an empty template.
            Lis("INSERT INTO braviliacrm.FBill (Organization, MonthCode, Hospital, InvoiceDetailTemplate) VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)",
                "1001", "2024-03", "A14001", "A14M",
                "1001", "2024-04", "A14001", "");

            // The bill's template wins over the customer's.
            Assert.Equal("月模板", center.GetInvoiceDetailTemplate("1001", "2024-03", "A14001"));
            // An empty bill template falls back to the customer's.
            Assert.Equal("客户模板", center.GetInvoiceDetailTemplate("1001", "2024-04", "A14001"));
            // A14002 has no bill and an empty customer template, so the result is Default.
            Assert.Equal("Default", center.GetInvoiceDetailTemplate("1001", "2024-03", "A14002"));
        }

        [Fact]
        public void TraceExportGivesTheStepsOfTheSamplesTheNameFinds()
        {
            // The customer row that Logid A14001 selects below.
            Lis("INSERT INTO xt_yymc_print (dh, mc) VALUES (@p0, @p1)", "A14001", "测试医院");
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "A14001", "A14T1", "周一",
                "A14001", "A14T2", "吴二");
            // Steps are inserted out of time order; the export is expected ordered by barcode,
            // then by trace time.
            Center("INSERT INTO T_ReportTrace (Ybid, TraceTime, TraceStep) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5), (@p6, @p7, @p8)",
                "A14T1", "2024-03-05 15:00", "检测",
                "A14T2", "2024-03-05 10:00", "接收",
                "A14T1", "2024-03-05 09:00", "接收");
            // Empty strings leave those filters unused, and Logid selects the customer.
            Model_ReportTrace trace = new Model_ReportTrace { Barcode = "", BeginCreateDate = "", EndCreateDate = "", PatientName = "", Hospital = "", Logid = "A14001" };

            Assert.Equal(new[] { "A14T1 周一 接收", "A14T1 周一 检测", "A14T2 吴二 接收" }, Steps(center.GetTraceDetailExport(trace)));
            // A part of the patient's name is enough to select that patient's steps.
            trace.PatientName = "周";
            Assert.Equal(new[] { "A14T1 周一 接收", "A14T1 周一 检测" }, Steps(center.GetTraceDetailExport(trace)));
        }

        private static string[] Steps(DataSet export)
        {
            return export.Tables[0].Rows.Cast<DataRow>().Select(r => r["Ybid"] + " " + r["Brxm"] + " " + r["TraceStep"]).ToArray();
        }

        [Fact]
        public void CrmLookupsAtTheFixedAddressesReachThisMachine()
        {
            // Both customers are frozen (FrozenState 1), in different regions and organizations.
            Lis("INSERT INTO braviliacrm.Hospital (Code, RegionCode, Organization, FrozenState) VALUES (@p0, @p1, @p2, 1), (@p3, @p4, @p5, 1)",
                "A14001", "R9", "1001",
                "A14002", "R8", "1019");
            Lis("INSERT INTO braviliacrm.T_SignificantPositiveJudgeVelraRex (Source, Remark, JudgeValue) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "A14", "乙肝", ">10",
                "A14", "丙肝", ">5");

            // The part after the dash is ignored: A14001-77 gives A14001's region R9.
            Assert.Equal("R9", center.GetRegionCodeByHosCode("A14001-77"));
            // Filtered to organization 1019, so of this test's customers only A14002 is listed.
            Assert.Equal(new[] { "A14002" }, center.GetCrmFrozenKh(1, "1019").Rows.Cast<DataRow>().Select(r => r["code"].ToString()).Where(c => c.StartsWith("A14")).ToArray());
            // GetJudgeVelraRex: newest first, the remark as a filter when given.
            Assert.Equal(new[] { ">5", ">10" }, center.GetJudgeVelraRex("A14", "").Rows.Cast<DataRow>().Select(r => r["JudgeValue"].ToString()).ToArray());
            // 乙 matches only the remark 乙肝, so a single value comes back.
            Assert.Equal(">10", Assert.Single(center.GetJudgeVelraRex("A14", "乙").Rows.Cast<DataRow>())["JudgeValue"]);
        }
    }
}
