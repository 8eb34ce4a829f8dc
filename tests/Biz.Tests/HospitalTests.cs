/*
 * Checks the web application's hospital requests against rows the tests put into two databases:
 * Center writes the Hospital table, and Lis writes the customer, sample and outside-hospital
 * tables. xUnit makes a new instance for each test, so the constructor seeds the same rows before
 * every test and Dispose removes them afterwards. Every seeded key starts with T12h, so the
 * deletes leave other rows alone. The class fixture keeps one WebApplication for all the tests,
 * and the caching checks read through it.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Hospitals on the MariaDB schema: customers' report settings, outside hospitals and the lists
    /// of customers with reports. The tests write their own rows (T12h) and remove them.
    /// </summary>
    public class HospitalTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public HospitalTests(WebApplication app)
        {
            this.app = app;
            // Dispose runs first to clear rows left by an earlier run that failed; otherwise the
            // inserts would add the same rows twice.
            Dispose();
            // Two Hospital rows for customer T12h01, with report types CG and BL, both named 一院
            // through the shared @p0.
            Center("INSERT INTO Hospital (Code, ReportType, Name) VALUES (@p1, @p2, @p0), (@p3, @p4, @p0)",
                "一院", "T12h01", "CG", "T12h01", "BL");
            // Parameters by position: customer T12h01 (一院, psfs T12hW, printfs T12h7) and customer
            // T12h02 (B, psfs T12hW, printfs T12h8); samples 1 and 2 of yqdh T12h, reported on
            // 1999-01-02 and 1999-01-03, whose ybid starts with the customer code; and two outside
            // hospitals, one with short name T12h外 and one with an empty short name.
            Lis("INSERT INTO xt_yymc_print (dh, mc, psfs, printfs) VALUES (@p1, @p0, @p2, @p3), (@p4, @p5, @p6, @p7);"
                + "INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, bgrq) VALUES (@p8, @p9, @p10, @p11, @p12), (@p13, @p14, @p15, @p16, @p17);"
                + "INSERT INTO f_outhosiptal (hosiptalname, nameab) VALUES (@p18, @p19), (@p20, @p21)",
                    "一院", "T12h01", "T12hW", "T12h7", "T12h02", "B", "T12hW", "T12h8", "T12h", "1999-01-02", "1",
                    "T12h01000001", "1999-01-02", "T12h", "1999-01-03", "2", "T12h02000002", "1999-01-03", "T12h外院全名",
                    "T12h外", "T12h无简称", "");
        }

        public void Dispose()
        {
            Center("DELETE FROM Hospital WHERE Code LIKE @p0", "T12h%");
            // lis_ybxx rows are removed where yqdh is exactly T12h; the other tables go by the
            // T12h prefix.
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0; DELETE FROM lis_ybxx WHERE yqdh = @p1; DELETE FROM f_outhosiptal WHERE hosiptalname LIKE @p2",
                "T12h%", "T12h", "T12h%");
        }

        internal static string[] Column(DataTable table, string name)
        {
            // DBNull values come out as empty strings.
            return table.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }

        [Fact]
        public void CustomerSettingsAreSavedAndShown()
        {
            Assert.True(app.Requests.UpdateHospital("T12h01", "新一院"));
            // T12h09 has no row, so the update returns false.
            Assert.False(app.Requests.UpdateHospital("T12h09", "新一院"));

            // The update renames both report-type rows of the customer, while xt_yymc_print keeps
            // 一院, as the last assertion shows.
            Assert.Equal(new[] { "新一院", "新一院" }, Column(app.Requests.GetSingleHospital("T12h01"), "Name"));
            Assert.Equal(2, Column(app.Requests.GetAllHospital(), "Code").Count(c => c == "T12h01"));
            // Both customers have psfs T12hW.
            Assert.Equal(new[] { "T12h01", "T12h02" }, Column(app.Requests.WLHospital("T12hW"), "dh"));
            Assert.Equal("一院", app.Requests.GetHospitalInfoByKhdh("T12h01").Rows[0]["mc"]);
        }

        [Fact]
        public void ReportHospitalIsKeptOnceLoadedForEveryReportTypeOfTheCustomer()
        {
            Assert.Equal("一院", app.Requests.LoadReportHospital("T12h01", "CG常规").Tables["Hospital"].Rows[0]["Name"]);
            Center("UPDATE Hospital SET Name = @p0 WHERE Code = @p1", "X", "T12h01");

            // The BL row is already named X, yet the name loaded by the CG request is still
            // returned; the overload without a report type reads X.
            Assert.Equal("一院", app.Requests.LoadReportHospital("T12h01", "BL病理").Tables["Hospital"].Rows[0]["Name"]);
            Assert.Equal("X", app.Requests.LoadReportHospital("T12h01").Rows[0]["Name"]);
            // No Hospital row of T12h01 has report type TS, so the data set has no Hospital table.
            Assert.False(app.Requests.LoadReportHospital("T12h01", "TS").Tables.Contains("Hospital"));
        }

        [Fact]
        public void OutsideHospitalGoesByItsShortNameCachedForAnHour()
        {
            Assert.Equal("T12h外", app.Requests.GetCurrentShortHospitalName("T12h外院全名"));
            // An empty short name falls back to the full name, and a name that is not in the table
            // comes back as given.
            Assert.Equal("T12h无简称", app.Requests.GetCurrentShortHospitalName("T12h无简称"));
            Assert.Equal("T12h不在", app.Requests.GetCurrentShortHospitalName("T12h不在"));
            Lis("UPDATE f_outhosiptal SET nameab = @p0 WHERE hosiptalname = @p1", "T12h新", "T12h外院全名");

            // The cached short name is still returned; GeReportOutHospital with false reads the
            // changed row.
            Assert.Equal("T12h外", app.Requests.GetCurrentShortHospitalName("T12h外院全名"));
            Assert.Equal("T12h新", app.Requests.GeReportOutHospital("T12h外院全名", false).Rows[0]["nameab"]);
        }

        [Fact]
        public void CustomerListsHoldTheCustomersWithReportsInThePeriod()
        {
            // Only T12h01 has printfs T12h7, and Num 1 counts its one sample in the period.
            DataTable hospitals = app.Requests.GetHospitalList("1999-01-01", "1999-01-31", "T12h7").Tables["HospitalTable"];
            Assert.Equal(new[] { "T12h01" }, Column(hospitals, "dh"));
            Assert.Equal(new[] { "1" }, Column(hospitals, "Num"));

            Assert.Equal(new[] { "T12h02" }, Column(app.Requests.GetCustomerList("1999-01-01", "1999-01-31", "2").Tables["CustomerTable"], "dh"));
            // A period that ends on 1999-01-02 leaves out sample 2, reported on 1999-01-03, so no
            // customer is listed.
            Assert.Empty(app.Requests.GetCustomerList("1999-01-01", "1999-01-02", "2").Tables["CustomerTable"].Rows);
        }
    }
}
