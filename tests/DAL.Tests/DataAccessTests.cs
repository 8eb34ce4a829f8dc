/*
 * Exercises DAL classes directly, without the web host, against the LIS and center databases
 * through the Lis and Center helpers. The constructor initializes the settings factory the static
 * DAL methods read, then clears rows from an earlier run. Dispose clears them again by the T9 and
 * YT9 prefixes. Each test inserts the rows it needs and compares the DAL's result with what those
 * rows imply.
 */
using System;
using System.Data;
using System.Linq;
using Bravilia.Report.Configuration;
using Bravilia.Report.DAL;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The DAL on the MariaDB schema of 004_BraviliaReportDAL/sql through the SQL Server stand-in.
    /// Each test writes its own rows (codes starting with "T9") and removes them afterwards.
    /// </summary>
    public class DataAccessTests : IDisposable
    {
        public DataAccessTests()
        {
            // As the host does at start-up: the static DAL methods read the settings factory.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            // Clears rows an earlier run may have left.
            Dispose();
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0", "T9%");
            Lis("DELETE FROM xt_user WHERE logid LIKE @p0", "T9%");
            Lis("DELETE FROM CM_PubNews WHERE Title LIKE @p0", "T9%");
            Lis("DELETE FROM lis_xmcdz WHERE yqdh LIKE @p0", "T9%");
            Lis("DELETE FROM xt_xmb WHERE yqdh LIKE @p0", "T9%");
            // Barcodes here start with Y before the T9 code, so the prefix is YT9.
            Lis("DELETE FROM FileRecieveInfoDetail WHERE Barcode LIKE @p0", "YT9%");
            Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE @p0", "YT9%");
        }

        [Fact]
        public void NewsAreListedNewestFirst()
        {
            // Inserted oldest first, so the order of the result has to come from the query's sort,
            // not from insert order.
            Lis("INSERT INTO CM_PubNews (Title, PubDate) VALUES (@p0, @p1), (@p2, @p3)",
                "T9 old", "2024-01-01",
                "T9 new", "2024-02-01");

            DataTable news = CMInfoDA.GetALLPubNewsQuery();

            // Keeps only this test's rows, in the order the query returned them.
            string[] titles = news.Rows.Cast<DataRow>().Select(r => r["Title"].ToString()).Where(t => t.StartsWith("T9")).ToArray();
            Assert.Equal(new[] { "T9 new", "T9 old" }, titles);
        }

        [Fact]
        public void HospitalOfACustomerLoginComesFromTheProcedure()
        {
            // A second customer with another login checks that the procedure filters by login.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "T90001", "测试医院", "T9login",
                "T90002", "其他医院", "T9other");

            DataTable hospital = HospitalDA.HospitalbyLogid("T9login");

            // The result is expected to carry the table name Hospital.
            Assert.Equal("Hospital", hospital.TableName);
            DataRow row = Assert.Single(hospital.Rows.Cast<DataRow>());
            Assert.Equal("T90001", row["dh"]);
            Assert.Equal("测试医院", row["mc"]);
        }

        [Fact]
        public void LoginLookupFindsTheCustomerWithDefaultsForMissingValues()
        {
            // Two customers share the login name; only one is taken.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, Password2) VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)",
                "T90001", "测试医院", "T9login", "secret",
                "T90002", "测试医院二部", "T9login", "secret");

            // The surrounding spaces are expected to be trimmed before the lookup.
            DataTable users = new UserDA().UserAllNetLogin(" T9login ");

            Assert.NotNull(users);
            DataRow row = Assert.Single(users.Rows.Cast<DataRow>());
            // Either customer may be the one taken, so only their shared code prefix is checked.
            Assert.StartsWith("T9000", row["dh"].ToString());
            Assert.Equal("xt_yymc_print", row["sourcetable"]);
            // Neither column was set in the inserted row, so these are the defaults the lookup
            // fills in.
            Assert.Equal("0", row["loginerrortimes"].ToString());
            Assert.Equal(new DateTime(1900, 1, 1), Convert.ToDateTime(row["lastlogintime"]));
        }

        [Fact]
        public void CustomerAccountIsReadByLoginName()
        {
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName) VALUES (@p0, @p1, @p2)", "T90001", "测试医院", "T9login");
            UserDA users = new UserDA();

            Assert.Equal("T90001", users.GetKHUserInfo("T9login").Rows[0]["dh"]);
            // An unknown login gives null rather than an empty table.
            Assert.Null(users.GetKHUserInfo("T9nobody"));
        }

        [Fact]
        public void FailedLoginsAreCountedAndASuccessClearsThem()
        {
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName) VALUES (@p0, @p1, @p2)", "T90001", "测试医院", "T9login");
            UserDA users = new UserDA();

            // One row is updated for the single matching customer; after two failing calls with 2
            // the count reads 2 and a last login time is written, and a call with 0 sets the count
            // back to 0.
            Assert.Equal(1, users.UpdateLoginUserErrorInfo("T9login", 2, "xt_yymc_print", false));
            users.UpdateLoginUserErrorInfo("T9login", 2, "xt_yymc_print", false);
            Assert.Equal("2", Lis("SELECT loginerrortimes FROM xt_yymc_print WHERE dh = @p0", "T90001"));
            Assert.NotEqual("", Lis("SELECT lastlogintime FROM xt_yymc_print WHERE dh = @p0", "T90001"));

            users.UpdateLoginUserErrorInfo("T9login", 0, "xt_yymc_print", false);
            Assert.Equal("0", Lis("SELECT loginerrortimes FROM xt_yymc_print WHERE dh = @p0", "T90001"));
        }

        [Fact]
        public void ProteinOfInterestIsFoundByItemCount()
        {
            // Same instrument and date: sample 1 has XG-IGG and sample 2 has ALT, and only sample
            // 1 is expected to count.
            Lis("INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh) VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)",
                "T9yq", "2024-03-05", "1", "XG-IGG",
                "T9yq", "2024-03-05", "2", "ALT");
            ReportDA report = new ReportDA();

            Assert.Equal(1, report.IsGuanZhuan("T9yq", "2024-03-05", "1"));
            Assert.Equal(0, report.IsGuanZhuan("T9yq", "2024-03-05", "2"));
        }

        [Fact]
        public void ReportIdsOfABarcodeFollowTheLocationParameter()
        {
            // Three reports of one barcode with statuses s, p and j; the j row is excluded from
            // the expected ids.
            Center("INSERT INTO T_ReportCenter (Ybid, Ybzt, web, IsReport, Sjrq, Source, ReportType, ReportSummary) VALUES "
                + "(@p0, @p1, 1, 1, @p2, @p3, @p4, @p5),"
                + "(@p6, @p7, 1, 1, @p8, @p9, @p10, @p11),"
                + "(@p12, @p13, 1, 1, @p14, @p15, @p16, @p17)",
                "YT9001", "s", "2024-03-01", "福州", "常规报告", "血常规",
                "YT9001", "p", "2024-03-02", "福州", "常规报告", "人免疫缺陷病毒抗体检测",
                "YT9001", "j", "2024-03-03", "福州", "常规报告", "血常规");
            // Ids of the non-j rows, latest Sjrq first, so ids[0] is the HIV antibody report and
            // ids[1] the earlier blood routine report.
            string[] ids = Center("SELECT GROUP_CONCAT(Id ORDER BY Sjrq DESC) FROM T_ReportCenter WHERE Ybid = @p0 AND Ybzt <> @p1", "YT9001", "j").Split(',');
            DA_ReportCenter center = new DA_ReportCenter();

            // Saved so the finally block can put this shared parameter back; an empty result means
            // the row was absent, and it is deleted again.
            string location = Lis("SELECT mc FROM t_parm_info WHERE dh = @p0 AND lx = @p1", "gsszd", "系统");
            try
            {
                // REPLACE creates or overwrites the row; with 杭州 as the location both remaining
                // ids come back, each followed by a comma.
                Lis("REPLACE INTO t_parm_info (dh, lx, mc) VALUES (@p0, @p1, @p2)", "gsszd", "系统", "杭州");
                Assert.Equal(ids[0] + "," + ids[1] + ",", center.GetT_ReportCenterId("YT9001"));

                // In Fuzhou a Y barcode gives only its HIV antibody report.
                Lis("UPDATE t_parm_info SET mc = @p0 WHERE dh = @p1 AND lx = @p2", "福州", "gsszd", "系统");
                Assert.Equal(ids[0] + ",", center.GetT_ReportCenterId("YT9001"));
            }
            finally
            {
                // @p2 is used only by the UPDATE; the DELETE leaves the extra value unbound.
                Lis(location == "" ? "DELETE FROM t_parm_info WHERE dh = @p0 AND lx = @p1"
                    : "UPDATE t_parm_info SET mc = @p2 WHERE dh = @p0 AND lx = @p1", "gsszd", "系统", location);
            }
        }

        [Fact]
        public void MixedTestIdsJoinReportIdAndChildBarcode()
        {
            Center("INSERT INTO T_ReportCenter (Ybid, Ybzt, web, IsReport) VALUES (@p0, @p1, 1, 1)", "YT9002", "s");
            Lis("INSERT INTO FileRecieveInfoDetail (Barcode, ChildBarcode) VALUES (@p0, @p1)", "YT9002", "T9C01");
            string id = Center("SELECT Id FROM T_ReportCenter WHERE Ybid = @p0", "YT9002");

            // The report is found from the child barcode through FileRecieveInfoDetail, and the
            // expected value joins the report's Id and the child barcode with an underscore,
            // ending with a comma.
            Assert.Equal(id + "_T9C01,", new DA_ReportCenter().GetT_ReportCenterMixId("T9C01"));
        }
    }
}
